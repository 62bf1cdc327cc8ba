/*
 * Tests of the aircraft profiles (Aircraft/) as the program joins them: the DEFAULT profile written
 * by WriteProfile's silent form, saved by the set-up step where the Editor's Restore saves a base
 * profile, and read back by the checklist runner; and every profile's option list as the Editor
 * joins and splits it. The item handlers (FlowAndChecklistActions) and CheckListAndFlows' dispatch
 * do not load under Mono (they name MainWindow or a page, which are WPF, and SoundPlayer, which
 * holds a System.Speech field), so no test here performs or checks an item.
 */
using System;
using System.Linq;
using System.Reflection;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class AircraftProfileTests : TempUserFolders
    {
        [Fact]
        public void DefaultProfileWrittenIsReadByTheRunner()
        {
            // Writes MSFS_Default.WriteProfile(true) to FlowsChecklists\DEFAULT\DEFAULT.dat.
            Utility.SetFsfoEnvironment();

            FlightData.CurrentInfo.acftProfileLoaded = "DEFAULT";
            FlightData.CurrentInfo.chkLstLoaded = "DEFAULT";
            FlightData.CurrentInfo.flowPhase = "1";
            Logs.CurrentFsfoLog.CHKFLOWS = "";
            typeof(CheckListAndFlows).GetMethod("ChkListFlowIntoString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Contains("1;1;PARKING_BRAKE;ON" + Environment.NewLine, CheckListAndFlows.currentFlows);
            Assert.StartsWith("1;2;", CheckListAndFlows.currentChklist);
            // The runner logs every line of the file, of any phase, that is not phase;kind;item;value.
            Assert.Equal("", Logs.CurrentFsfoLog.CHKFLOWS);
        }

        [Fact]
        public void EveryProfileOptionSplitsIntoTheEditorsThreeFields()
        {
            var bad = ("DEFAULT;" + Activation.AcftTables()).Split(';')
                .SelectMany(acft => (Aircraft.Common_Events.ProfileOptions() + Activation.AcftProfileOptions(acft))
                    .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(line => { var f = line.Split(';'); return f.Length != 3 || (f[2] != "Yes" && f[2] != "No"); })
                    .Select(line => acft + ": " + line));
            Assert.Empty(bad);
        }
    }
}
