/*
 * Tests of the data files that ship with the program (001_FSFOV6/Data), each read by the program's
 * own reader after the set-up step (Utility.SetFsfoEnvironment) has put it where that reader looks,
 * as on a new machine. The DEFAULT profile the set-up step writes is read in AircraftProfileTests.
 * The recorder's phrase lists and airports.txt are read inside WPF pages, which do not load under
 * Mono, so no test reads them.
 */
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class DataFilesTests : TempUserFolders
    {
        [Fact]
        public void SetUp_GivesEachReaderItsShippedFile()
        {
            Utility.SetFsfoEnvironment();

            // default.cfg: Page_FlightPlan passes the DEFAULT profile's checklist name.
            FlightData.FetchDefaultData("DEFAULT");
            Assert.Equal("5", FlightData.DefaultAcft.flaps3);
            Assert.Equal("30", FlightData.DefaultAcft.landingFlaps2);
            Assert.Equal(1, FlightData.DefaultAcft.lnavEqpmt);
            Assert.Null(Logs.CurrentFsfoLog.FLIGHTPLAN);

            // transAlt.cfg and gates.csv. runways.csv is built by the runway maker (002), so the test
            // writes two rows in its form.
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

            // VATSIM.dat and Boundaries.geojson, read by the VATSIM notifier.
            var loaded = VatsimTests.LoadInFreshDomain(Utility.navDataFolder);
            Assert.Null(loaded["error"]);
            Assert.Equal(new[] { 3, 3 }, new[] { ((string[])loaded["sectors"]).Length, ((string[])loaded["outlines"]).Length });
        }
    }
}
