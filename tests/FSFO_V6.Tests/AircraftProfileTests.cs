/*
 * Tests of the aircraft profiles (Aircraft/) as the program joins them: a profile written by
 * WriteProfile, saved as the Editor's Restore saves it, and read back by the checklist runner; and
 * every profile's option list as the Editor joins and splits it. The item handlers
 * (FlowAndChecklistActions) and CheckListAndFlows' dispatch do not load under Mono (they name
 * MainWindow or a page, which are WPF, and SoundPlayer, which holds a System.Speech field), so no
 * test here performs or checks an item. The classes are internal: they are reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class AircraftProfileTests
    {
        static readonly Assembly App = typeof(Utility).Assembly;
        const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // Calls a static method, or reads (no args) / sets (one arg) a static property, of an internal class.
        static object Static(string type, string member, params object[] args)
        {
            var t = App.GetType("FSFO_V6." + type, true);
            var m = t.GetMethod(member, Statics);
            if (m != null) return m.Invoke(null, args);
            var p = t.GetProperty(member, Statics);
            if (args.Length == 1) { p.SetValue(null, args[0]); return null; }
            return p.GetValue(null);
        }

        [Fact]
        public void DefaultProfileWrittenIsReadByTheRunner()
        {
            Utility.flowsChkFolder = Path.Combine(Path.GetTempPath(), "fsfo-profiles-" + Guid.NewGuid().ToString("N"));
            // The silent form: without it WriteProfile asks its questions through a WPF message box.
            var profile = (string)Static("Aircraft.MSFS_Default", "WriteProfile", true);
            // Saved where and as the Editor's Restore saves a base profile (page_editor.xaml.cs).
            Utility.WriteFile(Path.Combine(Path.Combine(Utility.flowsChkFolder, "DEFAULT"), "DEFAULT.dat"), profile);

            Static("Classes.FlightData+CurrentInfo", "acftProfileLoaded", "DEFAULT");
            Static("Classes.FlightData+CurrentInfo", "chkLstLoaded", "DEFAULT");
            Static("Classes.FlightData+CurrentInfo", "flowPhase", "1");
            var log = Static("Classes.Logs", "CurrentFsfoLog");
            log.GetType().GetProperty("CHKFLOWS").SetValue(log, "");
            Static("Classes.CheckListAndFlows", "ChkListFlowIntoString");

            var flows = (string)Static("Classes.CheckListAndFlows", "currentFlows");
            Assert.Contains("1;1;PARKING_BRAKE;ON" + Environment.NewLine, flows);
            Assert.StartsWith("1;2;", (string)Static("Classes.CheckListAndFlows", "currentChklist"));
            // The runner logs every line of the file, of any phase, that is not phase;kind;item;value.
            Assert.Equal("", log.GetType().GetProperty("CHKFLOWS").GetValue(log));
            Directory.Delete(Utility.flowsChkFolder, true);
        }

        [Fact]
        public void EveryProfileOptionSplitsIntoTheEditorsThreeFields()
        {
            var bad = ("DEFAULT;" + Static("Classes.Activation", "AcftTables")).Split(';')
                .SelectMany(acft => ((string)Static("Aircraft.Common_Events", "ProfileOptions")
                                     + (string)Static("Classes.Activation", "AcftProfileOptions", acft))
                    .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(line => { var f = line.Split(';'); return f.Length != 3 || (f[2] != "Yes" && f[2] != "No"); })
                    .Select(line => acft + ": " + line));
            Assert.Empty(bad);
        }
    }
}
