/*
 * Tests of the data files that ship with the program (001_FSFOV6/Data and the pictures), each read
 * by the program's own reader after the set-up step (Utility.SetFsfoEnvironment) has put it where
 * that reader looks, as on a new machine. The recorder's phrase lists and airports.txt are read
 * inside WPF pages, which do not load under Mono, so no test reads them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class DataFilesTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "fsfo-data-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // The set-up step over empty per-user folders, as on a new machine.
        void NewUserSetUp()
        {
            Utility.userBaseDir = root;
            Utility.userDataFolder = Path.Combine(root, "UserData");
            Utility.flowsChkFolder = Path.Combine(root, "FlowsChecklists");
            Utility.navDataFolder = Path.Combine(root, "NavData");
            Utility.soundFolder = Path.Combine(root, "Sounds");
            Utility.companyFolder = Path.Combine(root, "Company");
            Logs.CurrentFsfoLog = new Logs.FSFO_Log();
            Utility.SetFsfoEnvironment();
        }

        [Fact]
        public void DefaultProfileIsWhereTheRunnerOpensIt()
        {
            NewUserSetUp();
            FlightData.CurrentInfo.acftProfileLoaded = "DEFAULT";
            FlightData.CurrentInfo.chkLstLoaded = "DEFAULT";
            FlightData.CurrentInfo.flowPhase = "1";
            typeof(CheckListAndFlows).GetMethod("ChkListFlowIntoString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);

            Assert.Contains("1;1;PARKING_BRAKE;ON" + Environment.NewLine, CheckListAndFlows.currentFlows);
        }

        [Fact]
        public void DefaultCfgGivesTheDefaultAircraftItsFlaps()
        {
            NewUserSetUp();
            // Page_FlightPlan passes the DEFAULT profile's checklist name.
            FlightData.FetchDefaultData("DEFAULT");

            Assert.Equal("5", FlightData.DefaultAcft.flaps3);
            Assert.Equal("30", FlightData.DefaultAcft.landingFlaps2);
            Assert.Equal(1, FlightData.DefaultAcft.lnavEqpmt);
            Assert.Null(Logs.CurrentFsfoLog.FLIGHTPLAN);
        }

        [Fact]
        public void SetUpKeepsWhatTheUserHas()
        {
            NewUserSetUp();
            string cfg = Path.Combine(Utility.userDataFolder, "default.cfg");
            File.WriteAllText(cfg, "MINE;2;1;30");
            Utility.SetFsfoEnvironment();
            Assert.Equal("MINE;2;1;30", File.ReadAllText(cfg));
        }

        [Fact]
        public void FlightPlanReadsTransitionAltitudesAndGates()
        {
            NewUserSetUp();
            // runways.csv is built by the runway maker (002), so the test writes two rows in its form.
            File.WriteAllLines(Path.Combine(Utility.navDataFolder, "runways.csv"), new[]
            {
                "EGLL,271,51.464943,-0.434046,83,271.000,12802,109.5,164,0.00,51.464,-0.46,0",
                "KJFK,41,40.622020,-73.785584,13,31.000,8400,0,200,-13.00,40.63,-73.77,0"
            });
            FlightPlan.FlightDataCalculator.CalculateFlightData("EGLL", "KJFK", "35000", "150");

            Assert.Equal("6000", FlightPlan.Data.FltPln_DepTransAlt);
            Assert.StartsWith("B22;40.6437;-73.7822;", FlightPlan.StoredGateData.ArvGates);
            Assert.DoesNotContain("Error reading transAlt.cfg", Logs.CurrentFsfoLog.FLIGHTPLAN);
            Assert.DoesNotContain("[GATE INFO]", Logs.CurrentFsfoLog.FLIGHTPLAN);
        }

        [Fact]
        public void VatsimSectorsLoadFromTheShippedNavData()
        {
            // The notifier loads VATSIM.dat and Boundaries.geojson once per application domain, so
            // the load runs in a fresh one. Its CheckCenter names SoundPlayer, which does not load
            // under Mono, so the loading is started on its own.
            var domain = AppDomain.CreateDomain("vatsim", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.DoCallBack(LoadShippedSectors);
                Assert.Equal(new[] { 3, 3 }, (int[])domain.GetData("counts"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void LoadShippedSectors()
        {
            Utility.navDataFolder = Path.Combine(Utility.fsfoDataFolder, "NavData");
            RuntimeHelpers.RunClassConstructor(typeof(Vatsim.VatsimStaticNotifier).TypeHandle);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            AppDomain.CurrentDomain.SetData("counts", new[] { "_vatsimInfo", "_boundaries" }
                .Select(f => ((ICollection)typeof(Vatsim.VatsimStaticNotifier).GetField(f, flags).GetValue(null)).Count).ToArray());
        }

        [Fact]
        public void PicturesAreWhereTheXamlAndCodeLookForThem()
        {
            // "Pictures/x.png" in MainWindow.xaml resolves beside mainwindow.baml, and in the code
            // against the application root: both must be the same resource.
            using var stream = typeof(Utility).Assembly.GetManifestResourceStream("FSFO_V6.g.resources");
            var names = new ResourceReader(stream).Cast<DictionaryEntry>().Select(e => (string)e.Key).ToList();

            Assert.Contains("mainwindow.baml", names);
            foreach (var png in new[] { "backGrnd_Main", "btn_Home", "btn_Connected", "btn_Disconnected", "btn_Pause", "btn_Play", "btn_MicOff", "btn_MicOn", "btn_MicPause" })
                Assert.Contains("pictures/" + png.ToLowerInvariant() + ".png", names);
        }
    }
}
