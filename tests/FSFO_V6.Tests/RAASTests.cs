/*
 * Tests of the runway awareness data: RAAS.LoadNavData reading a runways.csv made here in the runway
 * maker's layout (no header, 13 columns). The ground and air ticks that call out from it read the
 * aircraft's position, heading and ground flag from MainWindow's offsets; MainWindow is a WPF window,
 * which Mono cannot load, so the ticks themselves cannot run here. What they rest on is tested: the
 * airports and runway pairs loaded, and the airport choice (SetActiveAirportIcao) they gate on.
 */
using System.IO;
using System.Reflection;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class RAASTests : TempUserFolders
    {
        public RAASTests() => Directory.CreateDirectory(Utility.navDataFolder);

        private void WriteRunways(params string[] rows) => File.WriteAllLines(Path.Combine(Utility.navDataFolder, "runways.csv"), rows);

        [Fact]
        public void LoadNavData_PairsTheEndsOfEachRunwayAndSkipsUnusableRows()
        {
            WriteRunways(
                "icao,code,lat,lon,elev,hdg,len,ils,width,var,reflat,reflon,offset",  // a header fails the code parse
                "KTST,90,40.000000,-75.000000,100,90.000,8000,0,150,-12.00,40.001000,-74.985000,0",
                "KTST,270,40.000000,-74.971300,100,270.000,8000,110.30,150,-12.00,40.001000,-74.985000,0",
                "KTST,181,40.010000,-74.990000,100,180.000,6000,0,100,-12.00,40.001000,-74.985000,0",  // 18L alone: 36R is built
                "KTST,370,40.0,-75.0,100,0,8000,0,150,0,40.0,-75.0,0",       // runway 37 does not exist
                "KTST,50,40.0,-75.0,100,50,0,0,150,0,40.0,-75.0,0",          // no length
                "KXYZ,90,41.0,-75.0,100,90,8000,0,150");                    // too few columns

            RAAS.LoadNavData();

            Assert.Contains("Loaded runways.csv: airports=1, pairs=2", Logs.CurrentFsfoLog.RAAS);
            Assert.True(RAAS.SetActiveAirportIcao(" ktst "));
            Assert.False(RAAS.SetActiveAirportIcao("KXYZ"));
        }

        // With no airport chosen, the ticks adopt the nearest runway within 15 NM. At 60 degrees north
        // a degree of longitude is 30 NM, so a runway 12 NM west lies two grid cells away.
        [Fact]
        public void NearestRunway_IsFoundEastOrWestAtHighLatitude()
        {
            WriteRunways("KTST,90,60.000000,-74.700000,100,90.000,2000,0,150,0,60.0,-74.7,0");
            RAAS.LoadNavData();

            object nearest = typeof(RAAS).GetMethod("FindNearestPair", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 60.0, -75.10, 15.0 });

            Assert.NotNull(nearest);
            Assert.Equal("KTST", nearest.GetType().GetField("Icao").GetValue(nearest));
        }

        [Fact]
        public void LoadNavData_WithoutTheFile_LeavesNothingToCallOut()
        {
            WriteRunways("KTST,90,40.0,-75.0,100,90,8000,0,150,0,40.0,-75.0,0");
            RAAS.LoadNavData();
            Assert.True(RAAS.SetActiveAirportIcao("KTST"));

            File.Delete(Path.Combine(Utility.navDataFolder, "runways.csv"));
            RAAS.LoadNavData();

            Assert.Contains("ERROR: runways.csv not found", Logs.CurrentFsfoLog.RAAS);
            Assert.False(RAAS.SetActiveAirportIcao("KTST"));
        }
    }
}
