/*
 * Carries out or checks one checklist or flow item, given as a system name and a target value, by
 * reading and writing the aircraft's cockpit L-variables through FSUIPC. FlowAndChecklistActions
 * is called with flowChk 1 to perform the item (moving switches, pressing buttons, keying MCDU
 * entries) and with flowChk 2 to verify it, setting the shared
 * CheckListAndFlows._isCheckListItemSet to true when the cockpit matches. The flag is only ever
 * set to true here, so a result means something only if it was false before the call, and a
 * mismatch leaves it unchanged. Momentary buttons are pressed by reading a counter variable and
 * writing it forward in two steps with a short await between. Longer steps hand off to
 * WaitForAction, spoken prompts and ECAM page changes, and entries draw on FlightPlan, user
 * settings and live values held on MainWindow and FsuipcMgt.
 */
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSUIPC;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FSFO_V6.Aircraft
{
    internal partial class FEN_A320
    {
        //|***************************************************************|
        //|*******Function To Set Various Flow & Checklist Actions*********|
        //|***************************************************************|
        public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
        {
            #region External Power Off, On

            // EXTERNAL_POWER and GROUND_POWER_UNIT share this handling. Every system block below
            // is a separate if rather than else-if, so each name is tested in turn. Because system
            // holds one string, at most one block matches. An unknown system or value does nothing
            // and leaves the checklist flag as it was. Inside this block, OFF and ON compare
            // I_OH_ELEC_EXT_PWR_L, while the connect and disconnect logic uses I_OH_ELEC_EXT_PWR_U
            // and B_CONFIG_GPU.
            if (system is "EXTERNAL_POWER" or "GROUND_POWER_UNIT")
            {
                // With flowChk 2 and a non-matching reading, neither branch of a case runs: the
                // condition fails and the else-if needs flowChk 1. Nothing is written and the flag
                // is not cleared. The same shape repeats in almost every case of this method.
                switch (value)
                {
                    case "OFF":
                        // OFF verify passes only on an exact 0. Perform does not read the current
                        // state first, so it writes the two counter steps even when power is
                        // already off.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_L") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            // The button counter is read and advanced: the press writes the read
                            // value plus one, then after 250 ms plus two. Example: a reading of 4
                            // gives writes of 5 and then 6, leaving the counter two above its
                            // starting point for the next press.
                            var value1 = FSUIPCConnection.ReadLVar("S_OH_ELEC_EXT_PWR") + 1;

                            FsuipcMgt.SetLvar("S_OH_ELEC_EXT_PWR", value1, 0);
                            // The await keeps the two counter writes 250 ms apart instead of
                            // sending them back to back.
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_OH_ELEC_EXT_PWR", value1 + 1);
                        }
                        break;

                    // ON is the longest power case. It may prompt for the ground unit, press the
                    // button, wait for self tests and finally prompt for APU or GPU if the reading
                    // still shows no power.
                    case "ON":
                        {
                            // ON verify accepts any positive I_OH_ELEC_EXT_PWR_L reading, not only
                            // 1.
                            if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_L") > 0))
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                // The counter is read here, before any prompt or wait. The later
                                // press writes this earlier reading plus one and plus two, even if
                                // much time has passed in between.
                                var extPwrBtn = FSUIPCConnection.ReadLVar("S_OH_ELEC_EXT_PWR") + 1;
                                // When I_OH_ELEC_EXT_PWR_U reads 0, the pilot is asked by sound
                                // and through WaitForAction to connect the ground unit before any
                                // press is tried. The call uses a 180 count and id 1.
                                if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_U") == 0)
                                {
                                    // PlaySoundHelper is awaited, so WaitForAction is not called
                                    // until the task it returns has completed.
                                    await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0,
                                        "can you ask the ground crew to connect the G P U");
                                    WaitForAction(180,
                                       "PLEASE CONNECT GPU VIA EFB > GROUND SERVICES SCREEN", 1);
                                }
                                // _U is read again here instead of reusing the first reading. The
                                // press happens only if it now reads exactly 1; any other value
                                // skips the press with no further prompt at this point.
                                if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_U") == 1)
                                {
                                    // This is the same two-step counter press as the OFF case,
                                    // using the extPwrBtn value read before the prompt.
                                    FsuipcMgt.SetLvar("S_OH_ELEC_EXT_PWR", extPwrBtn, 0);
                                    await Task.Delay(250);
                                    FsuipcMgt.SetLvar("S_OH_ELEC_EXT_PWR", extPwrBtn + 1);

                                    // An extra WaitForAction with a 45 count is given only when
                                    // the flight segment is PREFLIGHT. In any other segment the
                                    // code goes straight on to the final power check.
                                    if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                                    {
                                        WaitForAction(45, "secs for Self Tests");
                                    }
                                }


                                // This last check of I_OH_ELEC_EXT_PWR_L covers two cases: a unit
                                // that never connected, and a press that left the reading at 0. In
                                // both, the pilot is asked to start the APU or GPU, using
                                // WaitForAction with a 360 count and id 2.
                                if (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_L") == 0)
                                {
                                    // This prompt is reached whether or not a press was made
                                    // above. It depends only on the current reading.
                                    await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0,
                                        "the G P U won't connect; can you start the A P U");
                                    WaitForAction(360, "PLEASE START APU OR GPU", 2);
                                }
                            }

                            break;
                        }
                    // DISCONNECTED verifies when I_OH_ELEC_EXT_PWR_U reads 0. It performs only
                    // while B_CONFIG_GPU is positive, so with no ground unit configured a perform
                    // call does nothing.
                    case "DISCONNECTED":

                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_OH_ELEC_EXT_PWR_U") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("B_CONFIG_GPU") > 0)
                        {
                            // The disconnect request is awaited before the wait call.
                            await SoundPlayer.PlaySoundHelper("FO\\Disconnect_G_P_U.wav", 0,
                                "can you ask the ground crew to disconnect the G P U");
                            // The disconnect wait uses id 9. Unlike ON, nothing here checks
                            // afterwards that the unit actually went away.
                            WaitForAction(180,
                                "PLEASE DISCONNECT GPU VIA EFB > GROUND SERVICES SCREEN", 9);
                        }

                        break;
                }
            }

            #endregion

            #region Hydralic Pumps

            // ON and OFF move both engine pumps together, and their verify needs both pumps to
            // agree. ENG1_ and ENG2_ values act on one pump only. Perform writes the position
            // directly without reading the current one.
            if (system is "HYDRAULIC_PUMPS")
            {
                switch (value)
                {
                    case "ON":
                        // Verify and perform are two separate if statements here rather than
                        // if/else. flowChk holds one value, so only one of them can run. Verify
                        // for ON accepts any positive value on each pump.
                        if (flowChk == 2)
                            if (FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_1_PUMP") > 0 &&
                                FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_2_PUMP") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_1_PUMP", 1);
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_2_PUMP", 1);
                        }

                        break;

                    case "OFF":
                        // OFF verify needs both pumps at exactly 0. One pump at 0 and the other on
                        // leaves the flag untouched.
                        if (flowChk == 2)
                            if (FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_1_PUMP") == 0 &&
                                FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_2_PUMP") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_1_PUMP", 0);
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_2_PUMP", 0);
                        }

                        break;
                    case "ENG1_ON":
                        // Single-pump items read only the named pump, so the other pump may be in
                        // any position when this verifies.
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_1_PUMP") > 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_1_PUMP", 1);
                        break;
                    case "ENG2_ON":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_2_PUMP") > 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_2_PUMP", 1);
                        break;
                    case "ENG1_OFF":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_1_PUMP") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_1_PUMP", 0);
                        break;
                    case "ENG2_OFF":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_OH_HYD_ENG_2_PUMP") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_HYD_ENG_2_PUMP", 0);
                        break;
                }
            }

            #endregion

            #region APU Bleed

            // APU bleed ON verify needs exactly 1, so any other positive value fails. OFF needs
            // exactly 0. Perform writes the value without a prior read.
            if (system is "A_P_U_BLEED")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_APU_BLEED") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_APU_BLEED", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_APU_BLEED") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;

                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_APU_BLEED", 1);
                        break;
                }
            }

            #endregion

            #region APU Master

            // APU master uses A320_Sound:APU_N1 as its speed reading for every verify test and
            // every perform guard in this block.
            if (system is "A_P_U")
            {
                switch (value)
                {
                    case "OFF":
                        // OFF verifies when the reading is below 10 and performs only when it is
                        // above 10. At exactly 10 neither side acts: verify fails and no write is
                        // made.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") < 10))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 10))
                            FsuipcMgt.SetLvar("S_OH_ELEC_APU_MASTER", 0, 0);
                        break;

                    case "ON":
                        {
                            // ON verifies only once the reading is above 90, so an APU still
                            // spooling up fails the check.
                            if (flowChk == 2)
                            {
                                if (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 90)
                                    CheckListAndFlows._isCheckListItemSet = true;
                            }
                            else if (flowChk == 1)
                            {
                                // The start path depends on the engine combustion flags on
                                // MainWindow. If either is positive, the APU is started only when
                                // its reading is below 30, with no waits, ECAM pages or generator
                                // step. A reading of 30 or more then leaves everything untouched.
                                if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
                                {
                                    if (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") < 30)
                                    {
                                        // With an engine running, master is written before start.
                                        // The two writes pass different argument lists to SetLvar,
                                        // and no generator write follows in this path.
                                        FsuipcMgt.SetLvar("S_OH_ELEC_APU_MASTER", 1, 5);
                                        FsuipcMgt.SetLvar("S_OH_ELEC_APU_START", 1);
                                    }
                                }
                                else
                                {
                                    // With no engine running, the cold path runs in order. It
                                    // shows the APU ECAM page, sets master and waits with a 10
                                    // count. It then writes start as 1 and then 2, and waits with
                                    // a 120 count and id 3.
                                    SetEcamPg("APU");
                                    FsuipcMgt.SetLvar("S_OH_ELEC_APU_MASTER", 1);
                                    WaitForAction(10, "secs for APU");
                                    // START is written twice in a row, 1 and then 2, with no await
                                    // between them.
                                    FsuipcMgt.SetLvar("S_OH_ELEC_APU_START", 1);
                                    FsuipcMgt.SetLvar("S_OH_ELEC_APU_START", 2, 0);
                                    WaitForAction(120, "secs for APU to SPOOL", 3);
                                    // After the spool wait, a reading above 97 connects the APU
                                    // generator and moves the ECAM to the DOOR page. Example: 98
                                    // connects it. 95 instead plays the Check A P U prompt and
                                    // waits with a 240 count and id 3, and the generator is left
                                    // off.
                                    if (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 97)
                                    {
                                        FsuipcMgt.SetLvar("S_OH_ELEC_APU_GENERATOR", 1, 2);
                                        SetEcamPg("DOOR");
                                    }
                                    else
                                    {
                                        await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                        WaitForAction(240, "Start APU before proceeding", 3);
                                    }
                                }
                            }

                            break;
                        }
                }
            }

            #endregion

            #region A P U Generator

            // The generator is handled on its own here, apart from the automatic connection in the
            // APU start path above.
            if (system is "A_P_U_GENERATOR")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_ELEC_APU_GENERATOR") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_ELEC_APU_GENERATOR", 0);
                        break;

                    case "ON":
                        {
                            // Generator verify accepts any positive value. Perform connects only
                            // when the APU reading is above 97. Otherwise it gives the same
                            // prompt, message and id 3 as a failed APU start.
                            if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_ELEC_APU_GENERATOR") > 0))
                                CheckListAndFlows._isCheckListItemSet = true;
                            else if (flowChk == 1)
                            {
                                if (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") > 97)
                                    FsuipcMgt.SetLvar("S_OH_ELEC_APU_GENERATOR", 1, 2);
                                else
                                {
                                    await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
                                    WaitForAction(240, "Start APU before proceeding", 3);
                                }
                            }

                            break;
                        }
                }
            }

            #endregion

            #region Batteries

            // Both batteries are always moved as a pair, and verify needs both at the target.
            if (system is "BATTERIES")
            {
                switch (value)
                {
                    case "OFF":
                        // OFF verify needs both batteries at 0. ON verify needs both positive.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_ELEC_BAT1") == 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_ELEC_BAT2") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_ELEC_BAT1", 0);
                            FsuipcMgt.SetLvar("S_OH_ELEC_BAT2", 0);
                        }

                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_ELEC_BAT1") > 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_ELEC_BAT2") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_ELEC_BAT1", 1);
                            FsuipcMgt.SetLvar("S_OH_ELEC_BAT2", 1);
                        }

                        break;
                }
            }

            #endregion

            #region Fuel Pumps

            // Perform writes all six pumps (left, center and right, 1 and 2). Verify reads only
            // S_OH_FUEL_LEFT_1 and S_OH_FUEL_RIGHT_1, so the center pumps and the second pump on
            // each side are not checked.
            if (system is "FUEL_PUMPS")
            {
                switch (value)
                {
                    case "OFF":
                        // OFF verify needs both sampled pumps at 0. ON verify needs both positive.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_FUEL_LEFT_1") == 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_FUEL_RIGHT_1") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_FUEL_LEFT_1", 0);
                            FsuipcMgt.SetLvar("S_OH_FUEL_LEFT_2", 0);
                            FsuipcMgt.SetLvar("S_OH_FUEL_CENTER_1", 0);
                            FsuipcMgt.SetLvar("S_OH_FUEL_CENTER_2", 0);
                            FsuipcMgt.SetLvar("S_OH_FUEL_RIGHT_1", 0);
                            FsuipcMgt.SetLvar("S_OH_FUEL_RIGHT_2", 0);
                        }

                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_FUEL_LEFT_1") > 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_FUEL_RIGHT_1") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_FUEL_LEFT_1", 1);
                            FsuipcMgt.SetLvar("S_OH_FUEL_LEFT_2", 1);
                            FsuipcMgt.SetLvar("S_OH_FUEL_CENTER_1", 1);
                            FsuipcMgt.SetLvar("S_OH_FUEL_CENTER_2", 1);
                            FsuipcMgt.SetLvar("S_OH_FUEL_RIGHT_1", 1);
                            FsuipcMgt.SetLvar("S_OH_FUEL_RIGHT_2", 1);
                        }

                        break;
                }
            }

            #endregion

            #region Engine Anti Ice

            // Perform writes both engines together, but OFF and ON verify read engine 1 only.
            if (system is "ENGINE_ANTI_ICE")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_ENG1_ANTI_ICE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG1_ANTI_ICE", 0);
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG2_ANTI_ICE", 0);
                        }

                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_ENG1_ANTI_ICE") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG1_ANTI_ICE", 1);
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG2_ANTI_ICE", 1);
                        }

                        break;
                    // SET always passes verify without reading anything. Perform picks the
                    // position from conditions: outside temperature at or below 10 °C with
                    // MainWindow.precipState not 2 turns both engines on, anything else turns them
                    // off. Example: 5 °C with precipState 0 gives on; 12 °C gives off; 5 °C with
                    // precipState 2 gives off.
                    case "SET":
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            // The temperature comes from FsuipcMgt.CalculatedData, so the choice
                            // follows its value at the moment of the call. There is no later
                            // re-check if conditions change.
                            if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                            {
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG1_ANTI_ICE", 1);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG2_ANTI_ICE", 1);
                            }
                            else
                            {
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG1_ANTI_ICE", 0);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_ENG2_ANTI_ICE", 0);
                            }
                        }

                        break;
                }
            }

            #endregion

            #region Wing Anti Ice

            // Wing anti-ice is a single switch. OFF verifies on exactly 0 and ON on any positive
            // value.
            if (system is "WING_ANTI_ICE")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_WING_ANTI_ICE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_WING_ANTI_ICE", 0, 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_WING_ANTI_ICE") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_WING_ANTI_ICE", 1, 0);
                        break;
                    // SET uses the same 10 °C and precipState rule as engine anti-ice but writes
                    // only the wing switch. As there, verify passes without a read.
                    case "SET":
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_WING_ANTI_ICE", 1, 0);
                            else
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_WING_ANTI_ICE", 0, 0);
                        }

                        break;
                }
            }

            #endregion

            #region Probe Heat

            // Probe heat follows the common two-position pattern: OFF verifies on exactly 0, ON on
            // any positive value, and perform writes 0 or 1 without checking first.
            if (system is "PROBE_HEAT")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PROBE_HEAT") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PROBE_HEAT", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PROBE_HEAT") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PROBE_HEAT", 1);
                        break;
                }
            }

            #endregion

            #region Seatbelt Signs

            // Seatbelt ON verify accepts any positive value. The ECAM_MEMO checks further down
            // read this same S_OH_SIGNS variable and need it positive.
            if (system is "SEATBELT_SIGNS")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_SIGNS") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_SIGNS", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_SIGNS") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_SIGNS", 1);
                        break;
                }
            }

            #endregion

            #region Smoking Signs

            // Three-position switch on S_OH_SIGNS_SMOKING: OFF is 0, AUTO is 1, ON is 2. Each
            // verify needs the exact value, so AUTO does not satisfy ON.
            if (system is "SMOKING_SIGNS")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_SIGNS_SMOKING") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_SIGNS_SMOKING", 0);
                        break;

                    case "AUTO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_SIGNS_SMOKING") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_SIGNS_SMOKING", 1);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_SIGNS_SMOKING") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_SIGNS_SMOKING", 2);
                        break;
                }
            }

            #endregion

            #region Emergency Exit Light

            // Emergency exit lights use S_OH_INT_LT_EMER: OFF is 0, ARM is 1, ON is 2. Each
            // position is matched exactly.
            if (system is "EMERGENCY_EXIT")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_INT_LT_EMER") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_INT_LT_EMER", 0);
                        break;

                    case "ARM":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_INT_LT_EMER") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_INT_LT_EMER", 1);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_INT_LT_EMER") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_INT_LT_EMER", 2);
                        break;
                }
            }

            #endregion

            #region ADIRS Mode Selectors

            // All three IR mode selectors move together: OFF is 0, NAV is 1, ATT is 2. Verify
            // needs all three at the same value. The MCDU INIT_A step further down waits for the
            // pilot when any of them is not at 1.
            if (system is "ADIRS_SELECTORS")
            {
                switch (value)
                {
                    case "OFF":
                        // OFF uses two separate if statements for verify and perform, while NAV
                        // and ATT use if/else. The behaviour is the same because flowChk has one
                        // value.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") == 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") == 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_NAV_IR1_MODE", 0);
                            FsuipcMgt.SetLvar("S_OH_NAV_IR2_MODE", 0);
                            FsuipcMgt.SetLvar("S_OH_NAV_IR3_MODE", 0);
                        }

                        break;

                    case "NAV":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") == 1 &&
                                             FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") == 1 &&
                                             FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_NAV_IR1_MODE", 1);
                            FsuipcMgt.SetLvar("S_OH_NAV_IR2_MODE", 1);
                            FsuipcMgt.SetLvar("S_OH_NAV_IR3_MODE", 1);
                        }

                        break;

                    case "ATT":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") == 2 &&
                                             FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") == 2 &&
                                             FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_NAV_IR1_MODE", 2);
                            FsuipcMgt.SetLvar("S_OH_NAV_IR2_MODE", 2);
                            FsuipcMgt.SetLvar("S_OH_NAV_IR3_MODE", 2);
                        }

                        break;
                }
            }

            #endregion

            #region GROUND CONTROL Lights

            // S_OH_RCRD_GND_CTL is a two-position item: OFF verifies on 0, ON on any positive
            // value.
            if (system is "GROUND_CONTROL")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_RCRD_GND_CTL") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_RCRD_GND_CTL", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_RCRD_GND_CTL") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_RCRD_GND_CTL", 1);
                        break;
                }
            }

            #endregion

            #region Crew Oxygen Supply

            // Crew oxygen writes pass a third argument of 0 to SetLvar, unlike most two-position
            // items. The verify rule is the same: 0 for OFF, positive for ON.
            if (system is "CREW_OXYGEN_SUPPLY")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_OXYGEN_CREW_OXYGEN") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_OXYGEN_CREW_OXYGEN", 0, 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_OXYGEN_CREW_OXYGEN") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_OXYGEN_CREW_OXYGEN", 1, 0);
                        break;
                }
            }

            #endregion

            #region Cabin Pressurization Mode

            // Pressurisation mode maps MANUAL to 0 and AUTO to 1, both matched exactly.
            if (system is "CABIN_PRESSURE_MODE")
            {
                switch (value)
                {
                    case "MANUAL":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PRESS_MODE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PRESS_MODE", 0);
                        break;

                    case "AUTO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PRESS_MODE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PRESS_MODE", 1);
                        break;
                }
            }

            #endregion

            #region XBleed Shut, Auto, Open

            // Cross-bleed selector positions are SHUT 0, AUTO 1 and OPEN 2.
            if (system is "X_BLEED")
            {
                switch (value)
                {
                    case "SHUT":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_XBLEED_SELECTOR") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_XBLEED_SELECTOR", 0);
                        break;

                    case "AUTO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_XBLEED_SELECTOR") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_XBLEED_SELECTOR", 1);
                        break;

                    case "OPEN":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_XBLEED_SELECTOR") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_XBLEED_SELECTOR", 2);
                        break;
                }
            }

            #endregion

            #region Pack Flow LO,NORM,HI

            // Pack flow is LOW 0, NORM 1 and HI 2. The value string is HI, so an item sending HIGH
            // matches no case here and does nothing.
            if (system is "PACK_FLOW")
            {
                switch (value)
                {
                    case "LOW":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_FLOW") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_FLOW", 0);
                        break;

                    case "NORM":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_FLOW") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_FLOW", 1);
                        break;

                    case "HI":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_FLOW") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_FLOW", 2);
                        break;
                }
            }

            #endregion

            #region Air Conditioning Packss

            // Both packs are moved together. OFF verify needs both at 0, ON needs both positive.
            if (system is "PACKS")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_1") == 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_2") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_1", 0);
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_2", 0);
                        }

                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_1") > 0 &&
                                             FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_PACK_2") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_1", 1);
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_2", 1);
                        }

                        break;
                    // SET takes the position from the departure packs field. A value beginning
                    // with NO (case-sensitive) turns both packs off; anything else turns them on.
                    // Example: NO or NONE gives off, while ON, or no in lower case, gives on.
                    // Verify always passes.
                    case "SET":
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
                            {
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_1", 0);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_2", 0);
                            }
                            else
                            {
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_1", 1);
                                FsuipcMgt.SetLvar("S_OH_PNEUMATIC_PACK_2", 1);
                            }
                        }

                        break;
                }
            }

            // Hot air is a two-position item on S_OH_PNEUMATIC_HOT_AIR.
            if (system is "HOT_AIR")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_HOT_AIR") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_HOT_AIR", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_HOT_AIR") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_HOT_AIR", 1);
                        break;
                }
            }

            #endregion

            #region Cabin, Fwd and Aft Temperature Control and Cargo Temperature Control

            // There is no verify read for temperature knobs. The flag is set before the switch,
            // for every flowChk and even for an unrecognised value. The knobs are written whatever
            // flowChk is, so a verify call also moves them.
            if (system is "AIR_TEMPERATURE")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                // LOW, MED, HIGH and MAX write 0.25, 0.5, 0.75 and 1 to the cockpit, forward and
                // aft knobs alike.
                switch (value)
                {
                    case "LOW":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_COCKPIT_TEMP", 0.25);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_FWD_TEMP", 0.25);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_AFT_TEMP", 0.25);
                        break;
                    case "MED":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_COCKPIT_TEMP", 0.5);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_FWD_TEMP", 0.5);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_AFT_TEMP", 0.5);
                        break;

                    case "HIGH":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_COCKPIT_TEMP", 0.75);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_FWD_TEMP", 0.75);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_AFT_TEMP", 0.75);
                        break;

                    case "MAX":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_COCKPIT_TEMP", 1);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_FWD_TEMP", 1);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_AFT_TEMP", 1);
                        break;
                }
            }

            // Cargo temperature follows the same pattern and uses the same four values for the aft
            // and forward cargo knobs. The flag is set first and writes happen on every call.
            if (system is "CARGO_TEMPERATURE")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                switch (value)
                {
                    case "LOW":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_AFT_TEMP", 0.25);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_FWD_TEMP", 0.25);
                        break;

                    case "MED":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_AFT_TEMP", 0.5);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_FWD_TEMP", 0.5);
                        break;

                    case "HIGH":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_AFT_TEMP", 0.75);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_FWD_TEMP", 0.75);
                        break;

                    case "MAX":

                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_AFT_TEMP", 1);
                        FsuipcMgt.SetLvar("A_OH_PNEUMATIC_CARGO_FWD_TEMP", 1);
                        break;
                }
            }

            #endregion

            #region Windshield Wipers

            // Both wipers are always set to the same position. OFF, SLOW and HIGH use 0, 1 and 2;
            // OFF_FS24, SLOW_FS24 and HIGH_FS24 use 3, 4 and 5. Verify needs both wipers at the
            // exact value.
            if (system is "WIPERS")
            {
                switch (value)
                {
                    case "OFF":
                        // If only one wiper is at the target, verify fails and nothing is written,
                        // because the else-if needs flowChk 1.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MISC_WIPER_CAPT") == 0 &&
                                             FSUIPCConnection.ReadLVar("S_MISC_WIPER_FO") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 0);
                            FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 0);
                        }

                        break;

                    case "SLOW":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MISC_WIPER_CAPT") == 1 &&
                                             FSUIPCConnection.ReadLVar("S_MISC_WIPER_FO") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 1);
                            FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 1);
                        }

                        break;

                    case "HIGH":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MISC_WIPER_CAPT") == 2 &&
                                             FSUIPCConnection.ReadLVar("S_MISC_WIPER_FO") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 2);
                            FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 2);
                        }

                        break;
                    case "OFF_FS24":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MISC_WIPER_CAPT") == 3 &&
                                             FSUIPCConnection.ReadLVar("S_MISC_WIPER_FO") == 3))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 3);
                            FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 3);
                        }

                        break;

                    case "SLOW_FS24":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MISC_WIPER_CAPT") == 4 &&
                                             FSUIPCConnection.ReadLVar("S_MISC_WIPER_FO") == 4))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 4);
                            FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 4);
                        }

                        break;

                    case "HIGH_FS24":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MISC_WIPER_CAPT") == 5 &&
                                             FSUIPCConnection.ReadLVar("S_MISC_WIPER_FO") == 5))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_MISC_WIPER_CAPT", 5);
                            FsuipcMgt.SetLvar("S_MISC_WIPER_FO", 5);
                        }

                        break;
                }
            }

            #endregion

            #region Mixer, Lower, Upper Ventilation Units

            // Ventilation blower, extract and cabin fans are three independent two-position items,
            // each verifying 0 for OFF and any positive value for ON.
            if (system is "VENTILATION_BLOWER")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_BLOWER") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_BLOWER", 0);
                        break;
                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_BLOWER") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_BLOWER", 1);
                        break;
                }
            }


            // Extract uses S_OH_PNEUMATIC_EXTRACT with the same rules as the blower above.
            if (system is "VENTILATION_EXTRACT")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_EXTRACT") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_EXTRACT", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_EXTRACT") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;

                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_EXTRACT", 1);
                        break;
                }
            }

            // Cabin fans use S_OH_PNEUMATIC_CAB_FANS with the same rules.
            if (system is "VENTILATION_CABIN_FANS")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_CAB_FANS") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_CAB_FANS", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_PNEUMATIC_CAB_FANS") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_PNEUMATIC_CAB_FANS", 1);
                        break;
                }
            }

            #endregion

            #region Autopilot On and Off

            // Autopilot buttons are counters (S_FCU_AP1 and S_FCU_AP2), while the engaged state is
            // read from I_FCU_AP1 and I_FCU_AP2. Each press reads the counter, writes it plus one
            // and, 500 ms later, plus two.
            if (system is "AUTOPILOT")
            {
                switch (value)
                {
                    case "ON":
                        if (flowChk == 2)
                        {
                            // ON verifies if either autopilot is engaged. Perform only ever
                            // presses AP1, and only when AP1 is not engaged, so with AP2 already
                            // engaged it still presses AP1.
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0 ||
                                FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_AP1") == 0)
                        {
                            // Example: a counter reading of 10 is written as 11, then 12 after the
                            // await.
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_AP1");
                            FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 1, 0);
                            await Task.Delay(500);
                            FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 2, 0);
                        }

                        break;

                    case "OFF":
                        if (flowChk == 2)
                        {
                            // OFF verify needs both autopilots disengaged.
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") == 0 &&
                                FSUIPCConnection.ReadLVar("I_FCU_AP2") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            // Both counters are read before any press. AP2's press therefore uses
                            // the value it had before AP1's 500 ms wait.
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_AP1");
                            var value2 = FSUIPCConnection.ReadLVar("S_FCU_AP2");

                            // Each autopilot is pressed only if it currently reads engaged, so one
                            // that is already off is not toggled back on.
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 1, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 2, 0);
                            }

                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_AP2", value2 + 1, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_AP2", value2 + 2, 0);
                            }
                        }

                        break;
                    // AP1_ON verifies on I_FCU_AP1 positive and presses only when it reads 0.
                    case "AP1_ON":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            // Reading the engaged state first keeps a repeated AP1_ON from
                            // disengaging an autopilot that is already on.
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") == 0)
                            {
                                var value1 = FSUIPCConnection.ReadLVar("S_FCU_AP1");
                                FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 1, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 2, 0);
                            }
                        }

                        break;
                    case "AP1_OFF":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            // AP1_OFF presses only while I_FCU_AP1 reads engaged.
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP1") > 0)
                            {
                                var value1 = FSUIPCConnection.ReadLVar("S_FCU_AP1");
                                FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 1, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_AP1", value1 + 2, 0);
                            }
                        }

                        break;
                    // AP2_ON and AP2_OFF mirror the AP1 cases on the AP2 variables. Verify reads
                    // I_FCU_AP2 and perform guards on it before pressing.
                    case "AP2_ON":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") == 0)
                            {
                                var value1 = FSUIPCConnection.ReadLVar("S_FCU_AP2");
                                FsuipcMgt.SetLvar("S_FCU_AP2", value1 + 1, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_AP2", value1 + 2, 0);
                            }
                        }

                        break;
                    case "AP2_OFF":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") == 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_AP2") > 0)
                            {
                                var value1 = FSUIPCConnection.ReadLVar("S_FCU_AP2");
                                FsuipcMgt.SetLvar("S_FCU_AP2", value1 + 1, 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_AP2", value1 + 2, 0);
                            }
                        }

                        break;
                }
            }

            #endregion

            #region Speed Knob

            // Knob push and pull are both done by writing the S_FCU_SPEED counter plus one and, 50
            // ms later, writing 0. The two directions differ only in their guards on
            // I_FCU_SPEED_MANAGED.
            if (system is "SPEED_KNOB")
            {
                switch (value)
                {
                    case "PULL":
                        // PULL verifies when the managed reading is 0 and acts only when it is
                        // non-zero, so a knob already reading 0 is not touched.
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("I_FCU_SPEED_MANAGED") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_SPEED_MANAGED") != 0)
                        {
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_SPEED");
                            FsuipcMgt.SetLvar("S_FCU_SPEED", value1 + 1, 0);
                            await Task.Delay(50);
                            FsuipcMgt.SetLvar("S_FCU_SPEED", 0, 1);
                        }

                        break;

                    case "PUSH":
                        // PUSH is the reverse: it verifies on a non-zero managed reading and acts
                        // only when the reading is 0.
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("I_FCU_SPEED_MANAGED") != 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_SPEED_MANAGED") == 0)
                        {
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_SPEED");
                            FsuipcMgt.SetLvar("S_FCU_SPEED", value1 + 1, 0);
                            await Task.Delay(50);
                            FsuipcMgt.SetLvar("S_FCU_SPEED", 0, 1);
                        }

                        break;
                }
            }

            #endregion

            #region Altitude Knob

            // Altitude knob guards and verifies on I_FCU_ALTITUDE_MANAGED with the same push and
            // pull rules as the speed knob.
            if (system is "ALTITUDE_KNOB")
            {
                switch (value)
                {
                    case "PULL":
                        // PULL reads the S_FCU_ALTITUDE counter, writes it plus one, waits 50 ms
                        // and writes 0.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_FCU_ALTITUDE_MANAGED") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_ALTITUDE_MANAGED") != 0)
                        {
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_ALTITUDE");
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", value1 + 1, 0);
                            await Task.Delay(50);
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", 0, 1);
                        }

                        break;

                    case "PUSH":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_FCU_ALTITUDE_MANAGED") != 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_ALTITUDE_MANAGED") == 0)
                        {
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_ALTITUDE");
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", value1 + 1, 0);
                            await Task.Delay(50);
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE", 0, 1);
                        }

                        break;
                }
            }

            #endregion

            #region Heading Knob

            // Heading PULL writes the counter minus one and PUSH writes plus one, each followed 50
            // ms later by 0. The sign is the only difference between their writes.
            if (system is "HEADING_KNOB")
            {
                switch (value)
                {
                    case "PULL":
                        // Guards use I_FCU_HEADING_MANAGED: PULL acts only when it is non-zero,
                        // PUSH only when it is 0.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") != 0)
                        {
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_HEADING");
                            FsuipcMgt.SetLvar("S_FCU_HEADING", value1 - 1, 0);
                            await Task.Delay(50);
                            FsuipcMgt.SetLvar("S_FCU_HEADING", 0, 1);
                        }

                        break;

                    case "PUSH":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") != 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") == 0)
                        {
                            var value1 = FSUIPCConnection.ReadLVar("S_FCU_HEADING");
                            FsuipcMgt.SetLvar("S_FCU_HEADING", value1 + 1, 0);
                            await Task.Delay(50);
                            FsuipcMgt.SetLvar("S_FCU_HEADING", 0, 1);
                        }

                        break;
                }
            }

            #endregion

            #region Altitude Set and Readback

            if (system is "ALTITUDE")
            {
                switch (value)
                {
                    case "SET":
                        // Both altitudes are parsed from flight plan strings and divided by 1000.
                        // This code writes and reads E_FCU_ALTITUDE in thousands, and READBACK
                        // multiplies it back.
                        double enteredAltitude = FlightPlan.Data.Perf_DepInitAlt.CheckStringForDouble();
                        double flightPlanAltitude = FlightPlan.Data.FltPln_Altitude.CheckStringForDouble();

                        var altitudeInThousands1 = enteredAltitude / 1000;
                        var altitudeInThousands2 = flightPlanAltitude / 1000;

                        if (flowChk == 2)
                        {
                            // Verify passes for any positive E_FCU_ALTITUDE without comparing it
                            // with either planned altitude.
                            if (FSUIPCConnection.ReadLVar("E_FCU_ALTITUDE") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }
                        else if (flowChk == 1)
                        {
                            // S_FCU_ALTITUDE_SCALE is set to 1 before any entry. The departure
                            // initial altitude is used when above 2; otherwise the flight plan
                            // altitude when above 3; if neither holds, nothing is entered.
                            // Example: Perf_DepInitAlt 5000 writes 5. A value of 0 with
                            // FltPln_Altitude 35000 writes 35.
                            FsuipcMgt.SetLvar("S_FCU_ALTITUDE_SCALE", 1);
                            if (enteredAltitude > 2)
                                FsuipcMgt.SetLvar("E_FCU_ALTITUDE", altitudeInThousands1, 0);
                            else if (flightPlanAltitude > 3)
                                FsuipcMgt.SetLvar("E_FCU_ALTITUDE", altitudeInThousands2, 0);
                        }

                        break;
                    case "READBACK":
                        {
                            // READBACK turns thousands back into feet and neither checks flowChk
                            // nor sets the flag. The spoken text uses F0 rounding, but readback1
                            // gets a truncating cast. Example: 4.9996 gives 4999.6, spoken as 5000
                            // but stored as 4999.
                            var value1 = FSUIPCConnection.ReadLVar("E_FCU_ALTITUDE") * 1000;
                            await SoundPlayer.PlayBackChar(value1.ToString("F0"), true);
                            // readback1 is shared on CheckListAndFlows and is overwritten by each
                            // READBACK case, whether altitude, heading or speed.
                            CheckListAndFlows.readback1 = (int)value1;
                            break;
                        }
                }
            }

            #endregion

            #region Heading Set and Readback

            if (system is "HEADING")
            {
                switch (value)
                {
                    case "SET":
                        // The runway heading is parsed before the flowChk test, so the conversion
                        // also runs for verify calls, where SET always passes.
                        double depRwyHdg = FlightPlan.StoredRunwayData.DepRwyHdg.CheckStringForDouble();
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            // If the heading reads managed, the knob counter is stepped first:
                            // plus one, 50 ms, then 0. E_FCU_HEADING is written with the runway
                            // heading in every perform call, managed or not.
                            if (FSUIPCConnection.ReadLVar("I_FCU_HEADING_MANAGED") != 0)
                            {
                                var value1 = FSUIPCConnection.ReadLVar("S_FCU_HEADING");
                                FsuipcMgt.SetLvar("S_FCU_HEADING", value1 + 1, 0);
                                await Task.Delay(50);
                                FsuipcMgt.SetLvar("S_FCU_HEADING", 0, 2);
                            }

                            // The heading is written as the parsed double with no range check or
                            // rounding.
                            FsuipcMgt.SetLvar("E_FCU_HEADING", depRwyHdg);
                        }

                        break;

                    case "READBACK":
                        {
                            // READBACK reads N_FCU_HEADING, not the E_FCU_HEADING that SET writes.
                            // It speaks it with F0 rounding and stores the truncated int in
                            // readback1.
                            var value1 = FSUIPCConnection.ReadLVar("N_FCU_HEADING");
                            await SoundPlayer.PlayBackChar(value1.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)value1;
                            break;
                        }
                }
            }

            #endregion

            #region Speed Set and Readback

            if (system is "AIRSPEED")
            {
                switch (value)
                {
                    case "SET":
                        // V2 comes from the departure performance data. Perform does nothing
                        // unless it parses above 50, so a V2 of 0 or 50 skips the whole step,
                        // including the knob pull.
                        var v2 = FlightPlan.Data.Perf_DepV2.CheckStringForDouble();
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            if (v2 > 50)
                            {
                                // When speed reads managed, the knob is stepped (counter plus one,
                                // 50 ms, 0) before the dial is spun.
                                if (FSUIPCConnection.ReadLVar("I_FCU_SPEED_MANAGED") != 0)
                                {
                                    var value2 = FSUIPCConnection.ReadLVar("S_FCU_SPEED");
                                    FsuipcMgt.SetLvar("S_FCU_SPEED", value2 + 1, 0);
                                    await Task.Delay(50);
                                    FsuipcMgt.SetLvar("S_FCU_SPEED", 0, 1);
                                }
                                // SpinDial is given the target V2, the names of the N_ and E_
                                // speed variables, and 350.
                                Controls_Actions.SpinDial(v2, "N_FCU_SPEED", "E_FCU_SPEED", 350);
                            }
                        }

                        break;

                    case "READBACK":

                        {
                            // Speed READBACK reads N_FCU_SPEED, speaks it rounded and stores it
                            // truncated in readback1. It does not set the checklist flag.
                            var value2 = FSUIPCConnection.ReadLVar("N_FCU_SPEED");
                            await SoundPlayer.PlayBackChar(value2.ToString("F0"), true);
                            CheckListAndFlows.readback1 = (int)value2;
                            break;
                        }
                }
            }

            #endregion

            #region Flight Directors and Autobrake

            if (system is "FLIGHT_DIRECTORS")
            {
                // Both FD counters are read and incremented before the switch, for every value and
                // flowChk. A press writes s1 (or s2), sets the I_ engaged variable directly, and
                // 500 ms later writes s1+1. Example: S_FCU_EFIS1_FD reading 6 gives s1 7, so
                // writes of 7 and then 8.
                var s2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_FD") + 1;
                var s1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_FD") + 1;
                switch (value)
                {
                    case "OFF":
                        // OFF verify needs both flight directors reading 0. ON needs both
                        // positive.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_FCU_EFIS1_FD") == 0 &&
                                             FSUIPCConnection.ReadLVar("I_FCU_EFIS2_FD") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk == 1)
                        {
                            // Each side is pressed only when its I_ reading disagrees with the
                            // target, so a side already correct is left alone. The I_ write
                            // records the new state at once.
                            if (FSUIPCConnection.ReadLVar("I_FCU_EFIS1_FD") > 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_EFIS1_FD", s1, 0);
                                FsuipcMgt.SetLvar("I_FCU_EFIS1_FD", 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_EFIS1_FD", s1 + 1, 0);
                            }

                            // The EFIS2 check reads I_FCU_EFIS2_FD after the EFIS1 press and its
                            // 500 ms await. It uses the s2 value read before either press.
                            if (FSUIPCConnection.ReadLVar("I_FCU_EFIS2_FD") > 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_EFIS2_FD", s2, 0);
                                FsuipcMgt.SetLvar("I_FCU_EFIS2_FD", 0);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_EFIS2_FD", s2 + 1, 0);
                            }
                        }

                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("I_FCU_EFIS1_FD") > 0 &&
                                             FSUIPCConnection.ReadLVar("I_FCU_EFIS2_FD") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            if (FSUIPCConnection.ReadLVar("I_FCU_EFIS1_FD") == 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_EFIS1_FD", s1, 0);
                                FsuipcMgt.SetLvar("I_FCU_EFIS1_FD", 1);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_EFIS1_FD", s1 + 1, 0);
                            }

                            if (FSUIPCConnection.ReadLVar("I_FCU_EFIS2_FD") == 0)
                            {
                                FsuipcMgt.SetLvar("S_FCU_EFIS2_FD", s2, 0);
                                FsuipcMgt.SetLvar("I_FCU_EFIS2_FD", 1);
                                await Task.Delay(500);
                                FsuipcMgt.SetLvar("S_FCU_EFIS2_FD", s2 + 1, 0);
                            }
                        }

                        break;
                }
            }

            #endregion

            #region Landing Gear Up or Down

            // Gear lever on S_MIP_GEAR: UP is 0, DOWN is 1. DOWN verify accepts any positive
            // value.
            if (system is "GEAR")
            {
                switch (value)
                {
                    case "UP":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_MIP_GEAR") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_GEAR", 0);
                        break;

                    case "DOWN":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MIP_GEAR") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_GEAR", 1);
                        break;
                }
            }

            #endregion

            #region Autobrake

            // Autobrake buttons are counters pressed with the same read-plus-one, 500 ms, plus-two
            // pattern. Verify reads the same S_MIP_AUTOBRAKE_ variable and accepts any positive
            // value.
            if (system is "AUTO_BRAKES")
            {
                switch (value)
                {
                    case "LOW":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_LO") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            // Perform presses unconditionally, without first checking whether this
                            // level is already selected.
                            var brkLowSet1 = FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_LO") + 1;
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_LO", brkLowSet1, 0);
                            await Task.Delay(500);
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_LO", brkLowSet1 + 1);
                        }

                        break;

                    case "MED":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MED") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            var brkMedSet2 = FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MED") + 1;
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MED", brkMedSet2, 0);
                            await Task.Delay(500);
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MED", brkMedSet2 + 1);
                        }

                        break;
                    // MAX uses S_MIP_AUTOBRAKE_MAX. The SET case below reaches this same button
                    // through the arrival value HIGH.
                    case "MAX":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MAX") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            var brkHighSet3 = FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MAX") + 1;
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MAX", brkHighSet3, 0);
                            await Task.Delay(500);
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MAX", brkHighSet3 + 1);
                        }

                        break;
                    case "SET":
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            // SET always presses MED first. It then presses LO for an arrival
                            // value of LOW, or MAX for HIGH, as well. Any other value, including
                            // MED, leaves only the MED press. Verify always passes.
                            var brkMedSet2 = FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MED") + 1;
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MED", brkMedSet2, 0);
                            await Task.Delay(500);
                            FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MED", brkMedSet2 + 1);
                            switch (FlightPlan.Data.Perf_ArvAutoBrakes)
                            {
                                case "LOW":
                                    var brkLowSet1 = FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_LO") + 1;
                                    FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_LO", brkLowSet1, 0);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_LO", brkLowSet1 + 1);
                                    break;
                                case "HIGH":

                                    var brkHighSet3 = FSUIPCConnection.ReadLVar("S_MIP_AUTOBRAKE_MAX") + 1;
                                    FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MAX", brkHighSet3, 0);
                                    await Task.Delay(500);
                                    FsuipcMgt.SetLvar("S_MIP_AUTOBRAKE_MAX", brkHighSet3 + 1);
                                    break;
                            }
                        }

                        break;
                }
            }

            #endregion

            #region Chronometer, Clock and Elapsed Time Chronometer

            // Clock elapsed-time switch on S_MIP_CLOCK_ET: RUN is 0, STOP is 1, RESET is 2, each
            // matched exactly.
            if (system is "CLOCK")
            {
                switch (value)
                {
                    case "STOP":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_MIP_CLOCK_ET") == 1)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_CLOCK_ET", 1);
                        break;

                    case "RUN":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_MIP_CLOCK_ET") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_CLOCK_ET", 0);
                        break;

                    case "RESET":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_MIP_CLOCK_ET") == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_CLOCK_ET", 2);
                        break;
                }
            }


            if (system is "CAPTAINS_CHRONO")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                switch (flowChk)
                {
                    case 2:
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    case 1:
                        FsuipcMgt.SetLvar("S_MIP_CHRONO_CAPT", 1);
                        FsuipcMgt.SetLvar("S_MIP_CHRONO_CAPT", 2);
                        break;
                }
            }


            if (system is "FIRST_OFFICERS_CHRONO")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                switch (flowChk)
                {
                    case 2:
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                    case 1:
                        FsuipcMgt.SetLvar("S_MIP_CHRONO_FO", 1);
                        FsuipcMgt.SetLvar("S_MIP_CHRONO_FO", 2);
                        break;
                }
            }

            #endregion

            #region Anti Skid

            // Anti-skid uses S_FC_MIP_ANTI_SKID: OFF verifies on 0, ON on any positive value.
            if (system is "ANTI_SKID")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("S_FC_MIP_ANTI_SKID") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_FC_MIP_ANTI_SKID", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_FC_MIP_ANTI_SKID") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_FC_MIP_ANTI_SKID", 1);
                        break;
                }
            }

            #endregion

            #region Baro inHg Hpa Set

            // Both baro selectors are set together: IN is 0 and HPA is 1. HPA verify needs both
            // positive, IN needs both at 0.
            if (system is "BARO_SELECTOR")
            {
                switch (value)
                {
                    case "IN":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_FCU_EFIS1_BARO_MODE") == 0
                                             && FSUIPCConnection.ReadLVar("S_FCU_EFIS2_BARO_MODE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_BARO_MODE", 0);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_BARO_MODE", 0);
                        }

                        break;

                    case "HPA":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_FCU_EFIS1_BARO_MODE") > 0 &&
                                             FSUIPCConnection.ReadLVar("S_FCU_EFIS2_BARO_MODE") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_BARO_MODE", 1);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_BARO_MODE", 1);
                        }

                        break;
                }
            }

            #endregion

            #region First Officer EFIS Control Panel Set Up

            if (system is "EFIS_FILTER")
            {
                // First officer's EFIS filter: verify always passes and returns at once, without
                // reading the filter state.
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                switch (value)
                {
                    // NONE only writes 0 to all five I_ filter variables. It presses no counter,
                    // and the last write passes a different third argument.
                    case "NONE":
                        FsuipcMgt.SetLvar("I_FCU_EFIS2_CSTR", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS2_VORD", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS2_WPT", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS2_NDB", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS2_ARPT", 0, 1);
                        break;

                    case "CSTR":
                        {
                            // A filter choice advances its S_ counter by one, clears the other
                            // four I_ filter variables and sets its own to 1. After 250 ms it
                            // advances the counter once more. Example: S_FCU_EFIS2_CSTR reading 2
                            // gives writes of 3 and then 4.
                            var filterBtnCstr2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_CSTR") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_CSTR", filterBtnCstr2, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_CSTR", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_CSTR", filterBtnCstr2 + 1, 0);
                            break;
                        }
                    case "VOR":
                        {
                            // VOR works the same way on S_FCU_EFIS2_VORD, clearing CSTR, WPT, NDB
                            // and ARPT.
                            var filterBtnVor2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_VORD") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_VORD", filterBtnVor2, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_VORD", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_VORD", filterBtnVor2 + 1, 0);
                            break;
                        }
                    case "WPT":
                        {
                            // WPT works the same way on S_FCU_EFIS2_WPT.
                            var filterBtnWpt2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_WPT") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_WPT", filterBtnWpt2, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_WPT", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_WPT", filterBtnWpt2 + 1, 0);
                            break;
                        }
                    case "NDB":
                        {
                            // NDB works the same way on S_FCU_EFIS2_NDB.
                            var filterBtnNdb2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_NDB") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_NDB", filterBtnNdb2, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_NDB", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_NDB", filterBtnNdb2 + 1, 0);
                            break;
                        }
                    case "ARPT":
                        {
                            var filterBtnArpt2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_ARPT") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_ARPT", filterBtnArpt2, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS2_ARPT", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS2_ARPT", filterBtnArpt2 + 1, 0);
                            break;
                        }
                }
            }

            if (system is "LS_MODE")
            {
                // LS_MODE marks the item done for any flowChk. It presses the LS counter only for
                // flowChk 1, setting I_FCU_EFIS2_LS to 1 directly rather than reading whether LS
                // was already on.
                CheckListAndFlows._isCheckListItemSet = true;
                if (flowChk == 1)
                {
                    var lsBtn2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_LS") + 1;
                    FsuipcMgt.SetLvar("S_FCU_EFIS2_LS", lsBtn2, 0);
                    FsuipcMgt.SetLvar("I_FCU_EFIS2_LS", 1, 0);
                    await Task.Delay(500);
                    FsuipcMgt.SetLvar("S_FCU_EFIS2_LS", lsBtn2 + 1);
                }
            }

            if (system is "EFIS_MODE")
            {
                var efisModeOn2 = 0d;

                // Verify for ND mode passes without reading the current mode.
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                // ND mode mapping: ILS 0, VOR 1, NAV 2, ARC 3, PLN 4. ILS also presses the LS
                // button. An unrecognised value keeps the initial 0, so it selects the same mode
                // as ILS but without the LS press.
                if (value == "ILS")
                {
                    efisModeOn2 = 0;
                    var efisBtnLs2 = FSUIPCConnection.ReadLVar("S_FCU_EFIS2_LS") + 1;
                    FsuipcMgt.SetLvar("S_FCU_EFIS2_LS", efisBtnLs2, 0);
                    FsuipcMgt.SetLvar("I_FCU_EFIS2_LS", 1, 0);
                    await Task.Delay(500);
                    FsuipcMgt.SetLvar("S_FCU_EFIS2_LS", efisBtnLs2 + 1);
                }
                else if (value == "VOR")
                    efisModeOn2 = 1;
                else if (value == "NAV")
                    efisModeOn2 = 2;
                else if (value == "ARC")
                    efisModeOn2 = 3;
                else if (value == "PLN")
                    efisModeOn2 = 4;

                // The mode write comes after the LS press and its 500 ms await when the value is
                // ILS.
                FsuipcMgt.SetLvar("S_FCU_EFIS2_ND_MODE", efisModeOn2);
            }

            if (system is "EFIS_RANGE")
            {
                double navDisplayRange2 = 0;
                // Verify for ND range passes without reading the current range.
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                // Range mapping: 20 gives 1, 40 gives 2, 80 gives 3, 160 gives 4, 320 gives 5. Any
                // other string, such as 10, writes 0. Example: value 80 writes 3 to
                // S_FCU_EFIS2_ND_ZOOM.
                if (value == "20")
                    navDisplayRange2 = 1;
                if (value == "40")
                    navDisplayRange2 = 2;
                if (value == "80")
                    navDisplayRange2 = 3;
                if (value == "160")
                    navDisplayRange2 = 4;
                if (value == "320")
                    navDisplayRange2 = 5;
                FsuipcMgt.SetLvar("S_FCU_EFIS2_ND_ZOOM", navDisplayRange2);
            }

            #endregion

            #region Captain EFIS Control Panel Set Up

            // The captain's EFIS blocks mirror the first officer's blocks above on the EFIS1
            // variables, with the same verify shortcut and filter pattern.
            if (system is "EFIS_FILTER_CAPT")
            {
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                switch (value)
                {
                    case "NONE":
                        FsuipcMgt.SetLvar("I_FCU_EFIS1_CSTR", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS1_VORD", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS1_WPT", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS1_NDB", 0, 0);
                        FsuipcMgt.SetLvar("I_FCU_EFIS1_ARPT", 0, 1);
                        break;

                    case "CSTR":
                        {
                            // Same filter pattern on S_FCU_EFIS1_CSTR: counter plus one, clear the
                            // other four I_ variables, set CSTR to 1, 250 ms, counter plus two.
                            var filterBtnCstr1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_CSTR") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_CSTR", filterBtnCstr1, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_CSTR", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_CSTR", filterBtnCstr1 + 1, 0);
                            break;
                        }
                    case "VOR":
                        {
                            var filterBtnVor1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_VORD") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_VORD", filterBtnVor1, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_VORD", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_VORD", filterBtnVor1 + 1, 0);
                            break;
                        }
                    case "WPT":
                        {
                            var filterBtnWpt1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_WPT") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_WPT", filterBtnWpt1, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_WPT", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_WPT", filterBtnWpt1 + 1, 0);
                            break;
                        }
                    case "NDB":
                        {
                            var filterBtnNdb1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_NDB") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_NDB", filterBtnNdb1, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_ARPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_NDB", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_NDB", filterBtnNdb1 + 1, 0);
                            break;
                        }
                    case "ARPT":
                        {
                            var filterBtnArpt1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_ARPT") + 1;
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_ARPT", filterBtnArpt1, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_CSTR", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_VORD", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_WPT", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_NDB", 0, 0);
                            FsuipcMgt.SetLvar("I_FCU_EFIS1_ARPT", 1);
                            await Task.Delay(250);
                            FsuipcMgt.SetLvar("S_FCU_EFIS1_ARPT", filterBtnArpt1 + 1, 0);
                            break;
                        }
                }
            }

            if (system is "LS_MODE_CAPT")
            {
                // LS_MODE_CAPT marks done for every flowChk and presses the EFIS1 LS counter only
                // for flowChk 1.
                CheckListAndFlows._isCheckListItemSet = true;
                if (flowChk == 1)
                {
                    var lsBtn1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_LS") + 1;
                    FsuipcMgt.SetLvar("S_FCU_EFIS1_LS", lsBtn1, 0);
                    FsuipcMgt.SetLvar("I_FCU_EFIS1_LS", 1, 0);
                    await Task.Delay(500);
                    FsuipcMgt.SetLvar("S_FCU_EFIS1_LS", lsBtn1 + 1);
                }
            }

            if (system is "EFIS_MODE_CAPT")
            {
                var efisModeOn1 = 0d;
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                // Captain ND mode mapping is the same as the first officer's: ILS 0 with an LS
                // press, VOR 1, NAV 2, ARC 3, PLN 4, and 0 for anything else.
                if (value == "ILS")
                {
                    efisModeOn1 = 0;
                    var efisBtnLs1 = FSUIPCConnection.ReadLVar("S_FCU_EFIS1_LS") + 1;
                    FsuipcMgt.SetLvar("S_FCU_EFIS1_LS", efisBtnLs1, 0);
                    FsuipcMgt.SetLvar("I_FCU_EFIS1_LS", 1, 0);
                    await Task.Delay(500);
                    FsuipcMgt.SetLvar("S_FCU_EFIS1_LS", efisBtnLs1 + 1);
                }
                else if (value == "VOR")
                    efisModeOn1 = 1;
                else if (value == "NAV")
                    efisModeOn1 = 2;
                else if (value == "ARC")
                    efisModeOn1 = 3;
                else if (value == "PLN")
                    efisModeOn1 = 4;
                FsuipcMgt.SetLvar("S_FCU_EFIS1_ND_MODE", efisModeOn1);
            }

            if (system is "EFIS_RANGE_CAPT")
            {
                double navDisplayRange1 = 0;
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                // Captain range mapping is the same: 20 to 320 map to 1 through 5, and anything
                // else writes 0.
                if (value == "20")
                    navDisplayRange1 = 1;
                if (value == "40")
                    navDisplayRange1 = 2;
                if (value == "80")
                    navDisplayRange1 = 3;
                if (value == "160")
                    navDisplayRange1 = 4;
                if (value == "320")
                    navDisplayRange1 = 5;
                FsuipcMgt.SetLvar("S_FCU_EFIS1_ND_ZOOM", navDisplayRange1);
            }

            #endregion

            #region ECAM

            if (system is "ECAM_PAGE")
            {
                // ECAM_PAGE verify passes without checking which page is shown.
                if (flowChk == 2)
                    CheckListAndFlows._isCheckListItemSet = true;
                else
                {
                    // Any value other than CLR is passed straight to SetEcamPg as the page name.
                    if (value != "CLR")
                        SetEcamPg(value);

                    if (value == "CLR")
                    {
                        // CLR presses the right clear button counter: read value plus one, 500 ms,
                        // then plus two.
                        var ecamClrBtn = FSUIPCConnection.ReadLVar("S_ECAM_CLR_RIGHT");
                        FsuipcMgt.SetLvar("S_ECAM_CLR_RIGHT", ecamClrBtn + 1, 0);
                        await Task.Delay(500);
                        FsuipcMgt.SetLvar("S_ECAM_CLR_RIGHT", ecamClrBtn + 2, 2);
                    }
                }
            }

            // ECAM memo items only verify and never look at flowChk, so a perform call also just
            // checks and never writes.
            if (system is "ECAM_MEMO")
            {
                switch (value)
                {
                    case "TAKEOFF_NO_BLUE":
                        // The takeoff memo passes when A_FC_SPEEDBRAKE reads 0 (the value
                        // SPEED_BRAKE ARMED writes below), signs are positive, flaps are positive
                        // and S_ECAM_TO is positive.
                        if (FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE") == 0 &&
                            FSUIPCConnection.ReadLVar("S_OH_SIGNS") > 0 &&
                            FSUIPCConnection.ReadLVar("S_FC_FLAPS") > 0 &&
                            FSUIPCConnection.ReadLVar("S_ECAM_TO") > 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        break;

                    case "LANDING_NO_BLUE":
                        // The landing memo needs the same speedbrake and signs readings, flaps at
                        // 2 or more, and MainWindow.acftLndgGear above 1000.
                        if (FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE") == 0 &&
                            FSUIPCConnection.ReadLVar("S_OH_SIGNS") > 0 &&
                            (FSUIPCConnection.ReadLVar("S_FC_FLAPS") >= 2) &&
                            (MainWindow.acftLndgGear.Value > 1000))
                            CheckListAndFlows._isCheckListItemSet = true;
                        break;
                }
            }

            if (system is "ECAM_STATUS")
            {
                switch (value)
                {
                    case "CHECKED":
                        // CHECKED shows the STATUS page and marks done for every flowChk.
                        SetEcamPg("STATUS");
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;

                    case "PRESS":
                        // PRESS shows the STATUS page for both flowChk values but marks done only
                        // for verify.
                        if (flowChk == 2)
                        {
                            SetEcamPg("STATUS");
                            CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                            SetEcamPg("STATUS");
                        break;
                }
            }

            #endregion

            #region Trim

            if (system is "TRIM")
            {
                // Trim is marked done before anything else, and only perform writes.
                CheckListAndFlows._isCheckListItemSet = true;
                if (flowChk != 1)
                    return;
                // The value string is parsed as an integer and multiplied by 100. Example: 5
                // becomes 500, written to A_FC_ELEVATOR_TRIM. Results of 0 or below, including
                // negative trims, are not written.
                var trim = value.CheckStringForInt() * 100;
                if (trim <= 0)
                    return;
                FsuipcMgt.SetLvar("A_FC_ELEVATOR_TRIM", trim);
            }

            #endregion

            #region Speedbrakes Flaps

            if (system is "FLAPS")
            {
                switch (value)
                {
                    case "UP":
                        // UP verifies on S_FC_FLAPS exactly 0. DOWN accepts any positive position.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_FC_FLAPS") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            // UP and DOWN move the flaps one notch per call through
                            // FsControl.FlapsDecr and FlapsIncr rather than writing the lever
                            // variable. Each is followed by a one-second await.
                            FSUIPCConnection.SendControlToFS(FsControl.FlapsDecr, 0);
                            await Task.Delay(1000);
                        }

                        break;

                    case "DOWN":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_FC_FLAPS") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.FlapsIncr, 0);
                            await Task.Delay(1000);
                        }

                        break;

                    case "SET":
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            // SET hands over to the cold-weather flaps routine, awaited, when
                            // outside temperature is at or below 0 °C and the user's cold-weather
                            // option parses as true. Otherwise it writes the planned flaps
                            // directly.
                            if (FsuipcMgt.CalculatedData.outSideTempC <= 0 &&
                                UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps.CheckStringForBool())
                                await CrewActions.ColdWeatherOps.MonitorFlaps();
                            else
                            {
                                // Planned flaps 1, 2 or 3 are written as they are. Anything else,
                                // for example 0 or 4, writes 1.
                                var setFlaps = FlightPlan.Data.Perf_DepFlaps.CheckStringForInt();
                                if (setFlaps is 1 or 2 or 3)
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", setFlaps, 0);
                                else
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 1, 0);
                            }
                        }

                        break;

                    case "COLD_WX":
                        // COLD_WX writes the same planned-flaps value as SET without checking
                        // flowChk. Both perform and verify calls move the lever, and neither sets
                        // the checklist flag.
                        var flapSettings1 = FlightPlan.Data.Perf_DepFlaps.CheckStringForInt();
                        if (flapSettings1 is 1 or 2 or 3)
                            FsuipcMgt.SetLvar("S_FC_FLAPS", flapSettings1, 0);
                        else
                            FsuipcMgt.SetLvar("S_FC_FLAPS", 1, 0);
                        break;
                }
            }

            // SPEED_BRAKE and SPOILERS share this handling. Here DISARM writes 1 and ARMED writes
            // 0 to A_FC_SPEEDBRAKE, and each verify matches those exact values.
            if (system is "SPEED_BRAKE" or "SPOILERS")
            {
                switch (value)
                {
                    case "DISARM":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("A_FC_SPEEDBRAKE", 1);
                        break;

                    case "ARMED":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("A_FC_SPEEDBRAKE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("A_FC_SPEEDBRAKE", 0);
                        break;
                    case "OFF":
                        // OFF verifies on MainWindow.acftSpoilerPosn reading 0. It performs
                        // through FsControl.AxisSpoilerSet with 1 rather than an L-variable write.
                        if (flowChk == 2 && (MainWindow.acftSpoilerPosn.Value == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FSUIPCConnection.SendControlToFS(FsControl.AxisSpoilerSet, 1);
                        }

                        break;
                }
            }

            #endregion

            #region PARKING BRAKE

            if (system is "PARKING_BRAKE")
            {
                switch (value)
                {
                    case "OFF":
                        // Parking brake on S_MIP_PARKING_BRAKE: OFF verifies on 0, ON on any
                        // positive value.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MIP_PARKING_BRAKE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_PARKING_BRAKE", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_MIP_PARKING_BRAKE") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_MIP_PARKING_BRAKE", 1);
                        break;
                }
            }

            #endregion

            #region Throttles Idle Climb Flex TOGA

            if (system is "THROTTLES")
            {
                // Throttle positions written to both lever inputs: IDLE 2, CLIMB 3, FLEX 4, TOGA
                // 5. Verify needs both levers at the exact value. The left and right writes pass
                // different last arguments.
                switch (value)
                {
                    case "IDLE":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") == 2 &&
                                FSUIPCConnection.ReadLVar("A_FC_THROTTLE_RIGHT_INPUT") == 2)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }


                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 2, 0);
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 2, 2);
                        }

                        break;

                    case "CLIMB":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") == 3 &&
                                FSUIPCConnection.ReadLVar("A_FC_THROTTLE_RIGHT_INPUT") == 3)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 3, 0);
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 3, 2);
                        }

                        break;
                    case "FLEX":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") == 4 &&
                                FSUIPCConnection.ReadLVar("A_FC_THROTTLE_RIGHT_INPUT") == 4)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 4, 0);
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 4, 2);
                        }

                        break;

                    case "TOGA":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("A_FC_THROTTLE_LEFT_INPUT") == 5 &&
                                FSUIPCConnection.ReadLVar("A_FC_THROTTLE_RIGHT_INPUT") == 5)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_LEFT_INPUT", 5, 0);
                            FsuipcMgt.SetLvar("A_FC_THROTTLE_RIGHT_INPUT", 5, 2);
                        }

                        break;
                }
            }

            #endregion

            #region Engine Start (CRANK, NORM, IGN/START)

            if (system is "ENGINE_MODE")
            {
                // Engine mode selector on S_ENG_MODE: CRANK 0, NORM 1, IGN 2. SET marks done
                // without reading or writing anything.
                switch (value)
                {
                    case "CRANK":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MODE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MODE", 0);
                        break;

                    case "NORM":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MODE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MODE", 1);
                        break;

                    case "IGN":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MODE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MODE", 2);
                        break;
                    case "SET":
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;
                }
            }

            #endregion

            #region ENG 1 MASTER

            if (system is "ENGINE_MASTER_1")
            {
                switch (value)
                {
                    case "OFF":
                        // Engine 1 master: OFF verifies on 0 and ON on exactly 1.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MASTER_1") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MASTER_1", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MASTER_1") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MASTER_1", 1);
                        break;

                    case "START":
                        // START marks done first, so verify passes with no read. For perform, it
                        // sets the master to 1, calls Ground_Actions.CallEngStart with 1, then
                        // calls WaitForAction twice: a 60 count with id 4, then a 5 count with id
                        // 0.
                        CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk != 1)
                            return;
                        FsuipcMgt.SetLvar("S_ENG_MASTER_1", 1);
                        Ground_Actions.CallEngStart("1");
                        WaitForAction(60, "Wait For Engine Start", 4);
                        WaitForAction(5, "Montior Engine", 0);
                        break;
                }
            }

            #endregion

            #region ENG 2 MASTER

            if (system is "ENGINE_MASTER_2")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MASTER_2") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MASTER_2", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ENG_MASTER_2") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ENG_MASTER_2", 1);
                        break;

                    case "START":
                        // Engine 2 START follows the same order with CallEngStart 2 and id 5 for
                        // the first wait.
                        CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk != 1)
                            return;
                        FsuipcMgt.SetLvar("S_ENG_MASTER_2", 1);
                        Ground_Actions.CallEngStart("2");
                        WaitForAction(60, "Wait For Engine Start", 5);
                        WaitForAction(5, "Montior Engine", 0);
                        break;
                }
            }

            #endregion

            #region SET TRANSPONDER ON MODE S 

            if (system is "TRANSPONDER_MODE")
            {
                // Transponder operation on S_XPDR_OPERATION: STBY 0, AUTO 1, ON 2.
                switch (value)
                {
                    case "STBY":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_OPERATION") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_OPERATION", 0);
                        break;

                    case "AUTO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_OPERATION") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_OPERATION", 1);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_OPERATION") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_OPERATION", 2);
                        break;
                }
            }

            #endregion

            #region TCAS OPERATION

            if (system is "TCAS_TRAFFIC")
            {
                // TCAS traffic display on S_TCAS_RANGE: THRT 0, ALL 1, ABOVE 2, BELOW 3, each
                // matched exactly.
                switch (value)
                {
                    case "THRT":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_TCAS_RANGE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_TCAS_RANGE", 0);
                        break;

                    case "ALL":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_TCAS_RANGE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_TCAS_RANGE", 1);
                        break;

                    case "ABOVE":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_TCAS_RANGE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_TCAS_RANGE", 2);
                        break;

                    case "BELOW":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_TCAS_RANGE") == 3))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_TCAS_RANGE", 3);
                        break;
                }
            }

            // TCAS mode is held on S_XPDR_MODE, not a TCAS-named variable: STBY 0, TA 1, TA_RA 2.
            if (system is "TCAS_MODE")
            {
                switch (value)
                {
                    case "STBY":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_MODE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_MODE", 0);
                        break;

                    case "TA":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_MODE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_MODE", 1);
                        break;

                    case "TA_RA":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_MODE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_MODE", 2);
                        break;
                }
            }

            #endregion

            #region ALTITUDE REPORTING ON

            if (system is "ALT_REPORTING")
            {
                // Altitude reporting on S_XPDR_ALTREPORTING: OFF 0, ON exactly 1.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_ALTREPORTING") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_ALTREPORTING", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_XPDR_ALTREPORTING") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_XPDR_ALTREPORTING", 1);
                        break;
                }
            }

            #endregion

            #region SET WEATHER RADAR INTO OPERATION

            if (system is "WEATHER_RADAR")
            {
                switch (value)
                {
                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_SYS") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_SYS", 0);
                        break;

                    case "ONE":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_SYS") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_SYS", 0);
                        break;

                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_SYS") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_SYS", 1);
                        break;

                    case "TWO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_SYS") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_SYS", 2);
                        break;
                }
            }

            #endregion

            #region SET WEATHER MODE ON WR

            if (system is "WEATHER_MODE")
            {
                // Weather radar mode on S_WR_MODE: WX 0, WX+T 1, TURB 2, MAP 3.
                switch (value)
                {
                    case "WX":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_MODE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_MODE", 0);
                        break;

                    case "WX+T":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_MODE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_MODE", 1);
                        break;

                    case "TURB":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_MODE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_MODE", 2);
                        break;

                    case "MAP":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_MODE") == 3))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_MODE", 3);
                        break;
                }
            }

            if (system is "P_W_S")
            {
                // P_W_S uses S_WR_PRED_WS: OFF is 0, AUTO writes 1 and verifies on any positive
                // value.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_PRED_WS") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_PRED_WS", 0);
                        break;

                    case "AUTO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_WR_PRED_WS") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_WR_PRED_WS", 1);
                        break;
                }
            }

            #endregion

            #region COCKPIT DOOR SET LOCKED, OPENED, UNLOCKED

            if (system is "COCKPIT_DOOR")
            {
                // UNLOCKED writes the pedestal switch to 2 together with B_DOORS_COCKPIT_LOCKED.
                // LOCKED writes 0 to both. LOCKED verify passes for any switch value other than 2.
                // OPENED and CLOSED use the separate S_COCKPIT_DOOR variable.
                switch (value)
                {
                    case "UNLOCKED":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_PED_COCKPIT_DOOR") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_PED_COCKPIT_DOOR", 2);
                            FsuipcMgt.SetLvar("B_DOORS_COCKPIT_LOCKED", 1, 0);
                        }

                        break;
                    case "LOCKED":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_PED_COCKPIT_DOOR") != 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_PED_COCKPIT_DOOR", 0);
                            FsuipcMgt.SetLvar("B_DOORS_COCKPIT_LOCKED", 0, 0);
                        }

                        break;
                    case "OPENED":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_COCKPIT_DOOR") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_COCKPIT_DOOR", 1);
                        break;
                    case "CLOSED":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_COCKPIT_DOOR") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_COCKPIT_DOOR", 0);
                        break;
                }
            }

            #endregion

            #region RUDDER TRIM SET ZERO

            if (system is "RUDDER_TRIM")
            {
                switch (value)
                {
                    case "CHECKED":
                        // CHECKED only marks the rudder trim item done for any flowChk.
                        CheckListAndFlows._isCheckListItemSet = true;
                        break;

                    case "RESET":
                        if (flowChk == 2)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            // RESET writes 1, waits 250 ms and writes 2. It does not read the trim
                            // before or after.
                            FsuipcMgt.SetLvar("S_FC_RUDDER_TRIM_RESET", 1, 0);
                            await Task.Delay(250);

                            FsuipcMgt.SetLvar("S_FC_RUDDER_TRIM_RESET", 2);
                        }

                        break;
                }
            }

            #endregion

            #region Public Address

            if (system is "PUBLIC_ADDRESS")
            {
                // PUBLIC_ADDRESS writes both the first and second audio panel latches, but verify
                // reads only the first.
                switch (value)
                {
                    case "ON":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("S_ASP_PA_REC_LATCH") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_ASP_PA_REC_LATCH", 1);
                            FsuipcMgt.SetLvar("S_ASP2_PA_REC_LATCH", 1);
                        }

                        break;
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ASP_PA_REC_LATCH") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_ASP_PA_REC_LATCH", 0);
                            FsuipcMgt.SetLvar("S_ASP2_PA_REC_LATCH", 0);
                        }

                        break;
                }
            }

            if (system is "PUBLIC_ADDRESS_CAPT")
            {
                // The captain's PA variant writes and verifies only the first panel latch.
                switch (value)
                {
                    case "ON":
                        if (flowChk == 2)
                        {
                            if (FSUIPCConnection.ReadLVar("S_ASP_PA_REC_LATCH") > 0)
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ASP_PA_REC_LATCH", 1);
                        break;
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_ASP_PA_REC_LATCH") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_ASP_PA_REC_LATCH", 0);
                        break;
                }
            }

            if (system is "PUBLIC_ADDRESS_VOL")
            {
                // PA volume is marked done before the switch and written for every flowChk. LOW,
                // MED, HIGH and MAX write 0.25, 0.5, 0.75 and 1 to both panels.
                CheckListAndFlows._isCheckListItemSet = true;
                switch (value)
                {
                    case "LOW":

                        FsuipcMgt.SetLvar("A_ASP2_PA_VOLUME", 0.25);
                        FsuipcMgt.SetLvar("A_ASP1_PA_VOLUME", 0.25);
                        break;
                    case "MED":

                        FsuipcMgt.SetLvar("A_ASP2_PA_VOLUME", 0.5);
                        FsuipcMgt.SetLvar("A_ASP1_PA_VOLUME", 0.5);
                        break;

                    case "HIGH":

                        FsuipcMgt.SetLvar("A_ASP2_PA_VOLUME", 0.75);
                        FsuipcMgt.SetLvar("A_ASP1_PA_VOLUME", 0.75);
                        break;

                    case "MAX":

                        FsuipcMgt.SetLvar("A_ASP2_PA_VOLUME", 1);
                        FsuipcMgt.SetLvar("A_ASP1_PA_VOLUME", 1);
                        break;
                }
            }

            #endregion

            #region Internal Lights

            if (system is "COCKPIT_LIGHTS")
            {
                switch (value)
                {
                    case "OFF":
                        // Dome light on S_OH_INT_LT_DOME: OFF verifies on 0, ON on any positive
                        // value.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_INT_LT_DOME") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_INT_LT_DOME", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_INT_LT_DOME") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_INT_LT_DOME", 1);
                        break;

                    case "SET":
                        // SET marks done and writes the dome light for every flowChk. It turns the
                        // light off when MainWindow.timeOfDay reads 1 and on for any other value.
                        CheckListAndFlows._isCheckListItemSet = true;
                        if (MainWindow.timeOfDay.Value != 1)
                            FsuipcMgt.SetLvar("S_OH_INT_LT_DOME", 1);
                        else
                            FsuipcMgt.SetLvar("S_OH_INT_LT_DOME", 0);
                        break;
                }
            }

            #endregion

            #region Navigation Lights

            if (system is "NAV_LIGHTS")
            {
                // Nav and logo selector on S_OH_EXT_LT_NAV_LOGO: OFF 0, ON 1, LOGO 2, each matched
                // exactly.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NAV_LOGO") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_NAV_LOGO", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NAV_LOGO") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_NAV_LOGO", 1);
                        break;

                    case "LOGO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NAV_LOGO") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_NAV_LOGO", 2);
                        break;
                }
            }

            #endregion

            #region Strobe Lights

            if (system is "STROBE_LIGHTS")
            {
                // Strobe selector: OFF 0, AUTO 1, ON 2.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_STROBE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 0);
                        break;
                    case "AUTO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_STROBE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 1);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_STROBE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_STROBE", 2);
                        break;
                }
            }

            #endregion

            #region Beacon Lights

            if (system is "BEACON_LIGHTS")
            {
                // Beacon: OFF verifies on 0, ON on any positive value.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_BEACON") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_BEACON", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_BEACON") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_BEACON", 1);
                        break;
                }
            }

            #endregion

            #region Runway Turnoff

            if (system is "TURNOFF_LIGHTS")
            {
                // Runway turnoff lights: ON verifies only on exactly 1, not on any positive value.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_RWY_TURNOFF") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_RWY_TURNOFF", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_RWY_TURNOFF") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_RWY_TURNOFF", 1);
                        break;
                }
            }

            #endregion

            #region Landing Lights R/O

            if (system is "LANDING_LIGHTS")
            {
                // Both landing lights move together. RETRACT is 0, OFF is 1, ON is 2, and verify
                // needs both sides at the exact value.
                switch (value)
                {
                    case "RETRACT":
                        if (flowChk == 2)
                        {
                            if ((FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_L") == 0) &&
                                (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_R") == 0))
                                CheckListAndFlows._isCheckListItemSet = true;
                        }
                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 0);
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 0);
                        }

                        break;

                    case "OFF":
                        if (flowChk == 2)
                        {
                            if ((FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_L") == 1) &&
                                (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_R") == 1))
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 1);
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 1);
                        }

                        break;
                    case "ON":
                        if (flowChk == 2)
                        {
                            if ((FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_L") == 2) &&
                                (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_LANDING_R") == 2))
                                CheckListAndFlows._isCheckListItemSet = true;
                        }

                        else if (flowChk == 1)
                        {
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_L", 2);
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_LANDING_R", 2);
                        }

                        break;
                }
            }

            #endregion

            #region Nose Lights

            if (system is "NOSE_LIGHTS")
            {
                // Nose light selector on S_OH_EXT_LT_NOSE: OFF 0, TAXI 1, TO 2.
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NOSE") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_NOSE", 0);
                        break;

                    case "TAXI":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NOSE") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_NOSE", 1);
                        break;

                    case "TO":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_NOSE") == 2))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_NOSE", 2);
                        break;
                }
            }

            #endregion

            #region Wing Lights

            if (system is "WING_LIGHTS")
            {
                switch (value)
                {
                    case "OFF":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_WING") == 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_WING", 0);
                        break;

                    case "ON":
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("S_OH_EXT_LT_WING") == 1))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_WING", 1);
                        break;

                    case "SET":
                        // SET marks done and returns unless performing. It then writes the wing
                        // light off when MainWindow.timeOfDay reads 1 and on otherwise, the same
                        // rule as the dome light.
                        CheckListAndFlows._isCheckListItemSet = true;
                        if (flowChk != 1)
                            return;
                        if (MainWindow.timeOfDay.Value != 1)
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_WING", 1, 0);
                        else
                            FsuipcMgt.SetLvar("S_OH_EXT_LT_WING", 0, 0);
                        break;
                }
            }

            #endregion

            #region INSTRUMENT PANEL BIJGHTNESS

            if (system is "INSTRUMENT_BRIGHTNESS")
            {
                // Display brightness is marked done for any flowChk and writes all six displays on
                // every call. LOW, MED, HIGH and MAX give 0.25, 0.5, 0.75 and 1.
                CheckListAndFlows._isCheckListItemSet = true;
                switch (value)
                {
                    case "LOW":

                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CO", 0.25);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CI", 0.25);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FO", 0.25);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FI", 0.25);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_U", 0.25);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_L", 0.25);
                        break;

                    case "MED":

                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CO", 0.5);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CI", 0.5);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FO", 0.5);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FI", 0.5);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_U", 0.5);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_L", 0.5);
                        break;

                    case "HIGH":

                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CO", 0.75);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CI", 0.75);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FO", 0.75);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FI", 0.75);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_U", 0.75);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_L", 0.75);
                        break;

                    case "MAX":

                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CO", 1);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_CI", 1);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FO", 1);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_FI", 1);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_U", 1);
                        FsuipcMgt.SetLvar("A_DISPLAY_BRIGHTNESS_ECAM_L", 1);
                        break;
                }
            }

            #endregion

            #region Doors

            if (system is "DOORS")
            {
                // Doors are worked only on perform, and this block never sets the checklist flag.
                if (flowChk != 1)
                    return;
                // The MCDU is walked as MENU, LSK2R, LSK2R, with a two-second await after each
                // key, before the door key is pressed.
                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_MENU");
                await Task.Delay(2000);
                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                await Task.Delay(2000);
                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                await Task.Delay(2000);

                // Door keys: FWD_L is LSK1L, FWD_R is LSK1R, FWD_CARGO is LSK2L, AFT_CARGO is
                // LSK2R, BULK_CARGO is LSK3R and CLOSE_ALL is LSK6R. An unknown value stops after
                // the menu walk.
                if (value == "FWD_L")
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                else if (value == "FWD_R")
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1R");
                else if (value == "FWD_CARGO")
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2L");
                else if (value == "AFT_CARGO")
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                else if (value == "BULK_CARGO")
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3R");
                else if (value == "CLOSE_ALL")
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
            }

            #endregion

            #region MCDU1 SET MCDU1 INITA

            if (system is "M_C_D_U")
            {
                // Every M_C_D_U item verifies by marking done and returning, without reading any
                // MCDU state.
                if (flowChk == 2)
                {
                    CheckListAndFlows._isCheckListItemSet = true;
                    return;
                }

                switch (value)
                {
                    case "INIT_A":
                        {
                            // INIT_A first waits with a 240 count and id 6 if any of the three IR
                            // selectors is not at 1 (NAV in the ADIRS block). It does not check
                            // them again afterwards.
                            if (FSUIPCConnection.ReadLVar("S_OH_NAV_IR1_MODE") != 1 ||
                                FSUIPCConnection.ReadLVar("S_OH_NAV_IR2_MODE") != 1 ||
                                FSUIPCConnection.ReadLVar("S_OH_NAV_IR3_MODE") != 1)
                                WaitForAction(240, "SET I R U TO NAV", 6);
                            // Keys in this sequence are sent with no await between them. Only the
                            // WaitForAction calls, and one one-second await later on, separate the
                            // groups.
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_MENU");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2L");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1R");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                            WaitForAction(15, "secs for flight plan to download");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_MENU");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_DATA");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4L");
                            WaitForAction(5, "secs to check nav data");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_INIT");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                            WaitForAction(15, "secs for flight plan to load");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_CLEAR");
                            // The flight number falls back to 1234, and the cost index to 35, when
                            // their fields equal string.Empty.
                            Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Fltpln_FltNumber != string.Empty
                                ? FlightPlan.Data.Fltpln_FltNumber
                                : "1234");
                            // This is the only await in INIT_A, placed between the flight number
                            // entry and the LSK3L press.
                            await Task.Delay(1000);
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3L");
                            Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_CostIndex != string.Empty
                                ? FlightPlan.Data.Perf_CostIndex
                                : "35");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK5L");
                            // The altitude is entered as the flight plan text with trailing spaces
                            // removed when it parses non-zero, otherwise as 24000.
                            Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.FltPln_Altitude.CheckStringForInt() != 0
                                ? FlightPlan.Data.FltPln_Altitude.TrimEnd()
                                : "24000");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6L");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4R");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3R");
                            WaitForAction(10, "secs for wind data to download");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_CLEAR");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6L");

                            // FmcIsProgrammed is called once the INIT A key sequence has been
                            // sent.
                            Ground_Actions.GroundComms.FmcIsProgrammed();


                            break;
                        }
                    case "INIT_B":
                        {
                            // INIT_B needs both ZFW and block fuel to parse above zero. Otherwise
                            // nothing is keyed, and an alert line is added to the checklist page
                            // when one is available.
                            var zfwInit = FlightPlan.Data.Perf_DepZfw.CheckStringForDouble();
                            var fuelInit = FlightPlan.Data.FltPln_Fuel.CheckStringForDouble();
                            if (zfwInit > 0 && fuelInit > 0)
                            {
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_INIT");
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_ARROW_RIGHT");
                                await Task.Delay(2000);
                                // ZFW and CG are keyed as one scratchpad entry separated by a
                                // slash, with CG falling back to 30 when the planned value is not
                                // positive. The entry then goes to LSK1R.
                                Controls_Actions.Fenix.EnterMcduKey(ToMcdu00_0(zfwInit));
                                Controls_Actions.Fenix.EnterMcduKey("/");
                                await Task.Delay(1000);
                                if (FlightPlan.Data.Perf_DepZfwCg.CheckStringForDouble() > 0)
                                    Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_DepZfwCg);
                                else
                                    Controls_Actions.Fenix.EnterMcduKey("30");
                                await Task.Delay(1000);
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1R");
                                await Task.Delay(1000);
                                // Block fuel goes through the same ToMcdu00_0 conversion as ZFW
                                // before it is sent to LSK2R.
                                Controls_Actions.Fenix.EnterMcduKey(ToMcdu00_0(fuelInit));
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                                await Task.Delay(1000);
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_PERF");
                                await Task.Delay(500);

                                // Takeoff flaps
                                var flaps = (FlightPlan.Data.Perf_DepFlaps ?? string.Empty).Trim();
                                switch (flaps)
                                {
                                    case "2":
                                        Controls_Actions.Fenix.EnterMcduKey("2");
                                        break;
                                    case "3":
                                        Controls_Actions.Fenix.EnterMcduKey("3");
                                        break;
                                    default:
                                        Controls_Actions.Fenix.EnterMcduKey("1");
                                        break;
                                }

                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3R");
                                await Task.Delay(2000);
                                // Flex temperature is entered to LSK4R only when it parses
                                // positive.
                                if (FlightPlan.Data.Perf_DepFlexTemp.CheckStringForInt() > 0)
                                {
                                    Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_DepFlexTemp);
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4R");
                                    await Task.Delay(2000);
                                }

                                // V1, VR and V2 are entered only if all three parse above 50.
                                // Otherwise the fixed values 135, 145 and 156 go to LSK1L, LSK2L
                                // and LSK3L. Example: a V1 of 0 with valid VR and V2 still uses
                                // all three fixed values.
                                if (FlightPlan.Data.Perf_DepV1.CheckStringForInt() > 50 &&
                                    FlightPlan.Data.Perf_DepVR.CheckStringForInt() > 50 &&
                                    FlightPlan.Data.Perf_DepV2.CheckStringForInt() > 50)
                                {
                                    Controls_Actions.Fenix.EnterMcduKey((FlightPlan.Data.Perf_DepV1 ?? string.Empty).Trim());
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                                    Controls_Actions.Fenix.EnterMcduKey((FlightPlan.Data.Perf_DepVR ?? string.Empty).Trim());
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2L");
                                    Controls_Actions.Fenix.EnterMcduKey((FlightPlan.Data.Perf_DepV2 ?? string.Empty).Trim());
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3L");
                                }
                                else
                                {
                                    Controls_Actions.Fenix.EnterMcduKey("135");
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                                    Controls_Actions.Fenix.EnterMcduKey("145");
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2L");
                                    Controls_Actions.Fenix.EnterMcduKey("156");
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3L");
                                }

                                {
                                    // Each optional entry from here on is skipped when its trimmed
                                    // text is blank or null, so no key entry is made for a missing
                                    // field.
                                    var depTransAlt = (FlightPlan.Data.FltPln_DepTransAlt ?? string.Empty).Trim();
                                    if (!string.IsNullOrWhiteSpace(depTransAlt))
                                    {
                                        Controls_Actions.Fenix.EnterMcduKey(depTransAlt);
                                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4L");
                                        await Task.Delay(500);
                                    }
                                }

                                // LSK6R is pressed four times in a row, then a 500 ms await,
                                // before the arrival entries are keyed.
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                                await Task.Delay(500);

                                {
                                    var arvQnh = (FlightPlan.Data.Perf_ArvQnh ?? string.Empty).Trim();
                                    if (!string.IsNullOrWhiteSpace(arvQnh))
                                    {
                                        Controls_Actions.Fenix.EnterMcduKey(arvQnh);
                                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                                        await Task.Delay(250);
                                    }
                                }

                                {
                                    var arvTemps = (FlightPlan.Data.Perf_ArvTemps ?? string.Empty).Trim();
                                    if (!string.IsNullOrWhiteSpace(arvTemps))
                                    {
                                        Controls_Actions.Fenix.EnterMcduKey(arvTemps);
                                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2L");
                                        await Task.Delay(250);
                                    }
                                }

                                {
                                    var arvWhdg = (FlightPlan.Data.Perf_ArvWindHdg ?? string.Empty).Trim();
                                    var arvWspd = (FlightPlan.Data.Perf_ArvWindSpd ?? string.Empty).Trim();
                                    // Wind is entered only when both heading and speed are
                                    // present. It is keyed as heading, slash key, speed, then
                                    // LSK3L.
                                    if (!string.IsNullOrWhiteSpace(arvWhdg) && !string.IsNullOrWhiteSpace(arvWspd))
                                    {
                                        Controls_Actions.Fenix.EnterMcduKey(arvWhdg);
                                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_SLASH");
                                        Controls_Actions.Fenix.EnterMcduKey(arvWspd);
                                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3L");
                                        await Task.Delay(250);
                                    }
                                }

                                var apprType = (FlightPlan.Data.Perf_ApprType ?? string.Empty).Trim();
                                var mins = (FlightPlan.Data.Perf_ArvMins ?? string.Empty).Trim();

                                // Minimums go to LSK3R for ILS, but only when the stored arrival
                                // ILS frequency is also non-blank. RNAV minimums go to LSK2R. Any
                                // other approach type enters no minimums.
                                switch (apprType)
                                {
                                    case "ILS":
                                        if (!string.IsNullOrWhiteSpace((FlightPlan.StoredRunwayData.ArvIlsFreq ?? string.Empty).Trim())
                                            && !string.IsNullOrWhiteSpace(mins))
                                        {
                                            Controls_Actions.Fenix.EnterMcduKey(mins);
                                            await Task.Delay(1000);
                                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3R");
                                        }

                                        break;

                                    case "RNAV":
                                        if (!string.IsNullOrWhiteSpace(mins))
                                        {
                                            Controls_Actions.Fenix.EnterMcduKey(mins);
                                            await Task.Delay(1000);
                                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                                        }

                                        break;
                                }

                                // Arrival flaps of 3 press LSK4R. Any other value, including
                                // blank, presses LSK5R. Two CLEAR presses end the sequence.
                                if ((FlightPlan.Data.Perf_ArvFlaps ?? string.Empty).Trim() == "3")
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4R");
                                else
                                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK5R");
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_CLEAR");
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_CLEAR");
                            }
                            else
                            {
                                // When CurrentInstance is null the message is dropped. The step
                                // still ends without keying anything.
                                var activePage = Page_CheckLstFlows.CurrentInstance;
                                if (activePage != null)
                                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(activePage.rtbAlerts,
                                        "\nFSFO DOES NOT HAVE FUEL AND ZFW TO PRGM MCDU", Brushes.Fuchsia);
                            }
                        }
                        break;

                    case "APPR":

                        // APPR repeats the arrival entries of INIT_B but without its blank checks,
                        // keying every field whatever its content. The only await comes before the
                        // minimums key.
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_MENU");
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_PERF");
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK6R");
                        Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvQnh);
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                        Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvTemps);
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2L");
                        Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvWindHdg);
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_SLASH");
                        Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvWindSpd);
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3L");
                        switch (FlightPlan.Data.Perf_ApprType)
                        {

                            // ILS minimums are entered only when ArvIlsFreq is longer than one
                            // character. RNAV minimums have no such condition.
                            case "ILS" when FlightPlan.StoredRunwayData.ArvIlsFreq.Length > 1:
                                Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvMins);
                                await Task.Delay(1000);
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK3R");
                                break;

                            case "RNAV":
                                Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_ArvMins);
                                await Task.Delay(1000);
                                Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                                break;
                        }

                        // Arrival flaps compare without trimming here, so only exactly 3 selects
                        // LSK4R.
                        if (FlightPlan.Data.Perf_ArvFlaps == "3")
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4R");
                        else Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK5R");
                        break;

                    case "PAYLOAD":
                        // PAYLOAD walks MENU, LSK1R, LSK1L. It enters block fuel to LSK1L and ZFW
                        // to LSK4L only when each parses positive, with two-second awaits between,
                        // and ends on the flight plan page.
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_MENU");
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1R");
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                        if (FlightPlan.Data.FltPln_Fuel.CheckStringForInt() > 0)
                        {
                            Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.FltPln_Fuel);
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                        }

                        await Task.Delay(2000);

                        if (FlightPlan.Data.Perf_DepZfw.CheckStringForInt() > 0)
                        {
                            Controls_Actions.Fenix.EnterMcduKey(FlightPlan.Data.Perf_DepZfw);
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK4L");
                        }

                        await Task.Delay(2000);
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_FPLN");

                        break;
                }
            }

            #endregion

            #region MCDU Nav Menu

            if (system is "M_C_D_U_PAGE")
            {
                // Page changes verify by marking done without checking the MCDU.
                if (flowChk == 2)
                    CheckListAndFlows._isCheckListItemSet = true;
                else
                {
                    // Perform always starts from MENU. Every page except DOORS then presses LSK1L
                    // before its page key, and DOORS instead presses LSK2R twice. An unknown value
                    // stops after MENU and LSK1L.
                    Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_MENU");
                    if (value != "DOORS")
                        Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK1L");
                    switch (value)
                    {
                        case "LEGS":
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_FPLN");
                            break;
                        case "PERF":
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_PERF");
                            break;
                        case "PROG":
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_PROG");
                            break;
                        case "DOORS":
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                            Controls_Actions.Fenix.McduBtnPress("S_CDU2_KEY_LSK2R");
                            break;
                    }
                }
            }

            #endregion

            #region CVR Test,Battery Test, FWD and AFT CARGO, LAV and LOWER DECK SMOKE DETECTOR, Lights Test, Cold Weather Takeoff Config and Final Check

            if (system is "C_V_R_TEST")
            {
                // The test items mark done first and act only when the value is TEST. They do not
                // check flowChk, so a verify call carrying TEST also runs the test.
                CheckListAndFlows._isCheckListItemSet = true;
                if (value != "TEST")
                    return;
                // The CVR test switch is written 1, held for a 5 count through WaitForAction, then
                // written back to 0.
                FsuipcMgt.SetLvar("S_OH_RCRD_TEST", 1, 0);
                WaitForAction(5, "secs until CVR test is completed");
                FsuipcMgt.SetLvar("S_OH_RCRD_TEST", 0);
            }

            if (system is "BATTERY_TEST")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                if (value != "TEST")
                    return;
                // The battery test shows the ELEC page and switches each battery off in turn for a
                // 5 count before turning it back on, so the two are never off together.
                SetEcamPg("ELEC");
                FsuipcMgt.SetLvar("S_OH_ELEC_BAT1", 0);
                WaitForAction(5, "secs to check voltage on batt 1");
                FsuipcMgt.SetLvar("S_OH_ELEC_BAT1", 1, 2);
                FsuipcMgt.SetLvar("S_OH_ELEC_BAT2", 0);
                WaitForAction(5, "secs to check voltage on batt 2");
                FsuipcMgt.SetLvar("S_OH_ELEC_BAT2", 1);
            }

            if (system is "FIRE_TEST")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                if (value != "TEST")
                    return;
                // The APU fire test runs only while the APU reading is below 30. The engine 1 and
                // engine 2 tests always run, one after the other.
                if (FSUIPCConnection.ReadLVar("A320_Sound:APU_N1") < 30)
                {
                    FsuipcMgt.SetLvar("S_OH_FIRE_APU_TEST", 1, 0);
                    WaitForAction(5, "secs until APU Fire Test to Complete");
                    FsuipcMgt.SetLvar("S_OH_FIRE_APU_TEST", 0);
                }
                FsuipcMgt.SetLvar("S_OH_FIRE_ENG1_TEST", 1, 0);
                WaitForAction(5, "secs until ENG1 Fire Test to Complete");
                FsuipcMgt.SetLvar("S_OH_FIRE_ENG1_TEST", 0);
                FsuipcMgt.SetLvar("S_OH_FIRE_ENG2_TEST", 1, 0);
                WaitForAction(5, "secs until ENG2 Fire Test to Complete");
                FsuipcMgt.SetLvar("S_OH_FIRE_ENG2_TEST", 0);
            }

            if (system is "CARGO_SMOKE_TEST")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                if (value != "TEST")
                    return;
                // The cargo smoke test writes 1 and then 0 straight away, and only then waits 25.
                FsuipcMgt.SetLvar("S_OH_CARGO_SMOKE_TEST", 1, 2);
                FsuipcMgt.SetLvar("S_OH_CARGO_SMOKE_TEST", 0, 0);
                WaitForAction(25, "secs until Cargo Smoke test to Complete");
            }

            if (system is "LIGHTS_TEST")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                if (value != "TEST")
                    return;
                // The annunciator test writes 2, waits 5, then returns the switch to 0.
                FsuipcMgt.SetLvar("S_OH_IN_LT_ANN_LT", 2, 0);
                WaitForAction(5, "secs for Internal Lights Test to Complete");
                FsuipcMgt.SetLvar("S_OH_IN_LT_ANN_LT", 0);
            }

            if (system is "TAKEOFF_CONFIG_TEST")
            {
                CheckListAndFlows._isCheckListItemSet = true;
                if (value != "TEST")
                    return;
                // The takeoff config test advances S_ECAM_TO by two in a single write, so 6
                // becomes 8. Unlike the other button presses, there is no intermediate plus-one
                // write.
                var ecamTo = FSUIPCConnection.ReadLVar("S_ECAM_TO") + 2;
                FsuipcMgt.SetLvar("S_ECAM_TO", ecamTo, 0);
            }

            #endregion

            #region CHOCKS

            if (system is "CHOCKS")
            {
                switch (value)
                {
                    case "REMOVED":
                        // REMOVED verifies when B_CONFIG_CHOCKS reads 0. It performs only while
                        // the chocks read positive, asking the pilot by sound and then through
                        // WaitForAction with id 7.
                        if (flowChk == 2 && FSUIPCConnection.ReadLVar("B_CONFIG_CHOCKS") == 0)
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("B_CONFIG_CHOCKS") > 0)
                        {
                            await SoundPlayer.PlaySoundHelper("FO\\Remove_Chocks.wav", 0,
                                "can you ask the ground crew to remove the chocks");
                            WaitForAction(180,
                                "Remove GPU and Chocks via EFB > FENIX > GROUND SERVICES screen", 7);
                        }

                        break;

                    case "SET":
                        // SET is the reverse: it verifies on a positive reading and prompts with
                        // id 8 only when the chocks read 0.
                        if (flowChk == 2 && (FSUIPCConnection.ReadLVar("B_CONFIG_CHOCKS") > 0))
                            CheckListAndFlows._isCheckListItemSet = true;
                        else if (flowChk == 1 && FSUIPCConnection.ReadLVar("B_CONFIG_CHOCKS") == 0)
                        {
                            await SoundPlayer.PlaySoundHelper("FO\\Set_Chocks.wav", 0,
                                "can you ask the ground crew to set the chocks");
                            WaitForAction(180,
                                "Set Chocks via EFB > FENIX > GROUND SERVICES screen", 8);
                        }

                        break;
                }
            }

            #endregion

            #region WAIT FOR CAPTAIN

            if (system is "WAIT_FOR_CAPTAIN")
            {
                // Waiting for the captain marks done first. It then calls WaitForAction with a 600
                // count and an id from 100 to 103 chosen by value; an unknown value only marks
                // done.
                CheckListAndFlows._isCheckListItemSet = true;
                if (value == "ENG_MODE_NORM")
                    WaitForAction(600, "Waiting for captain to set IGN to OFF", 100);
                if (value == "ENG_MODE_IGN")
                    WaitForAction(600, "Waiting for captain to set IGN to IGN", 101);
                if (value == "ADIRS_OFF")
                    WaitForAction(600, "Waiting for captain to set ADIRS to OFF", 102);
                if (value == "ADIRS_NAV")
                    WaitForAction(600, "Waiting for captain to set ADIRS to NAV", 103);
            }

            #endregion
        }
    }
}
