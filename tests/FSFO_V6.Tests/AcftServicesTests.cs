/*
 * Tests of the GSX cargo progress read from the add-on's L:var (AcftServices.GSX_Ground_Services),
 * with the FSUIPC stand-in's simulator holding the value.
 */
using FSFO_V6.Classes;
using FSUIPC;
using Xunit;

namespace FSFO_V6.Tests
{
    public class AcftServicesTests
    {
        private const string CargoPercent = "FSDT_GSX_BOARDING_CARGO_PERCENT";
        private const string UnloadPercent = "FSDT_GSX_DEBOARDING_CARGO_PERCENT";

        public AcftServicesTests()
        {
            if (!FSUIPCConnection.IsOpen) FSUIPCConnection.Open();
            FlightData.CurrentInfo.ResetAll();
        }

        // Issue 7: the loading percentage went to the unloaded counter.
        [Fact]
        public void CargoLoadingStatus_CountsLoadedCargoThenCompletes()
        {
            FSUIPCConnection.WriteLVar(CargoPercent, 40);
            AcftServices.GSX_Ground_Services.CargoLoadingStatus();
            Assert.Equal(40, FlightData.CurrentInfo.payloadLoaded);
            Assert.Equal(0, FlightData.CurrentInfo.payloadUnLoaded);

            FSUIPCConnection.WriteLVar(CargoPercent, 100);
            AcftServices.GSX_Ground_Services.CargoLoadingStatus();
            Assert.Equal(2, FlightData.CurrentInfo.fsfoCargoState);
        }

        // Issue 7: the reset at 100 followed a "> 0" test and could never run. Issue 11: unloading
        // read the loading figure, which stays at 100 after loading.
        [Fact]
        public void CargoUnloadingStatus_CountsUnloadedCargoThenGoesIdleAt100()
        {
            FlightData.CurrentInfo.fsfoCargoState = BoardingState.GsxDeboarding; // as GSX Deboarding sets it
            FSUIPCConnection.WriteLVar(CargoPercent, 100);

            FSUIPCConnection.WriteLVar(UnloadPercent, 60);
            AcftServices.GSX_Ground_Services.CargoUnloadingStatus();
            Assert.Equal(60, FlightData.CurrentInfo.payloadUnLoaded);
            Assert.Equal(BoardingState.GsxDeboarding, FlightData.CurrentInfo.fsfoCargoState);

            FSUIPCConnection.WriteLVar(UnloadPercent, 100);
            AcftServices.GSX_Ground_Services.CargoUnloadingStatus();
            Assert.Equal(0, FlightData.CurrentInfo.fsfoCargoState);
            Assert.Equal(60, FlightData.CurrentInfo.payloadUnLoaded);
        }
    }
}
