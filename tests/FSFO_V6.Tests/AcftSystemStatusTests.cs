/*
 * Tests of the flap lists offered for the default aircraft profile (AcftSystemStatus.ConfigOptions),
 * from a default.cfg written by the test and read by FlightData.FetchDefaultData.
 */
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class AcftSystemStatusTests : TempUserFolders
    {
        public override void Dispose()
        {
            FlightData.DefaultAcft.ResetAll();
            base.Dispose();
        }

        // Issue 7: empty flap strings were taken as set, so the fallback list was never offered.
        [Fact]
        public void FlapLists_SkipEmptySettingsAndFallBackWhenNoneAreSet()
        {
            Directory.CreateDirectory(Utility.userDataFolder);
            File.WriteAllLines(Path.Combine(Utility.userDataFolder, "default.cfg"), new[] { "C172;1;10,20,30;", "DR40;1;;30,40" });
            FlightData.CurrentInfo.acftProfileLoaded = "DEFAULT";

            FlightData.FetchDefaultData("C172");
            Assert.Equal("10;20;30", AcftSystemStatus.ConfigOptions.TakeoffFlaps());
            Assert.Equal("1;2;3;4;5", AcftSystemStatus.ConfigOptions.LandingFlaps());   // no landing flaps set

            FlightData.FetchDefaultData("DR40");
            Assert.Equal("1;2;3;4;5", AcftSystemStatus.ConfigOptions.TakeoffFlaps());   // no takeoff flaps set
            Assert.Equal("30;40", AcftSystemStatus.ConfigOptions.LandingFlaps());
        }
    }
}
