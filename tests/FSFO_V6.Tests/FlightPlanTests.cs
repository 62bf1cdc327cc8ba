/*
 * Tests of the flight plan built from two ICAO codes (FlightPlan.FlightDataCalculator, as the
 * flight plan page calls it) over a runways.csv, transAlt.cfg and gates.csv written by the test.
 */
using System;
using System.Globalization;
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class FlightPlanTests : TempUserFolders
    {
        public FlightPlanTests()
        {
            Directory.CreateDirectory(Utility.navDataFolder);
            // Departure at 0N 0E, 320 ft (its first row counts); arrival 10 degrees east, 150 ft.
            File.WriteAllLines(Path.Combine(Utility.navDataFolder, "runways.csv"), new[]
            {
                "LFXA,90,0.0,0.0,320,89.6,9000,110.10,150,0,0,0,0",
                "LFXA,270,0.0,0.02,999,270,9000,0,150,0,0,0,0",
                "LFXB,180,0.0,10.0,150,180,8000,109.50,150,0,0,0,0"
            });
        }

        [Fact]
        public void CalculateFlightData_FillsThePlanFromTheNavData()
        {
            File.WriteAllText(Path.Combine(Utility.navDataFolder, "transAlt.cfg"), "LFXA=5000" + Environment.NewLine);
            File.WriteAllText(Path.Combine(Utility.navDataFolder, "gates.csv"), "LFXB,x,G12,a,b,c,d" + Environment.NewLine + "LFXA,x,A1,a,b,c,d");

            FlightPlan.FlightDataCalculator.CalculateFlightData("LFXA", "LFXB", "35000", "150");

            Assert.Equal("600", FlightPlan.Data.FltPln_Dist);            // 10 degrees of longitude at the equator, in NM
            Assert.Equal("128", FlightPlan.Data.FltPln_FltTime);        // 690 NM at 500 kt plus 45 min
            Assert.Equal("320;35000;150", FlightPlan.Data.FltPln_FixAlt);
            Assert.Equal("0.0_0.0;0.0_10.0", FlightPlan.Data.FltPln_LatLon);
            Assert.Equal("150", FlightPlan.Data.FltPln_ArvGroundAlt);   // issue 7: the arrival's own elevation
            Assert.Equal("5000", FlightPlan.Data.FltPln_DepTransAlt);
            Assert.Equal("18000", FlightPlan.Data.FltPln_ArvTransAlt);  // not in transAlt.cfg: default
            Assert.Equal("G12;a;b;c;d" + Environment.NewLine, FlightPlan.StoredGateData.ArvGates);
        }

        [Fact]
        public void CalculateFlightData_ThrowsAndKeepsThePlanWhenAnAirportIsMissing()
        {
            FlightPlan.Data.Fltpln_DepIcoa = "PREV";

            Assert.Throws<Exception>(() => FlightPlan.FlightDataCalculator.CalculateFlightData("LFXA", "ZZZZ", "35000", "150"));
            Assert.Equal("PREV", FlightPlan.Data.Fltpln_DepIcoa);
            Assert.Contains("not found in runways.csv", Logs.CurrentFsfoLog.FLIGHTPLAN);

            File.Delete(Path.Combine(Utility.navDataFolder, "runways.csv"));
            Assert.Throws<FileNotFoundException>(() => FlightPlan.FlightDataCalculator.CalculateFlightData("LFXA", "LFXB", "35000", "150"));
            Assert.Equal("PREV", FlightPlan.Data.Fltpln_DepIcoa);
        }

        // runways.csv is written with a decimal point, whatever the user's number format.
        [Fact]
        public void RunwayHeading_IsReadAlikeInEveryCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("90", FlightPlan.GetRunwayData("LFXA", "09", 2).Heading);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
