/*
 * Runs one pass of the final-approach crew logic and drives the simulator through FSUIPC from
 * shared static state. The pass works in a fixed order: glideslope calls, flap staging, approach
 * mode, autopilot disconnect, autothrottle disconnect, gear extension, then the minimums call.
 * Each section fires only while its flag in FlightData.Flags is false, and this method only ever
 * sets those flags to true. A section's spoken call is awaited before its control is sent.
 * Aircraft-specific behaviour is picked by switching on the profile string in
 * FlightData.CurrentInfo.acftProfileLoaded.
 */
using System.Threading.Tasks;
using FSUIPC;
using static FSFO_V6.Classes.Controls_Actions;

namespace FSFO_V6.Classes {

    internal partial class CrewActions {

        public partial class Approach {


            /// <summary>
            /// Final takes no arguments and returns nothing. It reads everything from static state
            /// in FsuipcMgt, FlightPlan, UsersConfigs, MainWindow and FlightData, and writes only
            /// to that state or to the simulator. Because it is async void, a caller cannot await
            /// it. After the first await hands control back, the rest of the sequence runs on its
            /// own, and a new call can overlap it. The flags set ahead of each await keep an
            /// overlapping call from repeating a section.
            /// </summary>
            public async static void Final() //Approach. GS and Minimums Calls.
            {

                // Airspeed and radar altitude are read once here. Every later check in this pass
                // uses these snapshots, even after awaits that last as long as a sound, so a
                // condition tested near the end reflects the aircraft state at the start of the
                // pass.
                double IAS = FsuipcMgt.CalculatedData.acftIndicatedAirSpd;
                double RadAlt = FsuipcMgt.CalculatedData.radarAltimeter;
 
                // Both values are parsed from the flight plan's arrival performance strings. vRef
                // is the base for the speed thresholds, and each profile raises it to its own
                // default when it is under a floor. arvFlaps caps how far the staging goes, and
                // its scale depends on the profile: 3 or 4 for some, 25 to 45 or 4 to 6 for
                // others.
                int vRef = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvVref);
                int arvFlaps = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvFlaps);

                // Holds the flap lever reading for the loaded profile. It is read once per pass,
                // before that profile's staged checks, and never re-read after a command. So when
                // IAS is already low, several stages can fire one after another in the same pass.
                double flapPosn = 0;

                #region GS Call
                // Both glideslope calls depend on this one option. The captured call also needs
                // the alive call's flag, so with the option off neither call plays.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallGlideSlopeAlive) == true) {
                    //Check Glide Slope Alive
                    if (FlightData.Flags.isGlideSlopeAlivedCalledFinal == false && MainWindow.glideSlopeAlive.Value == 1) {
                        // The flag is set before the await. If Final is entered again while the
                        // sound plays, it sees true and does not queue the same call a second
                        // time.
                        FlightData.Flags.isGlideSlopeAlivedCalledFinal = true;
                        await SoundPlayer.PlaySoundHelper("FO\\Glide_Slope_Alive.wav", 0, "Glide Slope Alive").ConfigureAwait(false);
                    }

                    //Check Glide Path Captured
                    if (FlightData.Flags.isGlideSlopeAlivedCalledFinal == true && FlightData.Flags.isGlideSlopeCapturedCalledFinal == false && System.Math.Abs(MainWindow.glideSlopeNeedle.Value) <= 0.02f) {
                        // The captured call needs the alive call to have happened first and the
                        // needle within 0.02 of centre either way. For example, a reading of
                        // -0.015 qualifies and 0.03 does not.
                        FlightData.Flags.isGlideSlopeCapturedCalledFinal = true;
                        await SoundPlayer.PlaySoundHelper("FO\\Glide_Slope_Captured.wav", 0, "Glide Slope Captured").ConfigureAwait(false);
                    }

                }
                #endregion

                #region Set Flaps

                // Flap staging is skipped entirely unless the set-flaps option is on. Inside it,
                // each profile compares IAS against thresholds and issues at most one command per
                // stage flag.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SetFlaps) == true) {
                    int minFlapsAgl = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_MinFlapExtAgl);

                    // A minimum height of zero or less turns staging off. With 2000, stages are
                    // only considered while radar altitude is at or below 2000. This check reads
                    // the live radar altitude property rather than the RadAlt snapshot.
                    if (minFlapsAgl > 0 && FsuipcMgt.CalculatedData.radarAltimeter <= minFlapsAgl) {

                        // Only the listed profile strings do anything here. Any other value falls
                        // out of the switch without touching the flaps.
                        switch (FlightData.CurrentInfo.acftProfileLoaded) {

                            #region FENIX320

                            case "FENA320":
                                // A vRef under 100 is replaced with 135. The stage thresholds then
                                // become 205, 190, 175 and 160 knots for flaps 1, 2, 3 and FULL.
                                if (vRef < 100) vRef = 135;
                                flapPosn = (FSUIPCConnection.ReadLVar("S_FC_FLAPS"));

                                // Stages chain within one pass because flapPosn is the value read
                                // before any command. Example with vRef 135, IAS 180 and lever 0:
                                // flaps 1 fires (180 < 205), then flaps 2 fires (180 < 190 and 0 <
                                // 2). Flaps 3 waits, because 180 is not below 175.
                                if (IAS < (vRef + 70) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1").ConfigureAwait(false);
                                    // The command writes the same lever LVar that was just read,
                                    // so the next pass's flapPosn reflects it and the "flapPosn <
                                    // n" guards hold back stages already reached.
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 1, 1);
                                }
                                if (IAS < (vRef + 55) && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 2
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_2.wav", 1, "Flaps 2").ConfigureAwait(false);
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 2, 1);
                                }
                                // Flaps 3 needs an arrival setting of at least 3, and FULL needs
                                // exactly 4. With arvFlaps 3 staging stops after flaps 3. With
                                // arvFlaps 0 or unparsable text, it stops after flaps 2.
                                if (IAS < (vRef + 40) && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false && arvFlaps >= 3) //Set Flaps 3
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_3.wav", 1, "Flaps 3").ConfigureAwait(false);
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 3, 1);
                                }
                                if (IAS < (vRef + 25) && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps == 4) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_4.wav", 1, "Flaps 4").ConfigureAwait(false);
                                    FsuipcMgt.SetLvar("S_FC_FLAPS", 4, 1);
                                }

                                break;

                            #endregion

                            #region FLYBY320

                            case "FBWA320":
                            case "FBWA380":
                                // Only FBWA380 gets the 155 floor, and it applies below 130.
                                // Example: vRef 120 becomes 155 on FBWA380 but stays 120 on
                                // FBWA320, because 120 is not under 100.
                                if (vRef < 130 && FlightData.CurrentInfo.acftProfileLoaded == "FBWA380") vRef = 155; else if (vRef < 100) vRef = 135;
                                // Both profiles share this handle-index LVar, with the same 0 to 4
                                // scale and the same thresholds as FENA320.
                                flapPosn = (FSUIPCConnection.ReadLVar("A32NX_FLAPS_HANDLE_INDEX"));
                                if (IAS < (vRef + 70) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    // These profiles change flaps by sending numbered controls,
                                    // one number per stage (65597, 65599, 65601, 65603), instead
                                    // of writing the lever LVar.
                                    FSUIPCConnection.SendControlToFS(65597, 1);
                                }
                                if (IAS < (vRef + 55) && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 2
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_2.wav", 1, "Flaps 2");
                                    FSUIPCConnection.SendControlToFS(65599, 1);
                                }
                                if (IAS < (vRef + 40) && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false && arvFlaps >= 3) //Set Flaps 3
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_3.wav", 1, "Flaps 3");
                                    FSUIPCConnection.SendControlToFS(65601, 1);
                                }
                                if (IAS < (vRef + 25) && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps == 4) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_4.wav", 1, "Flaps 4");
                                    FSUIPCConnection.SendControlToFS(65603, 1);
                                }

                                break;

                            #endregion

                            #region ToLiss I-A350X

                            case "INIA350":
                                // INIA350 uses a floor of 150 and wider margins for the first two
                                // stages. With vRef 150 the thresholds are 230, 210, 190 and 180
                                // knots.
                                if (vRef < 100) vRef = 150;
                                flapPosn = (FSUIPCConnection.ReadLVar("INI_FLAPS_HANDLE_INDEX"));
                                if (IAS < (vRef + 80) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1+F
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 1, 1);
                                }
                                if (IAS < (vRef + 60) && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 2
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_2.wav", 1, "Flaps 2");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 2, 1);
                                }
                                if (IAS < (vRef + 40) && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false && arvFlaps >= 3) //Set Flaps 3
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_3.wav", 1, "Flaps 3");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 3, 1);
                                }
                                if (IAS < (vRef + 30) && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps == 4) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_4.wav", 1, "Flaps 4");
                                    FsuipcMgt.SetLvar("INI_FLAPS_HANDLE_INDEX", 4, 1);
                                }
                                break;

                            #endregion

                            #region ToLiss I-A330-900

                            case "INIA330":
                                if (vRef < 100) vRef = 150;
                                // INIA330 reads its own lever LVar but sends the same numbered
                                // controls and uses the same margins as INIA350.
                                flapPosn = (FSUIPCConnection.ReadLVar("FLAPS_HANDLE_POSITION"));
                                if (IAS < (vRef + 80) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1+F
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    FSUIPCConnection.SendControlToFS(65597, 1);
                                }
                                if (IAS < (vRef + 60) && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 2
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_2.wav", 1, "Flaps 2");
                                    FSUIPCConnection.SendControlToFS(65599, 1);
                                }
                                if (IAS < (vRef + 40) && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false && arvFlaps >= 3) //Set Flaps 3
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_3.wav", 1, "Flaps 3");
                                    FSUIPCConnection.SendControlToFS(65601, 1);
                                }
                                if (IAS < (vRef + 30) && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps == 4) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_4.wav", 1, "Flaps 4");
                                    FSUIPCConnection.SendControlToFS(65603, 1);
                                }
                                break;

                            #endregion

                            #region ToLiss A310 and A300 varients

                            case "INIA300":
                            case "INIA310":
                                if (vRef < 100) vRef = 150;
                                // The A300/A310 profiles have only three stages. The first one
                                // fires while the reading is below 2, not only at 0. The last
                                // needs arvFlaps of at least 40, so an arrival setting entered as
                                // 3 or 4 never reaches it.
                                flapPosn = (FSUIPCConnection.ReadLVar("FLAPS_INTERNAL_CONFIG"));
                                if (IAS < (vRef + 70) && flapPosn < 2 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 15
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_15.wav", 1, "Flaps 15");
                                    FSUIPCConnection.SendControlToFS(65599, 1);
                                }
                                if (IAS < (vRef + 50) && flapPosn < 3 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 20
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_20.wav", 1, "Flaps 20");
                                    FSUIPCConnection.SendControlToFS(65601, 1);
                                }
                                if (IAS < (vRef + 20) && flapPosn < 4 && FlightData.Flags.isFlapSet3Final == false && arvFlaps >= 40) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_40.wav", 1, "Flaps 40");
                                    FSUIPCConnection.SendControlToFS(65603, 1);
                                }
                                break;

                            #endregion

                            #region FSLabs B737
                            case "PMDG737":
                                // This lever LVar reads on a wider scale: the stages compare
                                // against 30, 50, 60, 70 and 80. Each detent is commanded through
                                // SinglePushSwitch with its own number.
                                if (vRef < 100) vRef = 135;
                                flapPosn = (FSUIPCConnection.ReadLVar("switch_714_73X"));
                                if (IAS < (vRef + 80) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    PMDG.SinglePushSwitch(714201, 0);
                                }
                                if (IAS < (vRef + 60) && flapPosn < 30 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 5
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_5.wav", 1, "Flaps 5");
                                    PMDG.SinglePushSwitch(714401, 0);
                                }
                                if (IAS < (vRef + 50) && flapPosn < 50 && FlightData.Flags.isFlapSet3Final == false) //Set Flaps 15
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_15.wav", 1, "Flaps 15");
                                    PMDG.SinglePushSwitch(714601, 0);
                                }

                                // The later stages here also need the landing gear value above
                                // 100. The gear section below only lowers the gear while that
                                // value is under 100, so these stages wait until the gear value
                                // has risen.
                                if (MainWindow.acftLndgGear.Value > 100)
                                {
                                    if (IAS < (vRef + 40) && flapPosn < 60 && FlightData.Flags.isFlapSet4Final == false && arvFlaps >= 25) //Set Flaps 25
                                    {
                                        FlightData.Flags.isFlapSet4Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_25.wav", 1, "Flaps 25");
                                        PMDG.SinglePushSwitch(714701, 0);
                                    }
                                    // Flaps 30 needs arvFlaps of 30 or more, while flaps 40 needs
                                    // exactly 40. An arrival setting of 25 therefore stops after
                                    // flaps 25.
                                    if (IAS < (vRef + 30) && flapPosn < 70 && FlightData.Flags.isFlapSet5Final == false && arvFlaps >= 30) //Set Flaps 30
                                    {
                                        FlightData.Flags.isFlapSet5Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_30.wav", 1, "Flaps 30");
                                        PMDG.SinglePushSwitch(714801, 0);
                                    }
                                    if (IAS < (vRef + 25) && flapPosn < 80 && FlightData.Flags.isFlapSet6Final == false && arvFlaps == 40) //Set Flaps 40
                                    {
                                        FlightData.Flags.isFlapSet6Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_40.wav", 1, "Flaps 40");
                                        // The last stage sends a numbered control with 0 as its
                                        // parameter instead of a switch push. It is the same
                                        // number other profiles use for their final stage.
                                        FSUIPCConnection.SendControlToFS(65603, 0);
                                    }
                                }
                                break;

                            #endregion

                            #region FSLabs B777
                            case "PMDG777":
                                // PMDG777 stages at vRef plus 80, 60, 40 and 30 knots. The stages
                                // for 25 and 30 also need the gear value above 100 and the
                                // matching arrival setting.
                                if (vRef < 100) vRef = 150;
                                flapPosn = (FSUIPCConnection.ReadLVar("switch_507_a"));
                                if (IAS < (vRef + 80) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    PMDG.SinglePushSwitch(507201, 0);
                                }
                                if (IAS < (vRef + 60) && flapPosn < 20 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 5
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_5.wav", 1, "Flaps 5");
                                    PMDG.SinglePushSwitch(507301, 0);
                                }
                                if (IAS < (vRef + 40) && flapPosn < 30 && FlightData.Flags.isFlapSet3Final == false) //Set Flaps 15
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_15.wav", 1, "Flaps 15");
                                    PMDG.SinglePushSwitch(507401, 0);
                                }
                                if (IAS < (vRef + 30) && flapPosn < 40 && FlightData.Flags.isFlapSet4Final == false) //Set Flaps 20
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_20.wav", 1, "Flaps 20");
                                    PMDG.SinglePushSwitch(507501, 0);
                                }

                                if (MainWindow.acftLndgGear.Value > 100)
                                {
                                    if (IAS < (vRef + 25) && flapPosn < 50 && FlightData.Flags.isFlapSet5Final == false && arvFlaps >= 25) //Set Flaps 25
                                    {
                                        FlightData.Flags.isFlapSet5Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_25.wav", 1, "Flaps 25");
                                        PMDG.SinglePushSwitch(507601, 0);
                                    }
                                    if (IAS < (vRef + 20) && flapPosn < 60 && FlightData.Flags.isFlapSet6Final == false && arvFlaps == 30) //Set Flaps 30
                                    {
                                        FlightData.Flags.isFlapSet6Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_30.wav", 1, "Flaps 30");
                                        FSUIPCConnection.SendControlToFS(65603, 0);
                                    }
                                }
                                break;

                            #endregion

                            #region FlightSimLabs B787
                            case "MSFS787":
                                if (vRef < 100) vRef = 150;
                                // MSFS787 reads and writes MainWindow.acftFlapHandleIndex
                                // directly, so the values written are handle indexes rather than
                                // degrees.
                                flapPosn = (MainWindow.acftFlapHandleIndex.Value);
                                if (IAS < (vRef + 80) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    MainWindow.acftFlapHandleIndex.Value = 1;
                                }
                                if (IAS < (vRef + 60) && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 5
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_5.wav", 1, "Flaps 5");
                                    MainWindow.acftFlapHandleIndex.Value = 2;
                                }
                                if (IAS < (vRef + 40) && flapPosn < 4 && FlightData.Flags.isFlapSet3Final == false) //Set Flaps 15
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_15.wav", 1, "Flaps 15");
                                    MainWindow.acftFlapHandleIndex.Value = 4;
                                }
                                // From this stage on there is no flapPosn guard. Only the stage
                                // flag stops a repeat, so the stage can command a handle index
                                // even when the lever already sits further down.
                                if (IAS < (vRef + 30) && FlightData.Flags.isFlapSet4Final == false) //Set Flaps 20
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_20.wav", 1, "Flaps 20");
                                    // The handle index depends on the empty-weight reading.
                                    // Example: empty weight 300000 with flapPosn 4 gives index 7.
                                    // Empty weight 200000 with flapPosn 4 gives index 5. If the
                                    // lever is already at or past the chosen index, nothing is
                                    // written, but the flag is still set.
                                    if(FsuipcMgt.CalculatedData.acftEmptyWeight > 290000 && flapPosn < 7) MainWindow.acftFlapHandleIndex.Value = 7; else if (flapPosn < 5) MainWindow.acftFlapHandleIndex.Value = 5;
                                }

                                if (MainWindow.acftLndgGear.Value > 100)
                                {
                                    if (IAS < (vRef + 25) && FlightData.Flags.isFlapSet5Final == false && arvFlaps >= 25) //Set Flaps 25
                                    {
                                        FlightData.Flags.isFlapSet5Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_25.wav", 1, "Flaps 25");
                                        // Uses the same weight split as the previous stage: index
                                        // 8 above 290000 empty weight, otherwise index 6, each
                                        // written only when the lever is below it.
                                        if (FsuipcMgt.CalculatedData.acftEmptyWeight > 290000 && flapPosn < 8) MainWindow.acftFlapHandleIndex.Value = 8; else if (flapPosn < 6) MainWindow.acftFlapHandleIndex.Value = 6;

                                    }
                                    if (IAS < (vRef + 20) && FlightData.Flags.isFlapSet6Final == false && arvFlaps == 30) //Set Flaps 30
                                    {
                                        FlightData.Flags.isFlapSet6Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_30.wav", 1, "Flaps 30");
                                        FSUIPCConnection.SendControlToFS(65603, 0);
                                    }
                                }

                                break;

                            #endregion

                            #region HiFi B737-NG 
                            case "IFLY737":

                                if (vRef < 100) vRef = 135;
                                // SetFlaps takes the same scale this LVar reports, so each stage
                                // passes the value that the next stage's guard checks against: 10,
                                // 30, 50, 60 and 70.
                                flapPosn = FSUIPCConnection.ReadLVar("VC_FLAP_Lever_VAL");
                                if (IAS < (vRef + 80) && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    Controls_Actions.IFLY.SetFlaps(10);
                                }
                                if (IAS < (vRef + 60) && flapPosn < 30 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 5
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_5.wav", 1, "Flaps 5");
                                    Controls_Actions.IFLY.SetFlaps(30);
                                }
                                if (IAS < (vRef + 50) && flapPosn < 50 && FlightData.Flags.isFlapSet3Final == false) //Set Flaps 15
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_15.wav", 1, "Flaps 15");
                                    Controls_Actions.IFLY.SetFlaps(50);
                                }

                                if (MainWindow.acftLndgGear.Value > 100)
                                {
                                    if (IAS < (vRef + 40) && flapPosn < 60 && FlightData.Flags.isFlapSet4Final == false && arvFlaps >= 25) //Set Flaps 25
                                    {
                                        FlightData.Flags.isFlapSet4Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_25.wav", 1, "Flaps 25");
                                        Controls_Actions.IFLY.SetFlaps(60);
                                    }
                                    if (IAS < (vRef + 30) && flapPosn < 70 && FlightData.Flags.isFlapSet5Final == false && arvFlaps >= 30) //Set Flaps 30
                                    {
                                        FlightData.Flags.isFlapSet5Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_30.wav", 1, "Flaps 30");
                                        Controls_Actions.IFLY.SetFlaps(70);
                                    }
                                    if (IAS < (vRef + 25) && flapPosn < 80 && FlightData.Flags.isFlapSet6Final == false && arvFlaps == 40) //Set Flaps 40
                                    {
                                        FlightData.Flags.isFlapSet6Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_40.wav", 1, "Flaps 40");
                                        FSUIPCConnection.SendControlToFS(65603, 0);
                                    }
                                }
                                break;
                            #endregion

                            #region Aerosoft CRJ-700
                            case "AEROCRJ":
                                // AEROCRJ thresholds are fixed airspeeds from 200 down to 160
                                // knots in steps of 10 and do not depend on vRef.
                                if (vRef < 100) vRef = 125;

                                // The LVar takes detent indexes 1 to 5, while the spoken calls
                                // name degrees. Writing index 2 is announced as flaps 8, and index
                                // 3 as flaps 20.
                                flapPosn = (FSUIPCConnection.ReadLVar("ASCRJ_FLAPS_SET"));
                                if (IAS < 200 && flapPosn < 1 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 1, 0);
                                }
                                if (IAS < 190 && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 2
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_8.wav", 1, "Flaps 8");
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 2, 0);
                                }
                                if (IAS < 180 && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false) //Set Flaps 3
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_20.wav", 1, "Flaps 20");
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 3, 0);
                                }
                                // Index 4 needs an arrival setting of 30 or more, and index 5
                                // needs exactly 45, so the arrival value here is in degrees.
                                if (IAS < 170 && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps >= 30) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_30.wav", 1, "Flaps 30");
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 4, 0);
                                }
                                if (IAS < 160 && flapPosn < 5 && FlightData.Flags.isFlapSet5Final == false && arvFlaps == 45) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet5Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_45.wav", 1, "Flaps 45");
                                    FsuipcMgt.SetLvar("ASCRJ_FLAPS_SET", 5, 0);
                                }
                                break;

                            #endregion

                            #region FSSim E-170 series
                            case "FSSERJ":
                                if (vRef < 100) vRef = 125;
                                // FSSERJ uses fixed thresholds from 210 down to 160 knots and
                                // handle indexes 1 to 6. arvFlaps is on the index scale: 4 or more
                                // allows index 4, 5 or more allows index 5, exactly 6 allows index
                                // 6.
                                flapPosn = (MainWindow.acftFlapHandleIndex.Value);
                                if (IAS < 210 && flapPosn < 1 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 1
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_1.wav", 1, "Flaps 1");
                                    MainWindow.acftFlapHandleIndex.Value = 1;
                                }
                                if (IAS < 200 && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 2
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_2.wav", 1, "Flaps 2");
                                    MainWindow.acftFlapHandleIndex.Value = 2;
                                }
                                if (IAS < 190 && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false) //Set Flaps 3
                                {
                                    FlightData.Flags.isFlapSet3Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_3.wav", 1, "Flaps 3");
                                    MainWindow.acftFlapHandleIndex.Value = 3;
                                }
                                if (IAS < 180 && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps >= 4) //Set Flaps 4
                                {
                                    FlightData.Flags.isFlapSet4Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_4.wav", 1, "Flaps 4");
                                    MainWindow.acftFlapHandleIndex.Value = 4;
                                }
                                if (IAS < 170 && flapPosn < 5 && FlightData.Flags.isFlapSet5Final == false && arvFlaps >= 5) //Set Flaps 5
                                {
                                    FlightData.Flags.isFlapSet5Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_5.wav", 1, "Flaps 5");
                                    MainWindow.acftFlapHandleIndex.Value = 5;
                                }
                                if (IAS < 160 && flapPosn < 6 && FlightData.Flags.isFlapSet6Final == false && arvFlaps == 6) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet6Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_Full.wav", 1, "Flaps 6");
                                    MainWindow.acftFlapHandleIndex.Value = 6;
                                }
                                break;

                            #endregion

                            #region FSS ATR72-500
                            case "MSFSATR":
                                if (vRef < 100) vRef = 115;
                                flapPosn = MainWindow.acftFlapHandleIndex.Value;

                                // Both MSFSATR stages depend on arvFlaps. The first needs 15 or
                                // more, so an arrival setting below 15 leaves the flaps alone. The
                                // second needs exactly 30 and writes handle index 6 directly.
                                if (IAS < 165 && flapPosn < 1 && FlightData.Flags.isFlapSet1Final == false && arvFlaps >= 15) //Set Flaps 15
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_15.wav", 1, "Flaps 15");
                                    MainWindow.acftFlapHandleIndex.Value = 1;
                                }
                                if (IAS < 135 && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false && arvFlaps == 30) //Set Flaps FULL
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_Full.wav", 1, "Flaps 30");
                                    MainWindow.acftFlapHandleIndex.Value = 6;
                                }
                                break;

                            #endregion

                            #region JustFlight BAe 146
                            case "JF146":
                                if (vRef < 100) vRef = 125;
                                // JF146 writes lever positions 1 to 4 into the same LVar it reads.
                                // The last two positions also need the gear value above 100, and
                                // an arrival setting of at least 30 or exactly 33 respectively.
                                flapPosn = FSUIPCConnection.ReadLVar("PED_MID_Flap_lever");
                                if (IAS < 200 && flapPosn == 0 && FlightData.Flags.isFlapSet1Final == false) //Set Flaps 18
                                {
                                    FlightData.Flags.isFlapSet1Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_18.wav", 1, "Flaps 18");
                                    FsuipcMgt.SetLvar("PED_MID_Flap_lever", 1, 0);
                                }
                                if (IAS < 175 && flapPosn < 2 && FlightData.Flags.isFlapSet2Final == false) //Set Flaps 24
                                {
                                    FlightData.Flags.isFlapSet2Final = true;
                                    await SoundPlayer.PlaySoundHelper("Capt\\Flaps_24.wav", 1, "Flaps 24");
                                    FsuipcMgt.SetLvar("PED_MID_Flap_lever", 2, 0);
                                }
                                if (MainWindow.acftLndgGear.Value > 100)
                                {
                                    if (IAS < 165 && flapPosn < 3 && FlightData.Flags.isFlapSet3Final == false && arvFlaps >= 30) //Set Flaps 30
                                    {
                                        FlightData.Flags.isFlapSet3Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_30.wav", 1, "Flaps 30");
                                        FsuipcMgt.SetLvar("PED_MID_Flap_lever", 3, 0);
                                    }
                                    if (IAS < 140 && flapPosn < 4 && FlightData.Flags.isFlapSet4Final == false && arvFlaps == 33) //Set Flaps FULL
                                    {
                                        FlightData.Flags.isFlapSet4Final = true;
                                        await SoundPlayer.PlaySoundHelper("Capt\\Flaps_33.wav", 1, "Flaps 33");
                                        FsuipcMgt.SetLvar("PED_MID_Flap_lever", 4, 0);
                                    }
                                }
                                break;
                            #endregion

                            #region VCockpitExtended / SMDG / DEFAULT
                            case "DEFAULT":

                                // The DEFAULT profile schedules flaps by engine type, and only the
                                // values 1 and 5 are handled. It keeps one shared speed,
                                // FlightData.DefaultAcft.calcFlapSpeed, across passes, where 0
                                // means the schedule has not started or has finished.
                                switch (MainWindow.engType1Jet5Turbo.Value)
                                {
                                    case 1:
                                        // Jets over 90000 empty weight get the first notch below
                                        // 225 knots, and each further notch comes 10 knots lower.
                                        // Example: IAS 220 gives notch 1, and the speed becomes
                                        // 210. Later passes at 205 and 195 add notches and drop it
                                        // to 200, then 190. This continues until the handle index
                                        // reaches the total flap positions.
                                        if (FsuipcMgt.CalculatedData.acftEmptyWeight > 90000)
                                        {
                                            // Starting needs both the handle at index 0 and
                                            // calcFlapSpeed at 0. After the schedule ends and
                                            // resets to 0, the handle is no longer at 0, so it
                                            // does not restart.
                                            if (MainWindow.acftFlapHandleIndex.Value == 0 && IAS < 225 && FlightData.DefaultAcft.calcFlapSpeed == 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = 210;
                                            }
                                            // This can also fire in the same pass as the first
                                            // notch when IAS is already below the new speed.
                                            // Example: at 190 knots, a second increment follows at
                                            // once and the speed drops to 200.
                                            if (MainWindow.acftFlapHandleIndex.Value != MainWindow.acftTotalFlapPosn.Value && IAS < FlightData.DefaultAcft.calcFlapSpeed && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = FlightData.DefaultAcft.calcFlapSpeed - 10;
                                            }
                                            // Once the handle index equals the total positions,
                                            // the speed resets to 0, which stops further
                                            // increments.
                                            if (MainWindow.acftFlapHandleIndex.Value == MainWindow.acftTotalFlapPosn.Value && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FlightData.DefaultAcft.calcFlapSpeed = 0;
                                            }

                                        }
                                        else
                                        {
                                            // Lighter jets start below 200 knots with a first
                                            // speed of 190, then drop 10 knots per notch in the
                                            // same way.
                                            if (MainWindow.acftFlapHandleIndex.Value == 0 && IAS < 200 && FlightData.DefaultAcft.calcFlapSpeed == 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = 190;
                                            }
                                            if (MainWindow.acftFlapHandleIndex.Value != MainWindow.acftTotalFlapPosn.Value && IAS < FlightData.DefaultAcft.calcFlapSpeed && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = FlightData.DefaultAcft.calcFlapSpeed - 10;
                                            }
                                            if (MainWindow.acftFlapHandleIndex.Value == MainWindow.acftTotalFlapPosn.Value && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FlightData.DefaultAcft.calcFlapSpeed = 0;
                                            }
                                        }
                                        break;

                                    case 5:
                                        // Engine type 5 over 20000 empty weight starts below 180
                                        // knots with 170 as the first speed and steps of 10.
                                        // Lighter ones start below 135 with 130, in steps of 5:
                                        // notches at 130, 125, 120 and so on.
                                        if (FsuipcMgt.CalculatedData.acftEmptyWeight > 20000)
                                        {
                                            if (MainWindow.acftFlapHandleIndex.Value == 0 && IAS < 180 && FlightData.DefaultAcft.calcFlapSpeed == 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = 170;
                                            }
                                            if (MainWindow.acftFlapHandleIndex.Value != MainWindow.acftTotalFlapPosn.Value && IAS < FlightData.DefaultAcft.calcFlapSpeed && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = FlightData.DefaultAcft.calcFlapSpeed - 10;
                                            }
                                            if (MainWindow.acftFlapHandleIndex.Value == MainWindow.acftTotalFlapPosn.Value && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FlightData.DefaultAcft.calcFlapSpeed = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (MainWindow.acftFlapHandleIndex.Value == 0 && IAS < 135 && FlightData.DefaultAcft.calcFlapSpeed == 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = 130;
                                            }
                                            if (MainWindow.acftFlapHandleIndex.Value != MainWindow.acftTotalFlapPosn.Value && IAS < FlightData.DefaultAcft.calcFlapSpeed && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FSUIPCConnection.SendControlToFS(FsControl.FLAPS_INCR, 1);
                                                FlightData.DefaultAcft.calcFlapSpeed = FlightData.DefaultAcft.calcFlapSpeed - 5;
                                            }
                                            if (MainWindow.acftFlapHandleIndex.Value == MainWindow.acftTotalFlapPosn.Value && FlightData.DefaultAcft.calcFlapSpeed != 0)
                                            {
                                                FlightData.DefaultAcft.calcFlapSpeed = 0;
                                            }
                                        }
                                        break;
                                }

                                break;
                                #endregion
                        }
                    }
                }

                #endregion 

                #region Set Approach mode

                // The engagement check runs on every pass, even when the height condition below is
                // false. It is read before the flag is tested.
                var apprModeEng = AcftSystemStatus.AutoPilot.ApprModeChk();  //Check if approach mode is already engaged...uses AP subsystem to check.
                int aprModeAgl = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_EngageApprModeAgl);
                // A height of zero or less disables this section. With 1500, it runs once, on the
                // first pass below 1500 ft radar altitude.
                if (aprModeAgl > 0 && RadAlt < aprModeAgl && FlightData.Flags.isApproachModeSetFinal == false) 
                {

                    FlightData.Flags.isApproachModeSetFinal = true;
                    // The flag is set before this return, so the early exit happens at most once.
                    // The return ends the whole pass, so the autopilot, autothrottle, gear and
                    // minimums sections are only checked on the next call.
                    if (apprModeEng == true) return;

                    await SoundPlayer.PlaySoundHelper("Capt\\Approach_Mode.wav", 1, "Approach Mode").ConfigureAwait(false);
                    // The delay separates the spoken call from the button action. Every profile's
                    // action below runs after it.
                    await Task.Delay(500).ConfigureAwait(false);

                    switch (FlightData.CurrentInfo.acftProfileLoaded) {
                        #region FENIX320
                        case "FENA320":
                            // The button is only worked while I_FCU_APPR reads 0. The switch LVar
                            // is stepped twice, 500 ms apart, from its current value. Example: 0
                            // becomes 1, then 2.
                            if (FSUIPCConnection.ReadLVar("I_FCU_APPR") == 0) {
                                double iFcu_Appr = (FSUIPCConnection.ReadLVar("S_FCU_APPR")); //Approach Mode Switch state either 0 or 1
                                FsuipcMgt.SetLvar("S_FCU_APPR", iFcu_Appr + 1, 0);
                                await Task.Delay(500).ConfigureAwait(false);
                                FsuipcMgt.SetLvar("S_FCU_APPR", iFcu_Appr + 2, 0);
                            }
                            break;
                        #endregion

                        #region FLYBY320
                        case "FBWA320":
                            if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_LIGHT_ON") == 0) {
                                FSUIPCConnection.SendControlToFS(65724, 1); //Approach Mode Switch Off to On
                            }
                            break;
                        case "FBWA380":
                            // FBWA380 tests a different mode LVar than FBWA320 but sends the same
                            // numbered control.
                            if (FSUIPCConnection.ReadLVar("A32NX_FCU_APPR_MODE_ACTIVE") == 0) {
                                FSUIPCConnection.SendControlToFS(65724, 1); //Approach Mode Switch Off to On
                            }
                            break;
                        #endregion

                        #region ToLiss I-A350X
                        case "INIA330":  //Using 350 for this one as it doesn't have a visual apr button...have to use LVAR.
                        case "INIA350":
                            // Both INI profiles use MainWindow.approachHold as the engaged test.
                            // The write skips the value test that the plain SetLvar path uses.
                            if (MainWindow.approachHold.Value == 0) {
                                FsuipcMgt.SetLvarNoValueTest("INI_APPROACH_BUTTON", 1, 0); //Approach Mode Switch On Pulse 
                            }
                            break;

                        case "INIA310":
                            // INIA310 and INIA300 test differently named land-light LVars but
                            // press the same AP7_BUTTON LVar.
                            if (FSUIPCConnection.ReadLVar("A310_MCU_LAND_LIGHT") == 0) {
                                FsuipcMgt.SetLvar("AP7_BUTTON", 1, 0); //Approach Mode Switch On Pulse 
                            }
                            break;

                        case "INIA300":
                            if (FSUIPCConnection.ReadLVar("INI_MCU_LAND_LIGHT") == 0) {
                                FsuipcMgt.SetLvar("AP7_BUTTON", 1, 0); //Approach Mode Switch On Pulse 
                            }
                            break;

                        #endregion

                        #region FlightSimLabs B787
                        case "MSFS787":                       
                        case "DEFAULT":
                            // Sends the numbered control only while approachHold reads 0.
                            if(MainWindow.approachHold.Value == 0) { FSUIPCConnection.SendControlToFS(65806, 1); } //APP
                            break;
                        #endregion

                        #region FSLabs B737
                        case "PMDG737":

                            // Pushes the switch only while switch_3931_73X reads 0.
                            if (FSUIPCConnection.ReadLVar("switch_3931_73X") == 0) {
                               
                                Controls_Actions.PMDG.SinglePushSwitch(39301, 0); //Approach Mode Switch On
                            }
                            break;

                        #endregion

                        #region FSLabs B777
                        case "PMDG777":

                            if (FSUIPCConnection.ReadLVar("switch_2281_a") == 0) {
                                
                                PMDG.SinglePushSwitch(22801, 0); //Approach Mode Switch On
                            }
                            break;

                        #endregion

                        #region HiFi B737-NG  MCP_APP_ACTIVE is wrong..use SimVar VC_APP_SW_LIGHT_VAL
                        case "IFLY737":
                            if (FSUIPCConnection.ReadLVar("VC_APP_SW_LIGHT_VAL") == 0) {          
                                FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 53, 1); //Approach Mode Switch On
                            }
                            break;

                        #endregion

                        #region Aerosoft CRJ-700
                        case "AEROCRJ":
                            // Each of these profiles tests an indicator LVar and writes a separate
                            // button LVar only while the indicator reads 0.
                            if (FSUIPCConnection.ReadLVar("ASCRJ_FCP_APPR_LED") == 0) {
                                FsuipcMgt.SetLvar("ASCRJ_FCP_APPR", 1, 0); //Approach Mode Switch On
                            }
                                break;

                        #endregion

                        #region FSSim E-170 series
                        case "FSSERJ":
                            if (FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_APR_HOLD_ON") == 0) {
                                FsuipcMgt.SetLvar("FSS_EXX_EVT_AP_APR_HOLD_TOGGLE", 1, 0); //Approach Mode Switch On
                            }
                            break;
                        #endregion

                        #region FSS ATR72-500
                        case "MSFSATR":
                            if (FSUIPCConnection.ReadLVar("MSATR_FGCP_APP") == 0) {
                                FsuipcMgt.SetLvar("MSATR_FGCP_APP", 1, 0);
                            }
                            break;
                        #endregion

                        #region JustFlight BAe 146
                        case "JF146":
                            // JF146 works its button by name through PushButton rather than by
                            // writing the light LVar it reads.
                            if (FSUIPCConnection.ReadLVar("MCP_Mode_GSL_il") == 0) {
                                Controls_Actions.PushButton("MCP_Mode_GSL_IsDown");
                            }
                            break;
                        #endregion

                        // Profiles not listed still hear the approach mode call and get the flag
                        // set, but receive no control.
                        default:
                            break;
                    }
                }
                #endregion

                #region Disconnect AutoPilot
                // Evaluated on every pass before the height check, like the approach mode check
                // above.
                var apEng = AcftSystemStatus.AutoPilot.AutoPilotChk();  //Check if autopilot is already engaged
                int apAgl = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_DisconnectAutoPilotAgl);
                if (apAgl > 0 && RadAlt < apAgl && FlightData.Flags.isAutoPilotSetFinal == false) 
                {
                    
                    FlightData.Flags.isAutoPilotSetFinal = true;
                    // The flag is already set, so when the autopilot is off this early exit
                    // happens once. It ends the pass, so autothrottle, gear and minimums are
                    // checked on the next call.
                    if (apEng == false) return;
                    await SoundPlayer.PlaySoundHelper("Capt\\AutoPilot_Off.wav", 1, "AutoPilot Off").ConfigureAwait(false);
                    await Task.Delay(500).ConfigureAwait(false);

                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        #region PilotsVC FENIX320
                        case "FENA320":

                            // The form "x > 0 is true" parses as "(x > 0) is true", which is
                            // simply x > 0. The same pattern recurs through the autopilot and
                            // autothrottle sections.
                            if ((FSUIPCConnection.ReadLVar("I_FCU_AP1")) > 0 is true || (FSUIPCConnection.ReadLVar("I_FCU_AP2")) > 0 is true) {

                                // Both switch states are read before any press, so the second
                                // disconnect steps from its pre-press value. Thread.Sleep blocks
                                // the running thread for 500 ms per engaged autopilot, about 1 s
                                // when both are engaged.
                                double iFcu_Ap1 = (FSUIPCConnection.ReadLVar("S_FCU_AP1")); //Disengage Autopilot states either 0 or 1
                                double iFcu_Ap2 = (FSUIPCConnection.ReadLVar("S_FCU_AP2"));

                                if ((FSUIPCConnection.ReadLVar("I_FCU_AP1")) > 0 is true)
                                {
                                    FsuipcMgt.SetLvar("S_FCU_AP1", iFcu_Ap1 + 1, 0);
                                    System.Threading.Thread.Sleep(500);
                                    FsuipcMgt.SetLvar("S_FCU_AP1", iFcu_Ap1 + 2, 0);
                                }
                                if ((FSUIPCConnection.ReadLVar("I_FCU_AP2")) > 0 is true)
                                {
                                    FsuipcMgt.SetLvar("S_FCU_AP2", iFcu_Ap2 + 1, 0);
                                    System.Threading.Thread.Sleep(500);
                                    FsuipcMgt.SetLvar("S_FCU_AP2", iFcu_Ap2 + 2, 0);
                                }

                            }
                            break;
                        #endregion

                        #region FLYBY320
                        case "FBWA320":
                        case "FBWA380":
                            // Either autopilot being active sends one AUTOPILOT_OFF control with
                            // parameter 0.
                            if ((FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_1_ACTIVE")) > 0 is true || (FSUIPCConnection.ReadLVar("A32NX_AUTOPILOT_2_ACTIVE")) > 0 is true)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 0);  //Autopilot off
                            }
                            break;
                        #endregion

                        #region LHA
                        case "INIA310":
                            if ((FSUIPCConnection.ReadLVar("A310_ap1_on")) > 0 is true || (FSUIPCConnection.ReadLVar("A310_ap2_on")) > 0 is true)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 0);  //Autopilot off
                            }
                            break;
                        case "INIA330":
                        case "INIA350":
                        case "INIA300":
                            // These three profiles test up to three autopilot LVars and disconnect
                            // with the same single control when any of them is above 0.
                            if ((FSUIPCConnection.ReadLVar("INI_ap1_on")) > 0 is true || (FSUIPCConnection.ReadLVar("INI_ap2_on")) > 0 is true|| (FSUIPCConnection.ReadLVar("INI_ap_on")) > 0 is true)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 0);  //Autopilot off
                            }
                            break;
                        #endregion

                        #region FlightSimLabs B787 / FSS ATR72-500 / DEFAULT
                        case "MSFS787":
                        case "MSFSATR":
                        case "DEFAULT":
                            // Any nonzero autoPilotMaster value sends AUTOPILOT_OFF, here with
                            // parameter 1.
                            if (MainWindow.autoPilotMaster.Value != 0)
                            {
                                FSUIPCConnection.SendControlToFS(FsControl.AUTOPILOT_OFF, 1); //should at least disconnect basic PMS50-GNS430 Autopilot 
                            }
                            break;
                        #endregion

                        #region FSLabs B737
                        case "PMDG737":
                            if ((FSUIPCConnection.ReadLVar("switch_4021_73X")) > 0 is true || (FSUIPCConnection.ReadLVar("switch_4031_73X")) > 0 is true)
                            {
                                // Both engage switches are toggled with target 0, and the last
                                // argument differs between them (0 and 1). SinglePushSwitch 34501
                                // follows, and the same number is pushed after the autothrottle
                                // toggle below.
                                PMDG.ToggleSwitch("switch_4021_73X", 0, 40201, 0);  //Autopilot engage L/R switch...On/Off
                                PMDG.ToggleSwitch("switch_4031_73X", 0, 40301, 1);
                                PMDG.SinglePushSwitch(34501, 0);
                            }
                            break;
                        #endregion
                        
                        #region FSLabs B777
                        case "PMDG777":
                            if ((FSUIPCConnection.ReadLVar("switch_2031_a")) > 0)
                            {
                                    PMDG.SinglePushSwitch(20301);  //Autopilot engage switch...On/Off
                            }
                            break;
                        #endregion

                        #region HiFi B737-NG
                        case "IFLY737":
                            if ((FSUIPCConnection.ReadLVar("VC_AP_1_Indicators_Light_VAL")) > 0 is true || (FSUIPCConnection.ReadLVar("VC_AP_2_Indicators_Light_VAL")) > 0 is true)
                            {
                                // The trigger LVar receives code 79 twice, first with 1 as the
                                // last argument and then with 0.
                                FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 79, 1); //AP ON
                                FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 79, 0);
                            }
                            break;
                        #endregion

                        #region Aerosoft CRJ-700
                        case "AEROCRJ":
                            if ((FSUIPCConnection.ReadLVar("ASCRJ_FCP_AP_ENG_LED")) > 0 is true)
                            {
                                // AEROCRJ, FSSERJ and JF146 each test an engaged indicator and
                                // then write or push a separate disconnect control.
                                FsuipcMgt.SetLvar("ASCRJ_FCP_AP_DISC", 1, 0);
                            }
                            break;
                        #endregion

                        #region FSSim E-170 series
                        case "FSSERJ":
                            if ((FSUIPCConnection.ReadLVar("FSS_EXX_EVT_AP_ON")) > 0 is true)
                            {
                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AP", 0, 0);
                            }
                            break;
                        #endregion

                        #region JustFlight BAe 146
                        case "JF146":
                            if ((FSUIPCConnection.ReadLVar("MCP_Mode_AP_il")) > 0 is true)
                            {
                                Controls_Actions.PushButton("PED_AFT_AP_In_IsDown");
                            }
                            break;
                        #endregion

                        default:
                            break;
                    }
                }
                #endregion

                #region Disconnect AutoThrottle
                int atAgl = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_DisconnectAutoThrottleAgl);
                // Unlike the autopilot section, this one has no engaged check before the call. The
                // sound plays on crossing the height for every profile, including FENA320,
                // FBWA320, AEROCRJ and JF146, which fall to default and send nothing.
                if (atAgl > 0 && RadAlt < atAgl && FlightData.Flags.isAutoThrottleSetFinal == false)
                {    

                        FlightData.Flags.isAutoThrottleSetFinal = true;
                        await SoundPlayer.PlaySoundHelper("Capt\\Auto_Throttle_Off.wav", 1, "Auto Throttle Off").ConfigureAwait(false);
                        await Task.Delay(500).ConfigureAwait(false);

                    switch (FlightData.CurrentInfo.acftProfileLoaded)
                    {
                        #region FSLabs B737
                        case "PMDG737":

                            if ((FSUIPCConnection.ReadLVar("switch_380_73X")) > 0 is true)
                            {
                                PMDG.ToggleSwitch("switch_380_73X", 0, 38001, 0);  //Autothrottle disengage switch...On/Off
                                PMDG.SinglePushSwitch(34501, 0);
                            }
                            break;
                        #endregion

                        #region FSLabs B777
                        case "PMDG777":

                            // Either switch being on toggles both switches toward 0.
                            if ((FSUIPCConnection.ReadLVar("switch_204_a")) > 0 is true || (FSUIPCConnection.ReadLVar("switch_205_a")) > 0 is true)
                            {
                                PMDG.ToggleSwitch("switch_204_a", 0, 20401, 0);  //Autothrottle disengage switch...On/Off
                                PMDG.ToggleSwitch("switch_205_a", 0, 20501, 0);
                            }
                            break;
                        #endregion

                        #region ToLiss A310
                        case "INIA310":

                            // The INI profiles write both master switch LVars to 0 when either one
                            // is above 0.
                            if ((FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch1")) > 0 is true || (FSUIPCConnection.ReadLVar("A310_autothrottle_master_switch2")) > 0 is true)
                            {
                                FsuipcMgt.SetLvar("A310_autothrottle_master_switch1", 0, 0);  //Autothrottle disengage switch...On/Off
                                FsuipcMgt.SetLvar("A310_autothrottle_master_switch2", 0, 0);
                            }
                            break;
                        #endregion

                        #region ToLiss A300
                        case "INIA300":
                            if ((FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch1")) > 0 is true || (FSUIPCConnection.ReadLVar("INI_autothrottle_master_switch2")) > 0 is true)
                            {
                                FsuipcMgt.SetLvar("INI_autothrottle_master_switch1", 0, 0);  //Autothrottle disengage switch...On/Off
                                FsuipcMgt.SetLvar("INI_autothrottle_master_switch2", 0, 0);
                            }
                            break;
                        #endregion

                        #region HiFi B737-NG
                        case "IFLY737":
                            if ((FSUIPCConnection.ReadLVar("VC_AT_SW_VAL")) > 0 is true)
                            {
                                // Codes 2 and 1 are written to the trigger LVar in that order,
                                // each with 0 as the last argument.
                                FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 2, 0);  //A/T switches reset to OFF
                                FsuipcMgt.SetLvarNoValueTest("VC_Automatic_Flight_trigger_VAL", 1, 0);
                            }
                            break;
                        #endregion

                        #region FSSim E-170 series
                        case "FSSERJ":
                            if ((FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_AT")) > 0 is true)
                            {
                                FsuipcMgt.SetLvar("FSS_EXX_FGC_BTN_AT", 0, 0);
                            }
                            break;
                        #endregion

                        #region FlightSimLabs B787
                        case "MSFS787":
                        case "DEFAULT":
                            // Any positive autoThrottle value sends the numbered control with
                            // parameter 1.
                            if (MainWindow.autoThrottle.Value > 0)
                            {
                                FSUIPCConnection.SendControlToFS(67279, 1); 
                            }
                            break;
                        #endregion

                        default:
                            break;
                    }
                }
                #endregion

                #region Extend Gear
                int gearAgl = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_ExtendGearAgl);
                // All five conditions must hold: a height above zero that radar altitude is under,
                // the option on, the flag clear, and the gear value below 100. The flag is set
                // only then, so with the option off the section stays armed. Turning the option on
                // later lowers the gear on the next pass below the height.
                if (gearAgl > 0 && RadAlt < gearAgl && Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_SetLndgGear) == true && FlightData.Flags.isGearSetFinal == false && MainWindow.acftLndgGear.Value < 100)
                {
                    

                        FlightData.Flags.isGearSetFinal = true;
                        await SoundPlayer.PlaySoundHelper("Capt\\Gear_Down.wav", 1, "Gear Down").ConfigureAwait(false);
                        await Task.Delay(500).ConfigureAwait(false);
                        // GEAR_DOWN is sent once, after the call and a 500 ms pause. The gear
                        // value is not checked afterwards.
                        FSUIPCConnection.SendControlToFS(FsControl.GEAR_DOWN, 0);
                    
                }
                #endregion

                #region Call Minimums
                // Minimums of 49 or less never produce a call, which also covers an empty or
                // unparsable arrival value that parses below 50. Example: minimums 200 play the
                // call once, on the first pass with radar altitude under 205 ft.
                int mins = Utility.CheckStringForInt(FlightPlan.Data.Perf_ArvMins);
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.CrewOpts_CallMinimums) == true && mins > 49 && FlightData.Flags.isMinsCalledFinal == false && RadAlt < (mins + 5)) {
                    //call at DA/DH, 5ft offset
                    FlightData.Flags.isMinsCalledFinal = true;
                    await SoundPlayer.PlaySoundHelper("FO\\Minimums.wav", 0, "Minimums").ConfigureAwait(false);
                }
                #endregion



            }

        }
    }
}
