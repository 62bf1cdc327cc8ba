/*
 * Tests of Utility's converters and file helpers as their callers use them, and of its set-up step
 * (SetFsfoEnvironment) in a temporary user folder.
 */
using System;
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class UtilityTests : TempUserFolders
    {
        [Fact]
        public void Converters_ReadStoredTextAsNumbersAndFlags()
        {
            Assert.Equal(145, Utility.CheckStringForInt("145"));
            Assert.Equal(270, Utility.CheckStringForInt("270.8"));     // the fraction is dropped
            Assert.Equal(0, Utility.CheckStringForInt("FL350"));
            Assert.Equal(0, Utility.CheckStringForInt(null));
            Assert.Equal(0.5, Utility.CheckStringForDouble(".5"));     // settings store ".5"
            Assert.Equal(0.7, Utility.CheckStringForDouble("0,7"));
            Assert.Equal(150, "150".CheckStringForInt());              // FEN_A320.FlowAndChecklistActions's extension form
            Assert.Equal(2, Utility.ParseMicrophoneIndex("2: USB Microphone"));
            Assert.Equal(0, Utility.ParseMicrophoneIndex("Default"));
            Assert.True(Utility.CheckStringForBool("True"));
            Assert.True(Utility.CheckStringForBool("true"));           // loading keeps the file's case
            Assert.True(Utility.CheckStringForBool("1"));
            Assert.False(Utility.CheckStringForBool("0"));
            Assert.False(Utility.CheckStringForBool(""));
        }

        [Fact]
        public void Conversions_GiveTheUnitsTheCallersUse()
        {
            Assert.Equal(914, Utility.FeetToMeters(3000));             // callers scale it by 65536
            Assert.Equal(1.944, Utility.MetersPerSecondToKnots(1), 3);
            Assert.InRange(Utility.HaversineDistance(0, 0, 1, 0), 364000, 365500); // 60 NM, in feet
            Assert.Equal("1.5 KB", Utility.FormatSize(1536));
            Assert.True(Utility.TryParseCoordinate("-33.9", out double lat));
            Assert.Equal(-33.9, lat);
            Assert.False(Utility.TryParseCoordinate("181", out _));
        }

        [Fact]
        public void FileHelpers_WriteReplaceAndDeleteAsTheirCallersExpect()
        {
            string file = Path.Combine(Root, "INIA300", "INIA300.dat");
            Utility.WriteFile(file, "first");
            Utility.WriteFile(file, "second");
            Assert.Equal("second", File.ReadAllText(file));

            // A file standing where the folder should be: nothing is written, the log says why.
            Utility.WriteFile(Path.Combine(file, "x.dat"), "data");
            Assert.Contains("WriteFile", Logs.CurrentFsfoLog.ENVIRONMENT);

            // The recorder clears a voice's phrases; a voice with no folder yet is no error.
            foreach (string name in new[] { "a.wav", "b.wav", "keep.txt" })
                File.WriteAllText(Path.Combine(Root, name), "x");
            Utility.DeleteFilesInDir(Root, "*.wav");
            Utility.DeleteFilesInDir(Path.Combine(Root, "missing"), "*.wav");
            Assert.Equal(new[] { "keep.txt" }, Array.ConvertAll(Directory.GetFiles(Root), Path.GetFileName));
        }

        // The set-up step on a new machine, then at a later start over what the user has changed.
        [Fact]
        public void SetFsfoEnvironment_CreatesTheUserFoldersAndKeepsWhatTheUserHas()
        {
            Utility.SetFsfoEnvironment();

            foreach (string name in new[] { "UserData", "FlowsChecklists", "NavData", "Sounds", "Company", "Music", "Safety",
                                            @"Sounds/SAPI", @"Sounds/English1/Capt", @"Sounds/English1/FO", @"Sounds/English1/Crew", @"Sounds/English1/Grnd" })
                Assert.True(Directory.Exists(Path.Combine(Root, name)), name);
            Assert.Contains(Utility.userDataFolder, Logs.CurrentFsfoLog.ENVIRONMENT);
            // The runway builder (002) refuses a folder without runways.csv: an empty one is seeded.
            Assert.Equal("", File.ReadAllText(Path.Combine(Utility.navDataFolder, "runways.csv")));

            string cfg = Path.Combine(Utility.userDataFolder, "default.cfg");
            File.WriteAllText(cfg, "MINE;2;1;30");
            Utility.SetFsfoEnvironment();
            Assert.Equal("MINE;2;1;30", File.ReadAllText(cfg));
        }

        // Issue 11: a second flight in one session jumped from PREFLIGHT to TAXI-OUT on its first tick.
        [Fact]
        public void ResetAllFlags_StartsTheNextFlightBeforeEngineStart()
        {
            Ground_Actions.isEngStarted = true;
            Ground_Actions.isInitialEngStartChkDone = true;

            Utility.ResetAllFlags();

            Assert.False(Ground_Actions.isEngStarted);
            Assert.False(Ground_Actions.isInitialEngStartChkDone);
        }
    }
}
