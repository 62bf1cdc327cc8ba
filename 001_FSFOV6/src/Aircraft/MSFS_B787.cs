/*
 * Runs one aircraft's switch actions for flows and checklists through FSUIPC.
 * FlowAndChecklistActions takes a system name, a target value and a mode. In mode 1 it sends
 * simulator controls and local-variable writes; in mode 2 it compares current readings and, on a
 * match, sets CheckListAndFlows._isCheckListItemSet. Readings come from values exposed on
 * MainWindow, from FSUIPCConnection.ReadLVar and from FsuipcMgt.CalculatedData; writes go through
 * FSUIPCConnection.SendControlToFS and FsuipcMgt.SetLvar. WaitForAction is a blocking countdown
 * that reports to the alerts box and can end early, and WriteProfile builds a default profile
 * string and edits it from the pilot's yes/no answers.
 */
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSUIPC;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;

namespace FSFO_V6.Aircraft
{
	/// <summary>
	/// Every member is static and the class keeps no fields of its own. The only shared state it
	/// reads or changes lives on CheckListAndFlows, FlightData, FlightPlan, MainWindow and
	/// FsuipcMgt, so calls from different callers act on the same flags.
	/// </summary>
	class MSFS_B787
	{
		/// <summary>
		/// Control numbers passed to FSUIPCConnection.SendControlToFS. The second argument changes
		/// from call to call: an index 1 to 6 for the fuel pump calls, 1 to 4 for the generator
		/// calls, 1 or 2 for the per-engine fuel valve and external power calls, and 0 or 1 for the
		/// light calls.
		/// </summary>
		private const int ControlWindowHeat = 67223;
		private const int ControlGeneratorOff = 67174;
		private const int ControlGeneratorOn = 67175;
		private const int ControlExternalPower = 67090;
		private const int ControlFuelPumpOff = 67193;
		private const int ControlFuelPumpOn = 67194;
		private const int ControlApuOff = 66705;
		private const int ControlApuStarter = 66704;
		private const int ControlEngine1Starter = 68045;
		private const int ControlEngine2Starter = 65938;
		private const int ControlFuelValveClose = 67197;
		private const int ControlFuelValveOpen = 67198;
		private const int ControlFuelShutoff = 66531;
		private const int ControlCockpitLights = 66977;
		private const int ControlNavLights = 67186;
		private const int ControlBeaconLights = 67185;
		private const int ControlLandingLights = 66061;
		private const int ControlTaxiLights = 67184;
		private const int ControlStrobeLights = 66054;
		private const int ControlInstrumentLights = 66058;
		private const int ControlWingLights = 67307;
		private const int ControlLogoLights = 67233;
		private const int ControlFlightDirector = 66288;
		private const int ControlAutoThrottleOff = 67279;
		private const int ControlAutoThrottleArm = 65860;
		private const int ControlHeadingHoldOn = 65807;
		private const int ControlHeadingHoldOff = 65815;
		private const int ControlSpeedHold = 66095;
		private const int ControlAltitudeHoldOn = 65808;
		private const int ControlAltitudeHoldOff = 65816;
		private const int ControlAutopilotOn = 65792;
		private const int ControlAutopilotOff = 65791;
		private const int ControlGearUp = 66079;
		private const int ControlGearDown = 66080;
		private const int ControlAutoBrakeSet = 66723;
		private const int ControlFlapsUp = 65595;
		private const int ControlFlapsDown = 65603;
		private const int ControlFlapsPosition1 = 65597;
		private const int ControlFlapsPosition5 = 65599;
		private const int ControlFlapsPosition10 = 65601;
		private const int ControlSpoilersArm = 66068;
		private const int ControlSpoilersOff = 66065;
		private const int ControlParkingBrake = 67271;
		private const int ControlThrottleIdle = 65967;
		private const int ControlThrottleFull = 65963;
		private const int ControlThrottleMax = 65968;
		private const int ControlToga = 65861;

		/// <summary>
		/// Blocks the calling thread for up to waitTime seconds while it prints a countdown to the
		/// alerts box. The loop stops early on the bypass key, on
		/// FlightData.CurrentInfo.isWaitTimeKilled, or when the reading picked by system shows the
		/// awaited state. System 1 waits on APU percent, 2 on external power being available, and 3
		/// on external power or APU being active. Any other code, such as the 0 that callers pass,
		/// gives a plain timed wait. The Completed line is printed however the wait ended.
		/// </summary>
		static void WaitForAction(int waitTime, string msg, int system)
		{
			// The message is printed once without a number before the first countdown line, so the
			// box shows what is being waited for even when the loop ends on its first pass.
			Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg, Brushes.Orange);

			// Each pass takes about one second. Setting waitTime to 0 inside the body ends the
			// loop at the next test, because i is already 0 or more.
			for (int i = 0; i < waitTime; i++)
			{
				// The remaining count is waitTime minus i. With waitTime 90 the first line reads
				// "90 secs for APU to Spool; ..." and the last full-length run prints 1.
				Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + (waitTime - i).ToString() + " " + msg + "; hold ctrl+alt or press the bybass key", Brushes.Orange);

				// The bypass flag is cleared so that the next wait is not cut short by the same
				// key press. isWaitTimeKilled is only read here, so while it stays true every
				// later wait ends after its first pass.
				if (FlightData.Flags.isByPassBtnPressed || FlightData.CurrentInfo.isWaitTimeKilled)
				{
					waitTime = 0;
					FlightData.Flags.isByPassBtnPressed = false;
				}

				// Readiness is tested after the bypass check, on every pass. An early end still
				// sleeps once more before the loop exits, so a wait that finds the system ready on
				// its first pass lasts about one second.
				switch (system)
				{
					case 1:
						// A reading of 98 or below keeps the countdown going. For example, 97.5
						// waits on while 98.2 ends the wait.
						if (MainWindow.apuPct.Value > 98f) 
						{ 
							waitTime = 0; 
						}
						break;

					case 2:
						if (MainWindow.extPwrAvail.Value > 0) 
						{ 
							waitTime = 0; 
						}
						break;

					case 3:
						// Either source is enough, so a wait that asks for ground power also ends
						// once the APU reports active.
						if (MainWindow.extPwrOn.Value > 0 || MainWindow.apuActiveFlag.Value > 0) 
						{ 
							waitTime = 0; 
						}
						break;
				}

				// Thread.Sleep holds the thread that calls this method, and
				// FlowAndChecklistActions calls it without await. That whole async method
				// therefore does not yield during these waits.
				Thread.Sleep(1000);
			}
			// Printed in green after a timeout as well as after an early end, so it does not prove
			// that the awaited system came up.
			Page_CheckLstFlows.SetFormattedLineInRichTextBox(Page_CheckLstFlows.CurrentInstance.rtbAlerts, "\n" + msg + " Completed", Brushes.PaleGreen);
		}

		/// <summary>
		/// Dispatches on an upper-case system name and a value, such as "A_P_U" and "ON". flowChk 1
		/// performs the action and flowChk 2 only verifies it. Any other flowChk value does
		/// nothing, except in the branches that act whatever the mode: the temperature selectors,
		/// WARNINGS, WEATHER_RADAR, the lights' SET values, READBACK and COLD_WX. The checklist
		/// flag is only ever set to true here and never cleared. When a checked condition fails, or
		/// a name or value is not handled, the flag keeps whatever value it had before.
		/// </summary>
		public static async Task FlowAndChecklistActions(string system, string value, int flowChk = 1)
		{
			// String cases are matched exactly and with case, so "a_p_u" or "Nav_Lights" fall
			// through every case and nothing happens.
			switch (system)
			{
				case "A_P_U":

					switch (value)
					{
						case "OFF":
							// Verification needs the flag to read exactly 0, while the flow acts
							// only when it reads exactly 1. Any other flag value neither verifies
							// nor sends anything.
							if (flowChk == 2 && MainWindow.apuActiveFlag.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.apuActiveFlag.Value == 1)
							{
								// The shutdown control is followed by a write that puts the
								// starter knob variable back to 0, so the cockpit knob agrees with
								// the APU state.
								FSUIPCConnection.SendControlToFS(ControlApuOff, 1);
								FsuipcMgt.SetLvar("XMLVAR_APU_StarterKnob_Pos", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && MainWindow.apuActiveFlag.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// With either engine already burning, there is no spool wait. The
								// APU is started only if it is not yet active, and then the method
								// pauses 3 s before returning.
								if (MainWindow.eng1CombustionFlag.Value > 0 || MainWindow.eng2CombustionFlag.Value > 0)
								{
									if (MainWindow.apuActiveFlag.Value == 0)
									{
										FSUIPCConnection.SendControlToFS(ControlApuStarter, 1);
										await Task.Delay(3000);
									}
								}

								else
								{
									// From a cold start the flow sends the starter control and
									// then blocks for up to 90 s. The wait ends once apuPct rises
									// above 98.
									FSUIPCConnection.SendControlToFS(ControlApuStarter, 1);
									MSFS_B787.WaitForAction(90, "secs for APU to Spool", 1);

									// This check uses 97 while the wait ended on 98, so a wait
									// that ended early always passes it. After a 90 s timeout the
									// generators are still switched on if the reading lies between
									// 97 and 98. For example, 97.4 turns on both APU generators,
									// while 60 goes to the fallback branch.
									if (MainWindow.apuPct.Value > 97)
									{
										FsuipcMgt.SetLvar("ELECTRICAL_APU_Generator_1", 1, 1);
										FsuipcMgt.SetLvar("ELECTRICAL_APU_Generator_2", 1, 0);
									}

									else
									{
										// The fallback applies only if the APU is not active at
										// all. The prompt is played, and then the flow blocks for
										// up to 240 s until external power or the APU is reported
										// on. The result is not checked again after that wait.
										if (MainWindow.apuActiveFlag.Value == 0)
										{
											await SoundPlayer.PlaySoundHelper("FO\\Check_A_P_U.wav", 0, "Check A P U");
											MSFS_B787.WaitForAction(240, "Start APU before proceeding", 3);
										}
									}
								}
							}
							break;

						default: 
							break;
					}
					break;

				case "A_P_U_GENERATOR":

					switch (value)
					{
						case "OFF":
							// Both APU generator variables must read 0 for OFF, and both must read
							// above 0 for ON. One generator on its own never satisfies either
							// check.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_1") == 0 && FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_2") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// Generator 1 is written before generator 2, in the same order the
								// APU spool branch above uses.
								FsuipcMgt.SetLvar("ELECTRICAL_APU_Generator_1", 0, 1);
								FsuipcMgt.SetLvar("ELECTRICAL_APU_Generator_2", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_1") > 0 && FSUIPCConnection.ReadLVar("ELECTRICAL_APU_Generator_2") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("ELECTRICAL_APU_Generator_1", 1, 1);
								FsuipcMgt.SetLvar("ELECTRICAL_APU_Generator_2", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "ENGINES":

					// The running state is read once, before the value switch, so both the check
					// and the action in this branch use the same snapshot.
					bool engRunning = AcftSystemStatus.Engines.Running();

					switch (value)
					{
						case "START":
							// The non-short-circuit & on two bools gives the same result as &&.
							if (flowChk == 2 & engRunning)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && !engRunning)
							{
								// The engine start call runs first, followed by a 5 s plain
								// countdown. Both happen before any starter or fuel valve control
								// is sent.
								Ground_Actions.CallEngStart("0"); 
								MSFS_B787.WaitForAction(5, "Monitor Engine Start", 0);

								// The outside temperature chooses the start order. At 20 °C or
								// more (for example 25 °C), engine 2 starts first and the flow
								// waits up to 50 s before engine 1. Below 20 °C (for example 12
								// °C), both starters engage and then both valves open with no long
								// wait between them.
								if (FsuipcMgt.CalculatedData.outSideTempC >= 20)
								{
									FSUIPCConnection.SendControlToFS(ControlEngine2Starter, 1);
									await Task.Delay(2000);
									// Each fuel valve opens 2 s after its starter, and the valve
									// control's parameter of 1 or 2 picks the engine it acts on.
									FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 2);

									// System 0 makes this a fixed 50 s wait that only the bypass
									// key or the kill flag can shorten. Engine 2's state is not
									// read during it.
									MSFS_B787.WaitForAction(50, "For Engine 2 to Start", 0);
									FSUIPCConnection.SendControlToFS(ControlEngine1Starter, 1);

									await Task.Delay(2000);
									FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 1);
								} 

								else
								{
									// The cooler sequence runs starter 1, starter 2, valve 1,
									// valve 2 with 2 s between steps, about 6 s in all after the 5
									// s countdown.
									FSUIPCConnection.SendControlToFS(ControlEngine1Starter, 1);
									await Task.Delay(2000);
									FSUIPCConnection.SendControlToFS(ControlEngine2Starter, 1);
									await Task.Delay(2000);
									FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 1);
									await Task.Delay(2000);
									FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 2);
								}
							}
							break;

						case "OFF":
						case "STOP":
							if (flowChk == 2 && !engRunning)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 & engRunning)
							{
								// A single shutoff control with parameter 1 is sent, followed by a
								// 1 s pause. The method does not confirm afterwards that the
								// engines have stopped.
								FSUIPCConnection.SendControlToFS(ControlFuelShutoff, 1);
								await Task.Delay(1000);
							}
							break;

						default:
							break;
					}
					break;

				case "HYDRAULIC_PANEL":

					switch (value)
					{
						case "OFF":
							// The four hydraulic variables share one scale: 0 for OFF, 1 for AUTO
							// and 2 for ON, as the three checks show. All four must hold the same
							// value before the item is verified.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_C1") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_C2") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_DEMAND_LEFT") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_DEMAND_RIGHT") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// C1 and the two demand pumps are written before C2 in every
								// hydraulic setting, so all three switch levels keep the same
								// order.
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_C1", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_LEFT", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_RIGHT", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_C2", 0, 0);
							}
							break;

						case "AUTO":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_C1") == 1 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_C2") == 1 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_DEMAND_LEFT") == 1 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_DEMAND_RIGHT") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_C1", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_LEFT", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_RIGHT", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_C2", 1, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_C1") == 2 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_C2") == 2 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_DEMAND_LEFT") == 2 && FSUIPCConnection.ReadLVar("XMLVAR_HYDRAULICS_DEMAND_RIGHT") == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_C1", 2, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_LEFT", 2, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_DEMAND_RIGHT", 2, 1);
								FsuipcMgt.SetLvar("XMLVAR_HYDRAULICS_C2", 2, 0);
							}
							break;
									
						default:
							break;
					}
					break;

				case "EMERGENCY_EXIT":

					switch (value)
					{
						case "OFF":
							// The emergency light variable is read as 0 for OFF, 1 for ARMED and 2
							// for ON.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_EMER_LIGHTS_ARMED") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_EMER_LIGHTS_ARMED", 0, 1);
							}
							break;

						case "ARMED":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_EMER_LIGHTS_ARMED") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_EMER_LIGHTS_ARMED", 1, 1);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_EMER_LIGHTS_ARMED") == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_EMER_LIGHTS_ARMED", 2, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "CARGO_TEMPERATURE":

					// The flag is set before the value switch and without any test of flowChk or
					// the current reading. The checklist item therefore always passes, and the
					// selector is written in both modes.
					CheckListAndFlows._isCheckListItemSet = true;

					switch (value)
					{
						// The four named levels map to 25, 50, 75 and 100 in the heat variable.
						// The cabin and flight deck branches below use the same mapping.
						case "LOW":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cargo", 25, 1);
							break;

						case "MED":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cargo", 50, 1);
							break;

						case "HIGH":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cargo", 75, 1);
							break;

						case "MAX":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cargo", 100, 1);
							break;

						// An unknown level still marks the item set but writes nothing.
						default:
							break;

					}

					break;

				case "CABIN_TEMPERATURE":

					// The cabin selector works like the cargo one: the item is marked set without
					// a check, and the chosen level is written in both modes.
					CheckListAndFlows._isCheckListItemSet = true;

					switch (value)
					{
						case "LOW":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cabin", 25, 1);
							break;

						case "MED":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cabin", 50, 1);
							break;

						case "HIGH":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cabin", 75, 1);
							break;

						case "MAX":
							FsuipcMgt.SetLvar("XMLVAR_Heat_Cabin", 100, 1);
							break;

						default:
							break;
					}

					break;

				case "FLIGHT_DECK_TEMP":

					// The flight deck selector works like the cargo one, with the write going to
					// XMLVAR_Heat_FltDeck.
					CheckListAndFlows._isCheckListItemSet = true;

					switch (value)
					{
						case "LOW":
							FsuipcMgt.SetLvar("XMLVAR_Heat_FltDeck", 25, 1);
							break;

						case "MED":
							FsuipcMgt.SetLvar("XMLVAR_Heat_FltDeck", 50, 1);
							break;

						case "HIGH":
							FsuipcMgt.SetLvar("XMLVAR_Heat_FltDeck", 75, 1);
							break;

						case "MAX":
							FsuipcMgt.SetLvar("XMLVAR_Heat_FltDeck", 100, 1);
							break;

						default:
							break;
					}

					break;

				case "RECIRCULATION_FANS":

					switch (value)
					{
						case "OFF":
							// Both the upper recirculation and the lower fan variables must agree.
							// A value above 0 counts as ON, so any non-zero setting passes that
							// check.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_RecircUpper") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_FansLower") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_RecircUpper", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_FansLower", 0, 0);
							}
							break;

						case "ON":
							if ( flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_RecircUpper") > 0 && FSUIPCConnection.ReadLVar("XMLVAR_FansLower") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_RecircUpper", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_FansLower", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "TRIM_AIR":

					switch (value)
					{
						case "OFF":
							// The left and right trim air variables are checked together. The
							// right-hand write comes second, after the left.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_TrimAir_L") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_TrimAir_R") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_TrimAir_L", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_TrimAir_R", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_TrimAir_L") > 0 && FSUIPCConnection.ReadLVar("XMLVAR_TrimAir_R") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_TrimAir_L", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_TrimAir_R", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "PACKS":

					switch (value)
					{
						case "AUTO":
							// AUTO is stored as 0 and ON as anything above 0 in both pack switch
							// variables.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Packs_L_Switch") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_Packs_R_Switch") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Packs_L_Switch", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_Packs_R_Switch", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Packs_L_Switch") > 0 && FSUIPCConnection.ReadLVar("XMLVAR_Packs_R_Switch") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Packs_L_Switch", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_Packs_R_Switch", 1, 0);
							}
							break;

						case "SET":
							// SET is never checked against the switches and always passes in
							// checklist mode.
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The departure pack value picks the switch setting. A string that
								// starts with upper-case "NO", such as "NO ENG BLEED", sets both
								// switches to 0; any other string sets them to 1. StartsWith is
								// case-sensitive, so "No" does not match, and Perf_DepPacks must
								// not be null here.
								if (FlightPlan.Data.Perf_DepPacks.StartsWith("NO"))
								{
									FsuipcMgt.SetLvar("XMLVAR_Packs_L_Switch", 0, 1);
									FsuipcMgt.SetLvar("XMLVAR_Packs_R_Switch", 0, 0);
								}

								else
								{
									FsuipcMgt.SetLvar("XMLVAR_Packs_L_Switch", 1, 1);
									FsuipcMgt.SetLvar("XMLVAR_Packs_R_Switch", 1, 0);
								}
							}
							break;
					}
					break;

				case "PRESSURIZATION_SWITCH":

					switch (value)
					{
						case "IN":
							// IN is stored as 0 in the manual altitude variable, and OUT as any
							// value above 0.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_PRESS_MAN_ALT_ON") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("WT_PRESS_MAN_ALT_ON", 0, 0);
							}
							break;

						case "OUT":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_PRESS_MAN_ALT_ON") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("WT_PRESS_MAN_ALT_ON", 1, 0);
							}
							break;

						default:
							break;
					}

					break;

				case "EQUIPMENT_COOLING":

					switch (value)
					{
						case "OFF":
							// The forward and aft cooling variables must agree before the item is
							// verified.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Equip_Fwd") == 0 && FSUIPCConnection.ReadLVar("XMLVAR_Equip_Aft") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Equip_Fwd", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_Equip_Aft", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Equip_Fwd") > 0 && FSUIPCConnection.ReadLVar("XMLVAR_Equip_Aft") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Equip_Fwd", 1,1);
								FsuipcMgt.SetLvar("XMLVAR_Equip_Aft", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "I_F_E":

					switch (value)
					{
						case "OFF":
							// A value of 0 counts as OFF and anything above 0 counts as ON. The
							// cabin utility and cockpit door branches below follow the same scheme
							// with one variable each.
							if (flowChk == 2 && (FSUIPCConnection.ReadLVar("XMLVAR_Utility_Ife") == 0))
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Utility_Ife", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && (FSUIPCConnection.ReadLVar("XMLVAR_Utility_Ife") > 0))
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Utility_Ife", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "CABIN_UTILITY":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && (FSUIPCConnection.ReadLVar("XMLVAR_Utility_Cabin") == 0))
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Utility_Cabin", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && (FSUIPCConnection.ReadLVar("XMLVAR_Utility_Cabin") > 0))
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Utility_Cabin", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "COCKPIT_DOOR":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && (FSUIPCConnection.ReadLVar("XMLVAR_FdDoor_Power") == 0))
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_FdDoor_Power", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && (FSUIPCConnection.ReadLVar("XMLVAR_FdDoor_Power") > 0))
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_FdDoor_Power", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "PRI_FLIGHT_COMPUTERS":

					switch (value)
					{
						case "DISC":
							// DISC is stored as 0.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_78_FLIGHT_COMPUTER_AUTO") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("WT_78_FLIGHT_COMPUTER_AUTO", 0, 0);
							}
							break;

						case "AUTO":
							// AUTO always passes in checklist mode. The flow writes 1 only while
							// the parking brake reads exactly 0; with the brake set, nothing
							// changes.
							if ( flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftParkingBrake.Value == 0)
							{
								FsuipcMgt.SetLvar("WT_78_FLIGHT_COMPUTER_AUTO", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "BATTERIES":

					switch (value)
					{
						case "OFF":
							// The check reads the battery switch variable, but the flow's guard
							// reads MainWindow.masterBattery. The write happens only when that
							// reading differs from the target.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Battery_Switch_State") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.masterBattery.Value > 0)
							{
								FsuipcMgt.SetLvar("XMLVAR_Battery_Switch_State", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Battery_Switch_State") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.masterBattery.Value == 0)
							{
								FsuipcMgt.SetLvar("XMLVAR_Battery_Switch_State", 1, 0);
							}
							break;
					}
					break;

				case "SEATBELT_SIGNS":

					switch (value)
					{
						case "OFF":
							// The seat belt mode is stored as 0 for OFF, 1 for AUTO and 2 for ON.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("WT_SEAT_BELTS_MODE", 0, 0);
							}
							break;

						case "AUTO":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("WT_SEAT_BELTS_MODE", 1, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("WT_SEAT_BELTS_MODE") == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("WT_SEAT_BELTS_MODE", 2, 0);
							}
							break;

						default:
							break;
					}
					break;

				// Both profile names share the same handling.
				case "EXTERNAL_POWER":
				case "GROUND_POWER_UNIT":

					switch (value)
					{
						case "OFF":
							// Only side 1 is read for the OFF check, so side 2 may still be
							// commanded while the item passes.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("EXT_PWR_COMMANDED:1") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// Each side is disconnected only if it still reads commanded. The
								// control parameter, 1 or 2, picks the side.
								if (FSUIPCConnection.ReadLVar("EXT_PWR_COMMANDED:1") > 0)
								{
									FSUIPCConnection.SendControlToFS(ControlExternalPower, 1);
								}
								if (FSUIPCConnection.ReadLVar("EXT_PWR_COMMANDED:2") > 0)
								{
									FSUIPCConnection.SendControlToFS(ControlExternalPower, 2);
								}
							}
							break;

						case "ON":
							// Verification reads the external-power-on value, not the commanded
							// variables that the OFF branch uses.
							if (flowChk == 2)
							{
								if (MainWindow.extPwrOn.Value > 0)
								{
									CheckListAndFlows._isCheckListItemSet = true;
								}
							}

							else if (flowChk == 1)
							{
								// When no ground power is available, the prompt is played and the
								// flow blocks for up to 180 s. The wait ends as soon as
								// availability reads above 0.
								if (MainWindow.extPwrAvail.Value == 0)
								{
									await SoundPlayer.PlaySoundHelper("FO\\Connect_G_P_U.wav", 0, "can you ask the ground crew to connect the G P U");

									MSFS_B787.WaitForAction(180, "PLEASE CONNECT GPU VIA ATC SCREEN", 2);
								}

								// Availability is read again after the wait. Both sides are
								// connected 1 s apart only if power became available; otherwise
								// nothing is sent.
								if (MainWindow.extPwrAvail.Value > 0)
								{
									FSUIPCConnection.SendControlToFS(ControlExternalPower, 1);
									await Task.Delay(1000);
									FSUIPCConnection.SendControlToFS(ControlExternalPower, 2);
								}

								// If power still does not read on, a second prompt is played and
								// the flow waits up to 360 s for ground power or the APU. Nothing
								// is sent after this wait.
								if (MainWindow.extPwrOn.Value == 0)
								{
									await SoundPlayer.PlaySoundHelper("FO\\G_P_U_Connection_Failed.wav", 0, "the G P U won't connect; can you start the A P U?");
									MSFS_B787.WaitForAction(360, "PLEASE START APU OR GPU", 3);
								}
							}
							break;

						default:
							break;
					}
					break;

				case "FUEL_PUMPS":

					switch (value)
					{
						case "OFF":
							// Both fuel pump values always pass in checklist mode, without reading
							// any pump.
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// All six pumps are switched off with 250 ms between them, about
								// 1.25 s in all.
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 1);
								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 2);
								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 3);
								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 4);
								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 5);
								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 6);
							}
							break;

						case "ON":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// Payload data is refreshed before the tank is read, so the
								// decision uses the current centre tank weight.
								PayloadServices payloadServices = FSUIPCConnection.PayloadServices;
								payloadServices.RefreshData();
								double centreTankLbs = payloadServices.FuelTanks[FSFuelTanks.Centre_Main].WeightLbs;

								// More than 7500 lb in the centre tank turns pumps 1 and 2 on;
								// otherwise they are switched off. For example, 12000 lb gives six
								// pumps on, while 5000 lb gives pumps 1 and 2 off and pumps 3 to 6
								// on.
								if (centreTankLbs > 7500)
								{
									FSUIPCConnection.SendControlToFS(ControlFuelPumpOn, 1);
									await Task.Delay(250);
									FSUIPCConnection.SendControlToFS(ControlFuelPumpOn, 2);

									await Task.Delay(250);
								}

								else
								{
									FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 1);
									await Task.Delay(250);
									FSUIPCConnection.SendControlToFS(ControlFuelPumpOff, 2);

									await Task.Delay(250);
								}

								// Pumps 3 to 6 are switched on whatever the centre tank holds.
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOn, 3);
								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOn, 4);

								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOn, 5);

								await Task.Delay(250);
								FSUIPCConnection.SendControlToFS(ControlFuelPumpOn, 6);
								await Task.Delay(250);
							}
							break;
					}
					break;

				case "GENERATORS":

					switch (value)
					{
						case "OFF":
							// All four generator values must read 0 for OFF, even though only some
							// of them may be checked for ON.
							if (flowChk == 2 && MainWindow.generatorEng1.Value == 0 && MainWindow.generatorEng2.Value == 0 && MainWindow.generatorEng3.Value == 0 && MainWindow.generatorEng4.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The four generators are switched with 1 s between them, 3 s of
								// pauses in all. The ON branch uses the same spacing.
								FSUIPCConnection.SendControlToFS(ControlGeneratorOff, 1);
								await Task.Delay(1000);
								FSUIPCConnection.SendControlToFS(ControlGeneratorOff, 2);
								await Task.Delay(1000);
								FSUIPCConnection.SendControlToFS(ControlGeneratorOff, 3);
								await Task.Delay(1000);
								FSUIPCConnection.SendControlToFS(ControlGeneratorOff, 4);
							}
							break;

						case "ON":
							if (flowChk == 2)
							{
								// The engine count decides how many generators must read on. For
								// example, with 2 engines only generators 1 and 2 are checked, and
								// generators 3 and 4 are ignored. A count outside 1 to 4 never
								// sets the flag.
								if (MainWindow.totalAcftEngines.Value == 1 && MainWindow.generatorEng1.Value > 0)
								{
									CheckListAndFlows._isCheckListItemSet = true;
								}
								if (MainWindow.totalAcftEngines.Value == 2 && MainWindow.generatorEng1.Value > 0 && MainWindow.generatorEng2.Value > 0)
								{
									CheckListAndFlows._isCheckListItemSet = true;
								}
								if (MainWindow.totalAcftEngines.Value == 3 && MainWindow.generatorEng1.Value > 0 && MainWindow.generatorEng2.Value > 0 && MainWindow.generatorEng3.Value > 0)
								{
									CheckListAndFlows._isCheckListItemSet = true;
								}
								if (MainWindow.totalAcftEngines.Value == 4 && MainWindow.generatorEng1.Value > 0 && MainWindow.generatorEng2.Value > 0 && MainWindow.generatorEng3.Value > 0 && MainWindow.generatorEng4.Value > 0)
								{
									CheckListAndFlows._isCheckListItemSet = true;
								}
							} 

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlGeneratorOn, 1);
								await Task.Delay(1000);
								FSUIPCConnection.SendControlToFS(ControlGeneratorOn, 2);
								await Task.Delay(1000);
								FSUIPCConnection.SendControlToFS(ControlGeneratorOn, 3);
								await Task.Delay(1000);
								FSUIPCConnection.SendControlToFS(ControlGeneratorOn, 4);
							}
							break;
					}
					break;

				case "WING_ANTI_ICE":

					switch (value)
					{
						case "OFF":
							// The wing knob is stored as 0 for OFF, 1 for AUTO and 2 for ON.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Wing_AntiIce_Knob_State") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Wing_AntiIce_Knob_State") == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 2, 0);
							}
							break;

						case "AUTO":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Wing_AntiIce_Knob_State") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 1, 0);
							}
							break;

						case "SET":
							if (flowChk == 2)
							{
								// SET always passes in checklist mode.
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The knob is set to ON when the outside temperature is 10 °C or
								// less and precipState is not 2; any other case sets AUTO. For
								// example, 5 °C with precipState 0 gives ON, while 15 °C gives
								// AUTO whatever the precipitation.
								if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
								{
									FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 2, 0);
								}
								else
								{
									FsuipcMgt.SetLvar("B787_Wing_AntiIce_Knob_State", 1, 0);
								}
							}
							break;
					}
					break;

				case "ENGINE_ANTI_ICE":
					switch (value)
					{
						case "OFF":
							// Both engine knobs must show the same state before the item is
							// verified, using the same 0/1/2 scale as the wing knob.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Engine_AntiIce_Knob_State:1") == 0 && FSUIPCConnection.ReadLVar("B787_Engine_AntiIce_Knob_State:2") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 0, 1);
								FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Engine_AntiIce_Knob_State:1") == 2 && FSUIPCConnection.ReadLVar("B787_Engine_AntiIce_Knob_State:2") == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 2, 1);
								FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 2, 0);
							}
							break;

						case "AUTO":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Engine_AntiIce_Knob_State:1") == 1 && FSUIPCConnection.ReadLVar("B787_Engine_AntiIce_Knob_State:2") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 1, 1);
								FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 1, 0);
							}
							break;

						case "SET":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The same temperature and precipitation rule as the wing SET
								// branch, applied to both engine knobs.
								if (FsuipcMgt.CalculatedData.outSideTempC <= 10 && MainWindow.precipState.Value != 2)
								{
									FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 2, 1);
									FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 2, 0);
								}
								else
								{
									FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:1", 1, 1);
									FsuipcMgt.SetLvar("B787_Engine_AntiIce_Knob_State:2", 1, 0);
								}
							}
							break;
					}
					break;

				case "WINDOW_HEAT":

					switch (value)
					{
						case "OFF":
							// Window heat always passes in checklist mode, without reading any
							// window heat value.
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The control and four windshield variables are all written, so
								// the heat state is set through both routes.
								FSUIPCConnection.SendControlToFS(ControlWindowHeat, 0);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:1", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:2", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:3", 0, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:4", 0, 1);
							}
							break;
						case "ON":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlWindowHeat, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:1", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:2", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:3", 1, 1);
								FsuipcMgt.SetLvar("XMLVAR_DeiceWindshield:4", 1, 1);
							}
							break;
					}
					break;

				case "TRANSPONDER":

					switch (value)
					{
						case "STBY":
							// The transponder mode variable is read as 0 STBY, 1 XPNDR, 2 TA_ONLY
							// and 3 TA_RA. Values not listed here, such as the OFF used in the
							// default profile, change nothing and leave the flag alone.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Transponder_Mode") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.transponderState.Value != 0)
							{
								// This write and the XPNDR write are skipped when transponderState
								// already matches. TA_ONLY and TA_RA are written without that
								// guard.
								FsuipcMgt.SetLvar("XMLVAR_Transponder_Mode", 0, 0);
							}
							break;

						case "XPNDR":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Transponder_Mode") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.transponderState.Value != 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Transponder_Mode", 1, 0);
							}
							break;

						case "TA_ONLY":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Transponder_Mode") == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Transponder_Mode", 2, 0);
							}
							break;

						case "TA_RA":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Transponder_Mode") == 3)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Transponder_Mode", 3, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "FUEL_CONTROL_SWITCHES":

					switch (value)
					{
						case "OFF":
							// Both fuel control values always pass in checklist mode.
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// Engine 1's valve is sent first and engine 2's 2 s later. The
								// parameter, 1 or 2, picks the engine.
								FSUIPCConnection.SendControlToFS(ControlFuelValveClose, 1);
								await Task.Delay(2000);
								FSUIPCConnection.SendControlToFS(ControlFuelValveClose, 2);
							}
							break;

						case "RUN":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 1);
								await Task.Delay(2000);
								FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 2);
							}
							break;

						default:
							break;
					}
					break;

				case "LNAV":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The LNAV and VNAV branches write 0 or 1 to their armed
								// variables.
								FsuipcMgt.SetLvar("AP_LNAV_ARMED", 0, 0);
							}
							break;
						case "ARMED":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_LNAV_ARMED") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("AP_LNAV_ARMED", 1, 0);
							}
							break;
						default:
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
								FsuipcMgt.SetLvar("AP_VNAV_ARMED", 0, 0);
							}
							break;

						case "ARMED":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("AP_VNAV_ARMED") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("AP_VNAV_ARMED", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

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
								// The on and off controls are sent only when the autopilot master
								// reading differs from the target. Each is followed by a 2 s
								// pause.
								FSUIPCConnection.SendControlToFS(ControlAutopilotOn, 1);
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
								FSUIPCConnection.SendControlToFS(ControlAutopilotOff, 1);
								await Task.Delay(2000);
							}
							break;

						default:
							break;
					}
					break;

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
								// Verification reads MainWindow.verticalSpdHold, but the flow
								// writes the AP_VS_ACTIVE variable, and only when the hold reading
								// differs from the target.
								FsuipcMgt.SetLvar("AP_VS_ACTIVE", 1, 0);
							}
							break;

						case "OFF":
							if (flowChk == 2 && MainWindow.verticalSpdHold.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.verticalSpdHold.Value > 0)
							{
								FsuipcMgt.SetLvar("AP_VS_ACTIVE", 0, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "BARO_SELECTOR":

					switch (value)
					{
						case "IN":
							// IN is stored as 0 and HPA as 1 in the captain-side selector
							// variable.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 0, 1);
							}
							break;

						case "HPA":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("XMLVAR_Baro_Selector_HPA_1") == 1)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("XMLVAR_Baro_Selector_HPA_1", 1, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "AIR_DATA":

					switch (value)
					{
						case "AUTO":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Air_Data_Att_Source_Knob_State:1") == 0)
							{
								// Only knob 1 is read for the check, while the flow writes both
								// knobs.
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Air_Data_Att_Source_Knob_State:1", 0, 1);
								FsuipcMgt.SetLvar("B787_Air_Data_Att_Source_Knob_State:2", 0, 1);
							}
							break;

						case "ALTN":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_Air_Data_Att_Source_Knob_State:1") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_Air_Data_Att_Source_Knob_State:1", 1, 1);
								FsuipcMgt.SetLvar("B787_Air_Data_Att_Source_Knob_State:2", 1, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "WARNINGS":

					// Acts whatever flowChk and value are: the item is marked set, and the master
					// caution and master warning variables are cleared.
					CheckListAndFlows._isCheckListItemSet = true;

					FsuipcMgt.SetLvar("Generic_Master_Caution_Active", 0, 1);
					FsuipcMgt.SetLvar("Generic_Master_Warning_Active", 0, 0);

					break;
				case "GEAR":

					switch (value)
					{
						case "UP":
							// A gear reading of 0 counts as up and anything above 0 as down. Each
							// control is sent only when the reading differs, followed by a 2 s
							// pause.
							if (flowChk == 2 && MainWindow.acftLndgGear.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftLndgGear.Value > 0)
							{
								FSUIPCConnection.SendControlToFS(ControlGearUp, 1);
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
								FSUIPCConnection.SendControlToFS(ControlGearDown, 1);
								await Task.Delay(2000);
							}
							break;

						default:
							break;
					}
					break;

				case "AUTO_BRAKES":

					switch (value)
					{
						case "RTO":
							// The checks treat an autobrake reading of 0 as RTO and 1 as OFF, and
							// each branch sends that same number as the control's parameter.
							if (flowChk == 2 && MainWindow.autoBrakes.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.autoBrakes.Value != 0)
							{
								FSUIPCConnection.SendControlToFS(ControlAutoBrakeSet, 0);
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
								FSUIPCConnection.SendControlToFS(ControlAutoBrakeSet, 1);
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
								// The arrival autobrake text is parsed and 1 is added. The control
								// is sent only when the sum is above 1. For example, "3" sends 4,
								// while a parsed 0 gives 1 and nothing is sent.
								int autoBrkSetting = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvAutoBrakes) + 1;
								if (autoBrkSetting > 1)
								{
									FSUIPCConnection.SendControlToFS(ControlAutoBrakeSet, autoBrkSetting);
								}
							}
							break;

						default:
							break;
					}
					break;

				case "WEATHER_RADAR":

					// The radar item is marked set without reading or changing anything.
					CheckListAndFlows._isCheckListItemSet = true;
					break;

				case "THROTTLES":

					switch (value)
					{
						case "IDLE":
							// All four throttle readings must be exactly 0 for IDLE.
							if (flowChk == 2 && MainWindow.Eng1_Throttle.Value == 0 && MainWindow.Eng2_Throttle.Value == 0 && MainWindow.Eng3_Throttle.Value == 0 && MainWindow.Eng4_Throttle.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The idle control is sent twice in a row and then the flow pauses
								// 2 s.
								FSUIPCConnection.SendControlToFS(ControlThrottleIdle, 0);
								FSUIPCConnection.SendControlToFS(ControlThrottleIdle, 0);
								await Task.Delay(2000);
							}
							break;

						case "FULL":
							// FULL reads only engine 1's throttle, which must be above 16000. Both
							// the full and max controls are then sent.
							if (flowChk == 2 && MainWindow.Eng1_Throttle.Value > 16000)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlThrottleFull, 0);
								FSUIPCConnection.SendControlToFS(ControlThrottleMax, 0);
							}
							break;
					}
					break;

				case "TOGA":

					// In checklist mode the item passes without any reading. In flow mode the TOGA
					// control is sent.
					if (flowChk == 2)
					{
						CheckListAndFlows._isCheckListItemSet = true;
						break;
					}

					else
					{
						if (flowChk == 1)
						{
							FSUIPCConnection.SendControlToFS(ControlToga, 1);
						}
					}
					break;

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
								// The same control and parameter are sent for OFF and for ON. The
								// guard on the current flight director value decides whether to
								// send it at all, so it is only sent when the state differs from
								// the target.
								FSUIPCConnection.SendControlToFS(ControlFlightDirector, 1);
							}
							break;

						case "ON":
							if (flowChk == 2 && MainWindow.flightDirector.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.flightDirector.Value == 0)
							{
								FSUIPCConnection.SendControlToFS(ControlFlightDirector, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "AUTO_THROTTLE":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && MainWindow.autoThrottle.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// Unlike the flight director, the auto throttle controls are sent
								// without reading the current state first.
								FSUIPCConnection.SendControlToFS(ControlAutoThrottleOff, 1);
							}
							break;

						case "ARMED":
							if (flowChk == 2 && MainWindow.autoThrottle.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlAutoThrottleArm, 1);
							}
							break;
					}
					break;

				case "HEADING":

					switch (value)
					{
						case "SET":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// The departure runway heading is parsed and multiplied by 182
								// before it is stored. For example, 270 becomes 49140.
								int rwyHdg = Utility.CheckStringForInt(FlightPlan.StoredRunwayData.DepRwyHdg);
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
								FSUIPCConnection.SendControlToFS(ControlHeadingHoldOn, 1);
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
								FSUIPCConnection.SendControlToFS(ControlHeadingHoldOff, 0);
								await Task.Delay(2000);
							}
							break;

						case "READBACK":
							// The readback divides by 65536/360 (about 182.04). 49140 gives
							// 269.93, which is spoken as "270" through F0 rounding and stored as
							// 270 by Convert.ToInt32 rounding. The readback runs whatever flowChk
							// is.
							double headingVal = MainWindow.headingValue.Value / (65536.0 / 360.0);
							await SoundPlayer.PlayBackChar(headingVal.ToString("F0"), true);
							CheckListAndFlows.readback1 = Convert.ToInt32(headingVal);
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
								FSUIPCConnection.SendControlToFS(ControlSpeedHold, 1);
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
								FSUIPCConnection.SendControlToFS(ControlSpeedHold, 0);
								await Task.Delay(2000);
							}
							break;

						case "READBACK":
							// The stored airspeed is spoken as it is and kept in
							// CheckListAndFlows.readback1, with no unit conversion.
							int airspeedVal = MainWindow.airspeedValue.Value;
							await SoundPlayer.PlayBackChar(airspeedVal.ToString("F0"), true);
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
								// The initial departure altitude is preferred. If it is 999 or
								// less, the flight plan altitude is used instead. If both are 999
								// or less, nothing is written.
								int initAlt = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepInitAlt);
								int fltPlnAlt = Utility.CheckStringForInt(FlightPlan.Data.FltPln_Altitude);

								if (initAlt  > 999)
								{
									// The altitude is converted to metres and multiplied by 65536.
									// For example, if FeetToMeters gives 1524 for 5000 ft, the
									// stored value is 99876864.
									MainWindow.altitudeValue.Value = Utility.FeetToMeters(initAlt) * 65536;
								}

								else
								{
									if (fltPlnAlt > 999)
									{
										MainWindow.altitudeValue.Value = Utility.FeetToMeters(fltPlnAlt) * 65536;
									}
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
								FSUIPCConnection.SendControlToFS(ControlAltitudeHoldOn, 1);
							}
							break;

						case "OFF":
							if (flowChk == 2 && MainWindow.altitudeHold.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.altitudeHold.Value > 0)
							{
								FSUIPCConnection.SendControlToFS(ControlAltitudeHoldOff, 0);
							}
							break;

						case "READBACK":
							// The readback reverses the SET scaling. 99876864 × 3.28084 / 65536 is
							// 4999.98, which is spoken as "5000" and stored as 5000.
							double altVal = MainWindow.altitudeValue.Value * 3.28084 / 65536;
							await SoundPlayer.PlayBackChar(altVal.ToString("F0"), true);
							CheckListAndFlows.readback1 = Convert.ToInt32(altVal);
							break;
					}
					break;

				case "ENGINE_1_FUEL_CONTROL":

					switch (value)
					{
						case "CLOSED":
							// Each single-engine fuel control value always passes in checklist
							// mode. The flow sends one control for the engine the system name
							// gives.
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlFuelValveClose, 1);
							}
							break;

						case "OPENED":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 1);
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
								FSUIPCConnection.SendControlToFS(ControlFuelValveClose, 2);
							}
							break;

						case "OPENED":
							if (flowChk == 2)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlFuelValveOpen, 2);
							}
							break;
					}
					break;

				case "NAV_SELECTORS":

					switch (value)
					{
						case "OFF":
							// Both IRS knobs must read 0 for OFF, and both must read above 0 for
							// ON.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_IRS_Knob_State:1") == 0 && FSUIPCConnection.ReadLVar("B787_IRS_Knob_State:2") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("B787_IRS_Knob_State:1", 0, 1);
								FsuipcMgt.SetLvar("B787_IRS_Knob_State:2", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("B787_IRS_Knob_State:1") > 0 && FSUIPCConnection.ReadLVar("B787_IRS_Knob_State:2") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								// A knob that is already on is turned off, held off for a 30 s
								// countdown and turned back on, so the unit goes through a reset.
								// A knob that is off is simply turned on. Each knob that needs a
								// reset adds about 30 s.
								if (FSUIPCConnection.ReadLVar("B787_IRS_Knob_State:1") > 0)
								{
									FsuipcMgt.SetLvar("B787_IRS_Knob_State:1", 0, 1);
									MSFS_B787.WaitForAction(30, "FOR IRS 1 TO RESET", 0);
									FsuipcMgt.SetLvar("B787_IRS_Knob_State:1", 1, 1);
								}

								else
								{
									FsuipcMgt.SetLvar("B787_IRS_Knob_State:1", 1, 1);
								}

								if (FSUIPCConnection.ReadLVar("B787_IRS_Knob_State:2") > 0)
								{
									FsuipcMgt.SetLvar("B787_IRS_Knob_State:2", 0, 1);
									MSFS_B787.WaitForAction(30, "FOR IRS 2 TO RESET", 0);
									FsuipcMgt.SetLvar("B787_IRS_Knob_State:2", 1, 1);
								}

								else
								{
									FsuipcMgt.SetLvar("B787_IRS_Knob_State:2", 1, 1);
								}
							}
							break;

						default:
							break;
					}
					break;

				case "ENGINE_1_STARTER":

					switch (value)
					{
						case "OFF":
							// Each starter branch checks its own starter value. START sends the
							// starter control, runs the engine start call with the engine number
							// and ends with a 5 s countdown.
							if (flowChk == 2 && MainWindow.eng1Starter.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlEngine1Starter, 0);
							}
							break;

						case "START":
							if (flowChk == 2 && MainWindow.eng1Starter.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlEngine1Starter, 1);
								Ground_Actions.CallEngStart("1");
								MSFS_B787.WaitForAction(5, "Monitor Start", 0);
							}
							break;

						default:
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
								FSUIPCConnection.SendControlToFS(ControlEngine2Starter, 0);
							}
							break;

						case "START":
							if (flowChk == 2 && MainWindow.eng2Starter.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlEngine2Starter, 1);
								Ground_Actions.CallEngStart("2");
								MSFS_B787.WaitForAction(5, "Monitor Start", 0);
							}
							break;

						default:
							break;
					}
					break;

				case "COCKPIT_LIGHTS":

					switch (value)
					{
						case "OFF":
							// The check reads switch_27_a and needs exactly 50 for ON, so any
							// other non-zero level fails.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_27_a") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlCockpitLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("switch_27_a") == 50)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlCockpitLights, 1);
							}
							break;

						case "SET":
							// SET marks the item set before acting and sends the control in both
							// modes. When timeOfDay reads 1 the control gets 0; any other value
							// sends 1. The instrument, wing and logo SET branches follow the same
							// rule.
							CheckListAndFlows._isCheckListItemSet = true;

							if (MainWindow.timeOfDay.Value == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlCockpitLights, 0);
							}

							else
							{
								FSUIPCConnection.SendControlToFS(ControlCockpitLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "TURNOFF_LIGHTS":

					switch (value)
					{
						case "OFF":
							// The turnoff lights are handled through the LIGHTING_TAXI_2 and
							// LIGHTING_TAXI_3 variables, and both must agree.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_TAXI_2") == 0 && FSUIPCConnection.ReadLVar("LIGHTING_TAXI_3") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("LIGHTING_TAXI_2", 0, 0);
								FsuipcMgt.SetLvar("LIGHTING_TAXI_3", 0, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_TAXI_2") > 0 && FSUIPCConnection.ReadLVar("LIGHTING_TAXI_3") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FsuipcMgt.SetLvar("LIGHTING_TAXI_2", 1, 0);
								FsuipcMgt.SetLvar("LIGHTING_TAXI_3", 1, 0);
							}
							break;

						default:
							break;
					}
					break;

				case "NAV_LIGHTS":

					switch (value)
					{
						case "OFF":
							// Light states are read by index from MainWindow.acftLights.Value. The
							// code uses index 0 here, then 1 for beacon, 3 for taxi, 4 for strobe,
							// 5 for instrument, 7 for wing and 8 for logo.
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[0]) == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlNavLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[0]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlNavLights, 1);
							}
							break;

						default:
							break;
					}
					break;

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
								FSUIPCConnection.SendControlToFS(ControlBeaconLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[1]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlBeaconLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "LANDING_LIGHTS":

					switch (value)
					{
						case "OFF":
							// Landing lights are checked through two variables instead of
							// acftLights. Both must agree, while the flow sends a single control.
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") == 0 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlLandingLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_1") > 0 && FSUIPCConnection.ReadLVar("LIGHTING_LANDING_2") > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlLandingLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "TAXI_LIGHTS":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[3]) == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlTaxiLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[3]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlTaxiLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "STROBE_LIGHTS":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[4]) == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlStrobeLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[4]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlStrobeLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "INSTRUMENT_LIGHTS":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[5]) == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlInstrumentLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[5]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlInstrumentLights, 1);
							}
							break;

						case "SET":
							CheckListAndFlows._isCheckListItemSet = true;

							if (MainWindow.timeOfDay.Value == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlInstrumentLights, 0);
							}

							else
							{
								FSUIPCConnection.SendControlToFS(ControlInstrumentLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "WING_LIGHTS":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[7]) == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlWingLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[7]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlWingLights, 1);
							}
							break;

						case "SET":
							CheckListAndFlows._isCheckListItemSet = true;

							if (MainWindow.timeOfDay.Value == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlWingLights, 0);
							}

							else
							{
								FSUIPCConnection.SendControlToFS(ControlWingLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "LOGO_LIGHTS":

					switch (value)
					{
						case "OFF":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[8]) == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlLogoLights, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && Convert.ToInt32(MainWindow.acftLights.Value[8]) > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlLogoLights, 1);
							}
							break;

						case "SET":
							CheckListAndFlows._isCheckListItemSet = true;

							if (MainWindow.timeOfDay.Value == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlLogoLights, 0);
							}

							else
							{
								FSUIPCConnection.SendControlToFS(ControlLogoLights, 1);
							}
							break;

						default:
							break;
					}
					break;

				case "FLAPS":

					switch (value)
					{
						case "UP":
							// The flap handle index counts 0 as up. UP and DOWN each send their
							// control only when the index differs, then pause 1 s.
							if (flowChk == 2 && MainWindow.acftFlapHandleIndex.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftFlapHandleIndex.Value > 0)
							{
								FSUIPCConnection.SendControlToFS(ControlFlapsUp, 0);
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
								FSUIPCConnection.SendControlToFS(ControlFlapsDown, 0);	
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
								// At 0 °C or below, with the cold-weather option on, flap setting
								// is handed to ColdWeatherOps.MonitorFlaps and none of the mapping
								// below runs.
								if (FsuipcMgt.CalculatedData.outSideTempC <= 0 && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_ColdWxOps))
								{
									await CrewActions.ColdWeatherOps.MonitorFlaps();
								}

								else
								{
									// Departure flaps 1, 5 and 10 use position controls. Flaps 15
									// and 20 write the handle index directly.
									int flapSetting = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);

									// Any other number falls back to the position 10 control. For
									// example, "25", "0" or an unparsable value all set flaps 10.
									if (flapSetting != 1 && flapSetting != 5 && flapSetting != 10 && flapSetting != 15 && flapSetting != 20)
									{
										FSUIPCConnection.SendControlToFS(ControlFlapsPosition10, 1);
									}

									else
									{
										switch (flapSetting)
										{
											case 1:
												FSUIPCConnection.SendControlToFS(ControlFlapsPosition1, 1);
												break;

											case 5:
												FSUIPCConnection.SendControlToFS(ControlFlapsPosition5, 1);
												break;

											case 10:
												FSUIPCConnection.SendControlToFS(ControlFlapsPosition10, 1);
												break;

											case 15:
												// For flaps 15 and 20, the index depends on
												// acftEmptyWeight. Below 290000, flaps 15 gives
												// index 3 and flaps 20 gives 4; at 290000 or more
												// they give 4 and 5.
												if (FsuipcMgt.CalculatedData.acftEmptyWeight < 290000)
												{
													MainWindow.acftFlapHandleIndex.Value = 3;
												}

												else
												{
													MainWindow.acftFlapHandleIndex.Value = 4;
												}
												break;

											case 20:
												if (FsuipcMgt.CalculatedData.acftEmptyWeight < 290000)
												{
													MainWindow.acftFlapHandleIndex.Value = 4;
												}

												else
												{
													MainWindow.acftFlapHandleIndex.Value = 5;
												}
												break;
										}
									}
								}
							}
							break;

						case "COLD_WX":
							// COLD_WX repeats the SET mapping but ignores flowChk and never marks
							// the item. It acts on every call with this value.
							int coldWxFlapSetting = Utility.CheckStringForInt(FlightPlan.Data.Perf_DepFlaps);

							if (coldWxFlapSetting != 1 && coldWxFlapSetting != 5 && coldWxFlapSetting != 10 && coldWxFlapSetting != 15 && coldWxFlapSetting != 20)
							{
								FSUIPCConnection.SendControlToFS(ControlFlapsPosition10, 1);
							}

							else
							{
								switch (coldWxFlapSetting)
								{
									case 1:
										FSUIPCConnection.SendControlToFS(ControlFlapsPosition1, 1);
										break;

									case 5:
										FSUIPCConnection.SendControlToFS(ControlFlapsPosition5, 1);
										break;

									case 10:
										FSUIPCConnection.SendControlToFS(ControlFlapsPosition10, 1);
										break;

									case 15:
										if (FsuipcMgt.CalculatedData.acftEmptyWeight < 290000)
										{
											MainWindow.acftFlapHandleIndex.Value = 3;
										}

										else
										{
											MainWindow.acftFlapHandleIndex.Value = 4;
										}
										break;

									case 20:
										if (FsuipcMgt.CalculatedData.acftEmptyWeight < 290000)
										{
											MainWindow.acftFlapHandleIndex.Value = 4;
										}

										else
										{
											MainWindow.acftFlapHandleIndex.Value = 5;
										}
										break;
								}
							}
							break;
					}
					break;

				case "SPEED_BRAKE":

					switch (value)
					{
						case "DISARM":
							// Spoiler arming is read from acftSpoilerArmed. DISARM and ARMED send
							// the arm control with 0 or 1, and only when the reading differs.
							if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftSpoilerArmed.Value > 0)
							{
								FSUIPCConnection.SendControlToFS(ControlSpoilersArm, 0);
							}
							break;

						case "ARMED":
							if (flowChk == 2 && MainWindow.acftSpoilerArmed.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftSpoilerArmed.Value == 0)
							{
								FSUIPCConnection.SendControlToFS(ControlSpoilersArm, 1);
							}
							break;

						case "OFF":
							// OFF reads the spoiler position instead of the armed state, and the
							// flow sends the off control without a guard.
							if (flowChk == 2 && MainWindow.acftSpoilerPosn.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1)
							{
								FSUIPCConnection.SendControlToFS(ControlSpoilersOff, 1);
							}
							break;
					}
					break;

				case "PARKING_BRAKE":

					switch (value)
					{
						case "OFF":
							// The brake control is sent only when the current reading differs, so
							// repeating a flow does not send it again.
							if (flowChk == 2 && MainWindow.acftParkingBrake.Value == 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftParkingBrake.Value > 0)
							{
								FSUIPCConnection.SendControlToFS(ControlParkingBrake, 0);
							}
							break;

						case "ON":
							if (flowChk == 2 && MainWindow.acftParkingBrake.Value > 0)
							{
								CheckListAndFlows._isCheckListItemSet = true;
							}

							else if (flowChk == 1 && MainWindow.acftParkingBrake.Value == 0)
							{
								FSUIPCConnection.SendControlToFS(ControlParkingBrake, 1);
							}
							break;

						default:
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Returns a fixed list of profile entries, one per line. Each line gives a system name,
		/// its values separated by commas, and a Yes or No. The names are in mixed case, while
		/// FlowAndChecklistActions matches upper-case names.
		/// </summary>
		public static string ProfileOptions()
		{
			return "A_P_U;Off,On;Yes\nExternal_Power;Off,On;Yes\nGround_Power_Unit;Off,On;Yes\nEngines;Start,Stop,Off;Yes\nA_P_U_Generator;Off,On;Yes\nEmergency_Exit;Off,Armed,On;Yes\nNav_Selectors;Off,On;Yes\nNav_Lights;Off,On;Yes\nLanding_Lights;Off,On;Yes\nStrobe_Lights;Off,On;Yes\nCockpit_Lights;Off,On,Set;Yes\nTurnoff_Lights;Off,On;Yes\nBeacon_Lights;Off,On;Yes\nTaxi_Lights;Off,On;Yes\nWing_Lights;Off,On,Set;Yes\nLogo_Lights;Off,On,Set;Yes\nInstrument_Lights;Off,On,Set;Yes\nFuel_Pumps;Off,On;Yes\nSeatbelt_Signs;Off,Auto,On;Yes\nBatteries;Off,On;Yes\nBaro_Selector;IN,HPA;Yes\nGenerators;Off,On;Yes\nWing_Anti_Ice;Off,Auto,On,Set;Yes\nEngine_Anti_Ice;Off,Auto,On,Set;Yes\nWindow_Heat;Off,On;Yes\nTransponder;Stby,Xpndr,TA_Only,TA_RA;Yes\nParking_Brake;On,Off;Yes\nFlaps;Up,Down,Set;Yes\nSpeed_Brake;Off,Disarm,Armed;Yes\nThrottles;Idle,Full;Yes\nFlight_Directors;Off,On;Yes\nAuto_Throttle;Off,Armed;Yes\nCargo_Temperature;Low,Med,High,Max;Yes\nCabin_Temperature;Low,Med,High,Max;Yes\nFlight_Deck_Temp;Low,Med,High,Max;Yes\nPressurization_Switch;In,Out;Yes\nTrim_Air;Off,On;Yes\nPacks;Auto,On,Set;Yes\nRecirculation_Fans;Off,On;Yes\nLnav;Off,Armed;Yes\nVnav;Off,Armed;Yes\nAltitude;Set,On,Off,Readback;Yes\nHeading;Set,On,Off,Readback;Yes\nAirspeed;Set,On,Off,Readback;Yes\nHydraulic_Panel;Off,Auto,On;Yes\nAir_Data;Auto,ALTN;Yes\nAutoPilot;On,Off;Yes\nGear;Up,Down;Yes\nAuto_Brakes;RTO,Off,Set;Yes\nWarnings;Clear;Yes\nTOGA;Set;Yes\nFuel_Control_Switches;Off,Run;Yes\nWeather_Radar;On,Off,Set;No\nEngine_1_Starter;Off,Start;Yes\nEngine_2_Starter;Off,Start;Yes\nEngine_1_Fuel_Control;Closed,Opened;Yes\nEngine_2_Fuel_Control;Closed,Opened;Yes\nEquipment_Cooling;Off,On;Yes\nI_F_E;Off,On;Yes\nCabin_Utility;Off,On;Yes\nCockpit_Door;Off,On;Yes\nPri_Flight_Computers;Off,On;Yes\nVertical_Speed_Mode;On,Off;Yes";
		}

		public static string WriteProfile()
		{
			// Up to eight answers are collected through Utility.YesorNoMessage. The two GSX
			// questions are asked only when the one before them was answered yes.
			bool realisticCrew = Utility.YesorNoMessage("Do you want to use realistic crew coordination for your flows?" + Environment.NewLine + Environment.NewLine + "If you select yes, you will have more duties to perform.", "FSFO Confirm");
			bool copilotLoadsFuel = Utility.YesorNoMessage("Do you want the copilot to load the fuel and payload via the MSFS menu?", "FSFO Confirm");
			bool transponderBeforeStart = Utility.YesorNoMessage("Do you want the transponder set during the Before Start Flow (Online Pilots)?", "FSFO Confirm");
			bool safetyAndMusic = Utility.YesorNoMessage("Do you want to include a safety message and boarding music?", "FSFO Confirm");
			bool briefings = Utility.YesorNoMessage("Do you want to include departure and approach briefings?", "FSFO Confirm");
			bool groundServices = Utility.YesorNoMessage("Do you want to include ground services (e.g. catering, pax and luggage loading)?", "FSFO Confirm");
			// Both GSX answers start false, so declining ground services leaves them false for the
			// branches below.
			bool useGsx = false;
			bool hideGsxMenu = false;

			if (groundServices)
			{
				useGsx = Utility.YesorNoMessage("Do you want to use GSX ground services?", "FSFO Confirm");

				if (useGsx)
				{
					hideGsxMenu = Utility.YesorNoMessage("Do you want to hide the GSX menu?", "FSFO Confirm");
				}
			}

			// The default profile has two header lines and then one entry per line in the form
			// flow number; 1 or 2; system; value. The 1 or 2 values are the same ones
			// FlowAndChecklistActions takes as flowChk. Every edit below is an exact,
			// case-sensitive String.Replace on this text, so a pattern that does not match exactly
			// leaves its line unchanged.
			string profile = "type;BOEING;;\nuser;;;\n1;1;GSX_Menu;HIDE\n1;1;Jetway_Connect;MSFS\n1;1;Batteries;ON\n1;1;Cockpit_Lights;SET\n1;1;Standby;5\n1;1;Hydraulic_Panel;OFF\n1;1;Gear;UP\n1;1;Flaps;UP\n1;1;Speed_Brake;OFF\n1;1;Parking_Brake;ON\n1;1;Throttles;IDLE\n1;1;Fuel_Control_Switches;OFF\n1;1;Ground_Power_Unit;ON\n1;1;Standby;30\n1;1;Instrument_Lights;SET\n1;1;Nav_Lights;ON\n1;1;Nav_Selectors;ON\n1;1;Pri_Flight_Computers;AUTO\n1;1;I_F_E;ON\n1;1;Cabin_Utility;ON\n1;1;A_P_U_Generator;ON\n1;1;Generators;OFF\n1;1;Cockpit_Door;ON\n1;1;Emergency_Exit;ARMED\n1;1;Window_Heat;ON\n1;1;Seatbelt_Signs;AUTO\n1;1;Fuel_Pumps;OFF\n1;1;Wing_Anti_Ice;AUTO\n1;1;Engine_Anti_Ice;AUTO\n1;1;LOGO_Lights;SET\n1;1;WING_Lights;SET\n1;1;Cargo_Temperature;MED\n1;1;Equipment_Cooling;ON\n1;1;Recirculation_Fans;ON\n1;1;Flight_Deck_Temp;MED\n1;1;Cabin_Temperature;MED\n1;1;Packs;AUTO\n1;1;Trim_Air;ON\n1;1;Pressurization_Switch;IN\n1;1;Baro_Selector;IN\n1;1;Altimeters;SET\n1;1;Flight_Directors;ON\n1;1;Auto_Brakes;RTO\n1;1;Parking_Brake;ON\n1;1;Transponder;OFF\n1;1;Warnings;CLEAR\n1;1;Catering;MSFS\n1;1;Fuel;LOAD\n1;1;Payload;LOAD\n1;1;Flight_Plan;UPLOAD\n1;1;Walk_Around;MED\n1;1;Airspeed;SET\n1;1;Heading;SET\n1;1;Altitude;SET\n1;1;Boarding_Music;START\n1;1;Boarding;MSFS\n1;1;Departure_Briefing;READBACK\n1;1;Wait_For_System;SEATBELT_ON\n1;1;Wait_For_Checklist;ASK\n1;1;Capt_Actions;GET ATIS INFO\n1;1;Capt_Actions;IFR CLEARANCE\n1;1;Capt_Actions;PROGRAM FMC\n1;2;Parking_Brake;ON\n1;2;Fuel_Control_Switches;OFF\n1;2;Departure_Briefing;COMPLETED\n2;1;Jetway_Disconnect;MSFS\n2;1;Boarding_Music;STOP\n2;1;Loadsheet;CONFIRM\n2;1;Safety_Message;PLAY\n2;1;A_P_U;ON\n2;1;Hydraulic_Panel;AUTO\n2;1;Fuel_Pumps;ON\n2;1;Beacon_Lights;ON\n2;1;Ground_Power_Unit;OFF\n2;1;Transponder;TA_RA\n2;1;Capt_Actions;PUSHBACK CLEARANCE\n2;1;Capt_Actions;SET TRIM\n2;1;Capt_Actions;START ACARS\n2;1;Pushback;GSX\n2;2;Doors;CLOSED\n2;2;Seatbelt_Signs;ON\n2;2;Airspeed;READBACK\n2;2;Heading;READBACK\n2;2;Altitude;READBACK\n2;2;Takeoff_Speeds;READBACK\n2;2;CDU_Preflight;COMPLETED\n2;2;Trim;SET\n2;2;Departure_Briefing;COMPLETED\n2;2;Beacon_Lights;ON\n3;1;Engines;START\n3;1;Standby;90\n4;1;GSX_Menu;HIDE\n4;1;Confirm_Engine_Start;MSFS\n4;1;A_P_U;OFF\n4;1;Capt_Actions;CHECK TRIM\n5;1;Taxi_Lights;ON\n5;1;TurnOff_Lights;ON\n5;1;Cockpit_Lights;OFF\n5;1;VNAV;ARMED\n5;1;LNAV;ARMED\n5;1;Flaps;SET\n5;2;Anti_Ice;SET\n5;2;Recall;CHECKED\n5;2;Auto_Brakes;RTO\n5;2;Flight_Control_Test;CHECKED\n6;1;Landing_Lights;ON\n6;1;Strobe_Lights;ON\n6;1;Auto_Throttle;ARMED\n6;1;Transponder;TA_RA\n6;2;Cabin_Crew;NOTIFIED\n6;2;Flaps;Set\n7;1;Turnoff_Lights;OFF\n7;2;Flaps;UP\n7;2;Gear;UP\n8;1;Seatbelt_Signs;ON\n8;1;Auto_Brakes;SET\n8;1;Approach_Briefing;READBACK\n8;1;Capt_Actions;PRGM APPR\n8;2;Recall;CHECKED\n8;2;Auto_Brakes;SET\n8;2;Landing_Data;READBACK\n8;2;Approach_Briefing;COMPLETED\n9;1;Altimeters;SET\n9;2;Altimeters;SET\n10;1;Missed_Altitude;SET\n10;1;Speed_Brake;ARMED\n10;2;Speed_Brake;ARMED\n10;2;Gear;DOWN\n10;2;Flaps;SET\n11;1;Landing_Lights;OFF\n11;1;Turnoff_Lights;ON\n11;1;Strobe_Lights;OFF\n11;1;A_P_U;ON\n11;1;Auto_Throttle;OFF\n11;1;Flaps;UP\n11;1;Speed_Brake;OFF\n11;1;Transponder;STBY\n12;1;Parking_Brake;ON\n12;1;Fuel_Control_Switches;OFF\n12;1;Wait_For_System;ENG_OFF\n12;1;Standby;5\n12;1;Jetway_Connect;MSFS\n12;1;Cockpit_Lights;SET\n12;1;Seatbelt_Signs;OFF\n12;1;Hydraulic_Panel;OFF\n12;1;Fuel_Pumps;OFF\n12;1;Beacon_Lights;OFF\n12;1;Logo_Lights;OFF\n12;1;Wing_Lights;OFF\n12;1;Turnoff_Lights;OFF\n12;1;Taxi_Lights;OFF\n12;1;Flight_Directors;OFF\n12;1;Transponder;STBY\n12;1;Wait_For_System;SEATBELT_OFF\n12;1;Deboarding;MSFS\n12;2;Hydraulic_Panel;SET\n12;2;Fuel_Pumps;OFF\n12;2;Flaps;UP\n12;2;Parking_Brake;ON\n12;2;Fuel_Control_Switches;OFF\n12;2;Weather_Radar;OFF\n13;2;Takeoff_Runway;CHECKED\n13;2;Flaps;SET\n13;2;Takeoff_Speeds;READBACK\n13;2;Altitude;READBACK\n100;1;Baro_Selector;IN\n100;1;Altimeters;SET\n100;1;Flight_Directors;ON\n100;1;Auto_Brakes;RTO\n100;1;Parking_Brake;ON\n100;1;Transponder;OFF\n100;1;Warnings;CLEAR\n100;1;Catering;MSFS\n100;1;Fuel;LOAD\n100;1;Payload;LOAD\n100;1;Wait_For_CDU;ASK\n100;1;Flight_Plan;UPLOAD\n100;1;Walk_Around;MED\n100;1;Airspeed;SET\n100;1;Heading;SET\n100;1;Altitude;SET\n100;1;Boarding_Music;START\n100;1;Boarding;MSFS\n100;1;Departure_Briefing;READBACK\n100;1;Wait_For_System;SEATBELT_ON\n100;1;Wait_For_Checklist;ASK\n100;1;Capt_Actions;GET ATIS INFO\n100;1;Capt_Actions;IFR CLEARANCE\n100;1;Capt_Actions;PROGRAM FMC\n100;2;Parking_Brake;ON\n100;2;Fuel_Control_Switches;OFF\n100;2;Departure_Briefing;COMPLETED";

			// With realistic crew coordination, switch entries become captain action lines and the
			// two standby delays in flow 1 drop to 0.
			if (realisticCrew)
			{
				// Replace changes every occurrence and also matches inside longer lines.
				// "1;1;Parking_Brake;ON" appears twice in flow 1 and both are rewritten.
				// "1;1;Flaps;UP" and "1;1;Speed_Brake;OFF" also match inside the "11;1;" lines, so
				// those flow 11 entries are rewritten by these calls too.
				profile = profile.Replace("1;1;Batteries;ON", "1;1;Capt_Actions;Batteries On");
				profile = profile.Replace("1;1;Cockpit_Lights;SET", "1;1;Capt_Actions;Set Cockpit Lights");
				profile = profile.Replace("1;1;Standby;5", "1;1;Standby;0");
				profile = profile.Replace("1;1;Gear;UP", "1;1;Capt_Actions;Gear Up");
				profile = profile.Replace("1;1;Flaps;UP", "1;1;Capt_Actions;Flaps Up");
				profile = profile.Replace("1;1;Speed_Brake;OFF", "1;1;Capt_Actions;Speed Brake Off");
				profile = profile.Replace("1;1;Parking_Brake;ON", "1;1;Capt_Actions;Parking Brake On");
				profile = profile.Replace("1;1;Throttles;IDLE", "1;1;Capt_Actions;Throttles Idle");
				profile = profile.Replace("1;1;Fuel_Control_Switches;OFF", "1;1;Capt_Actions;Fuel Ctrl Off");
				profile = profile.Replace("1;1;Ground_Power_Unit;ON", "1;1;Capt_Actions;Ground Power On");
				profile = profile.Replace("1;1;Standby;30", "1;1;Standby;0");
				profile = profile.Replace("1;1;Nav_Lights;ON", "1;1;Capt_Actions;Nav Lights On");
				profile = profile.Replace("1;1;Nav_Selectors;ON", "1;1;Capt_Actions;Nav Selectors On");
				profile = profile.Replace("1;1;Pri_Flight_Computers;AUTO", "1;1;Capt_Actions;Primary Flight Computers Auto");
				profile = profile.Replace("1;1;I_F_E;ON", "1;1;Capt_Actions;IFE On");
				profile = profile.Replace("1;1;Cabin_Utility;ON", "1;1;Capt_Actions;Cabin Utility On");
				profile = profile.Replace("1;1;Window_Heat;ON", "1;1;Capt_Actions;Window Heat On");
				profile = profile.Replace("1;1;WING_Lights;SET", "1;1;Capt_Actions;Wing Lights Set");
				profile = profile.Replace("1;1;Baro_Selector;IN", "1;1;Capt_Actions;Baro Selector In");
				profile = profile.Replace("1;1;Altimeters;SET", "1;1;Capt_Actions;Altimeters Set");
				profile = profile.Replace("1;1;Flight_Directors;ON", "1;1;Capt_Actions;Flight Directors On");
				profile = profile.Replace("1;1;Airspeed;SET", "1;1;Capt_Actions;Set Airspeed");
				profile = profile.Replace("1;1;Heading;SET", "1;1;Capt_Actions;Set Heading");
				profile = profile.Replace("1;1;Altitude;SET", "1;1;Capt_Actions;Set Altitude");
				profile = profile.Replace("100;1;Baro_Selector;IN", "100;1;Capt_Actions;Baro Selector In");
				profile = profile.Replace("100;1;Altimeters;SET", "100;1;Capt_Actions;Altimeters Set");
				profile = profile.Replace("100;1;Flight_Directors;ON", "100;1;Capt_Actions;Flight Directors On");
				profile = profile.Replace("100;1;Airspeed;SET", "100;1;Capt_Actions;Set Airspeed");
				profile = profile.Replace("100;1;Heading;SET", "100;1;Capt_Actions;Set Heading");
				profile = profile.Replace("100;1;Altitude;SET", "100;1;Capt_Actions;Set Altitude");
				profile = profile.Replace("100;1;Parking_Brake;ON", "100;1;Capt_Actions;Parking Brake On");
				profile = profile.Replace("5;1;VNAV;ARMED", "5;1;Capt_Actions;Arm VNAV");
				profile = profile.Replace("5;1;LNAV;ARMED", "5;1;Capt_Actions;Arm LNAV");
				profile = profile.Replace("6;1;Auto_Throttle;ARMED", "6;1;Capt_Actions;Arm Auto Throttle");
				profile = profile.Replace("10;1;Speed_Brake;ARMED", "10;1;Capt_Actions;Arm Speed Brake");
				profile = profile.Replace("11;1;Auto_Throttle;OFF", "11;1;Capt_Actions;Auto Throttle Off");
				profile = profile.Replace("11;1;Speed_Brake;OFF", "11;1;Capt_Actions;Speed Brake Off");
				profile = profile.Replace("12;1;Parking_Brake;ON", "12;1;Capt_Actions;Parking Brake On");
				profile = profile.Replace("12;1;Fuel_Control_Switches;OFF", "12;1;Capt_Actions;Fuel Ctrl Off");
				profile = profile.Replace("12;1;Seatbelt_Signs;OFF", "12;1;Capt_Actions;Seatbelt Signs Off");
			}

			if (!copilotLoadsFuel)
			{
				// Patterns that end in "\n" replace or remove the whole line. For example,
				// "1;1;Fuel;LOAD\n" becomes a captain LOAD FUEL line and the newline stays in
				// place.
				profile = profile.Replace("1;1;Fuel;LOAD\n", "1;1;Capt_Actions;LOAD FUEL\n");
				profile = profile.Replace("1;1;Payload;LOAD\n", "1;1;Capt_Actions;LOAD PAYLOAD\n");
				profile = profile.Replace("100;1;Fuel;LOAD\n", "100;1;Capt_Actions;LOAD FUEL\n");
				profile = profile.Replace("100;1;Payload;LOAD\n", "100;1;Capt_Actions;LOAD PAYLOAD\n");
			}

			// Exactly one of the two TA_RA transponder entries is removed. Answering yes keeps the
			// flow 2 entry; answering no keeps the flow 6 entry.
			if (transponderBeforeStart)
			{
				profile = profile.Replace("6;1;Transponder;TA_RA\n", "");
			}

			else
			{
				profile = profile.Replace("2;1;Transponder;TA_RA\n", "");
			}

			if (!safetyAndMusic)
			{
				// The boarding music start lines are removed from flows 1 and 100, along with the
				// safety message and music stop lines in flow 2.
				profile = profile.Replace("1;1;Boarding_Music;START\n", "");
				profile = profile.Replace("100;1;Boarding_Music;START\n", "");
				profile = profile.Replace("2;1;Safety_Message;PLAY\n", "");
				profile = profile.Replace("2;1;Boarding_Music;STOP\n", "");
			}

			if (!briefings)
			{
				// The two departure briefing readbacks and the approach readback are removed. The
				// COMPLETED briefing checklist lines remain.
				profile = profile.Replace("1;1;Departure_Briefing;READBACK\n", "");
				profile = profile.Replace("8;1;Approach_Briefing;READBACK\n", "");
				profile = profile.Replace("100;1;Departure_Briefing;READBACK\n", "");
			}

			if (groundServices)
			{
				if (useGsx)
				{
					// With GSX, each MSFS jetway, catering, boarding, deboarding and
					// engine-start-confirm entry has its provider changed to GSX. The lines
					// themselves are kept.
					profile = profile.Replace("1;1;Jetway_Connect;MSFS", "1;1;Jetway_Connect;GSX");
					profile = profile.Replace("2;1;Jetway_Disconnect;MSFS", "2;1;Jetway_Disconnect;GSX");
					profile = profile.Replace("12;1;Jetway_Connect;MSFS", "12;1;Jetway_Connect;GSX");
					profile = profile.Replace("1;1;Catering;MSFS", "1;1;Catering;GSX");
					profile = profile.Replace("100;1;Catering;MSFS", "100;1;Catering;GSX");
					profile = profile.Replace("1;1;Boarding;MSFS", "1;1;Boarding;GSX");
					profile = profile.Replace("100;1;Boarding;MSFS", "100;1;Boarding;GSX");
					profile = profile.Replace("12;1;Deboarding;MSFS", "12;1;Deboarding;GSX");
					profile = profile.Replace("4;1;Confirm_Engine_Start;MSFS", "4;1;Confirm_Engine_Start;GSX");

					// The GSX menu hide lines stay only when the pilot asked to hide the menu.
					if (!hideGsxMenu)
					{
						profile = profile.Replace("1;1;GSX_Menu;HIDE\n", "");
						profile = profile.Replace("4;1;GSX_Menu;HIDE\n", "");
					}
				}

				else
				{
					// Ground services without GSX keep the MSFS entries but drop the GSX menu
					// lines and the GSX pushback line.
					profile = profile.Replace("1;1;GSX_Menu;HIDE\n", "");
					profile = profile.Replace("4;1;GSX_Menu;HIDE\n", "");
					profile = profile.Replace("2;1;Pushback;GSX\n", "");
				}
			}

			else
			{
				// With no ground services at all, every jetway, catering, boarding, deboarding,
				// pushback, engine-start-confirm and GSX menu line is removed.
				profile = profile.Replace("1;1;GSX_Menu;HIDE\n", "");
				profile = profile.Replace("4;1;GSX_Menu;HIDE\n", "");
				profile = profile.Replace("1;1;Jetway_Connect;MSFS\n", "");
				profile = profile.Replace("2;1;Jetway_Disconnect;MSFS\n", "");
				profile = profile.Replace("12;1;Jetway_Connect;MSFS\n", "");
				profile = profile.Replace("1;1;Catering;MSFS\n", "");
				profile = profile.Replace("100;1;Catering;MSFS\n", "");
				profile = profile.Replace("1;1;Boarding;MSFS\n", "");
				profile = profile.Replace("100;1;Boarding;MSFS\n", "");
				profile = profile.Replace("12;1;Deboarding;MSFS\n", "");
				profile = profile.Replace("2;1;Pushback;GSX\n", "");
				profile = profile.Replace("4;1;Confirm_Engine_Start;MSFS\n", "");
			}

			// The edited text is returned; this method does not save it.
			return profile;
		}
	}
}
