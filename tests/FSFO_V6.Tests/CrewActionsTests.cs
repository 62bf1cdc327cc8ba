/*
 * Tests of CrewActions.CheckForSayIntentions, which MainWindow's tick runs before its status row reads
 * FlightData.CurrentInfo.isSayIntentionActive, and of the autopilot-off crew action. The add-ons'
 * L:vars are written to the FSUIPC stand-in's simulator.
 */
using FSFO_V6.Classes;
using FSUIPC;
using Xunit;

namespace FSFO_V6.Tests
{
    public class CrewActionsTests
    {
        public CrewActionsTests()
        {
            if (!FSUIPCConnection.IsOpen) FSUIPCConnection.Open();
            Logs.CurrentFsfoLog = new Logs.FSFO_Log();
            UsersConfigs.CurrentUserSettings = new UsersConfigs.UserSettings { GenOpts_SayIntentions = "True" };
            FSUIPCConnection.WriteLVar("SIAI_RADIO_PTT", 0);
            FSUIPCConnection.WriteLVar("SIAI_COM1_RECEIVING", 0);
        }

        [Fact]
        public void CheckForSayIntentions_FollowsTheAddOnsRadio()
        {
            FSUIPCConnection.WriteLVar("SIAI_COM1_RECEIVING", 1);
            CrewActions.CheckForSayIntentions();
            Assert.True(FlightData.CurrentInfo.isSayIntentionActive);

            FSUIPCConnection.WriteLVar("SIAI_COM1_RECEIVING", 0);
            CrewActions.CheckForSayIntentions();
            Assert.False(FlightData.CurrentInfo.isSayIntentionActive);

            // Option off: the add-on is not watched.
            FSUIPCConnection.WriteLVar("SIAI_RADIO_PTT", 1);
            UsersConfigs.CurrentUserSettings.GenOpts_SayIntentions = "False";
            CrewActions.CheckForSayIntentions();
            Assert.False(FlightData.CurrentInfo.isSayIntentionActive);
        }

        // Autopilot off by voice: each profile's own engaged indicator decides which button is pressed.
        [Fact]
        public void AutoPilotOff_DisengagesTheEngagedChannel()
        {
            try
            {
                FlightData.CurrentInfo.acftProfileLoaded = "FENA320";   // AP2 alone engaged
                FSUIPCConnection.WriteLVar("I_FCU_AP1", 0);
                FSUIPCConnection.WriteLVar("I_FCU_AP2", 1);
                FSUIPCConnection.WriteLVar("S_FCU_AP1", 0);
                FSUIPCConnection.WriteLVar("S_FCU_AP2", 3);
                CrewActions.AutoPilot.AutoPilotOff();
                Assert.Equal(0, FSUIPCConnection.ReadLVar("S_FCU_AP1"));
                Assert.Equal(5, FSUIPCConnection.ReadLVar("S_FCU_AP2"));

                FlightData.CurrentInfo.acftProfileLoaded = "FSSERJ";    // the FGC button holds its state
                FSUIPCConnection.WriteLVar("FSS_EXX_EVT_AP_ON", 1);
                FSUIPCConnection.WriteLVar("FSS_EXX_FGC_BTN_AP", 1);
                CrewActions.AutoPilot.AutoPilotOff();
                Assert.Equal(0, FSUIPCConnection.ReadLVar("FSS_EXX_FGC_BTN_AP"));
            }
            finally
            {
                FlightData.CurrentInfo.acftProfileLoaded = "DEFAULT";
            }
        }

        // A failed read (here, the connection gone) turns the option off so the tick stops retrying.
        [Fact]
        public void CheckForSayIntentions_ReadFailureTurnsTheOptionOff()
        {
            FSUIPCConnection.WriteLVar("SIAI_RADIO_PTT", 1);
            FSUIPCConnection.Close();
            try
            {
                CrewActions.CheckForSayIntentions();
            }
            finally
            {
                FSUIPCConnection.Open();
            }

            Assert.False(FlightData.CurrentInfo.isSayIntentionActive);
            Assert.Equal("False", UsersConfigs.CurrentUserSettings.GenOpts_SayIntentions);
            Assert.Contains("SayIntentions check failed", Logs.CurrentFsfoLog.ENVIRONMENT);
        }
    }
}
