/*
 * Tests of the controller bindings MainWindow polls every tick: Controllers.LoadJoystickMappings and
 * InstantiateInputDevices reading a controllers.dat made here in the layout WriteControllerData
 * saves (GUID;PTT;MUTE;BYPASS;PAUSE;MIN;ACTION;Joy|Key). The DirectInput stand-in has no device
 * attached. PollInputs itself names WPF types (the minimise toggle), which Mono cannot load.
 */
using System;
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class ControllersTests : TempUserFolders
    {
        private static readonly Guid Stick = new Guid("6f1d2b61-d5a0-11cf-bfc7-444553540000");
        private static readonly Guid Keys = new Guid("6f1d2b60-d5a0-11cf-bfc7-444553540000");

        public ControllersTests()
        {
            Directory.CreateDirectory(Utility.userDataFolder);
            Controllers.joystickMappings = null;
            Controllers.PttBtn = Controllers.MuteBtn = Controllers.BypassBtn = "";
            Controllers.PauseBtn = Controllers.MinBtn = Controllers.ActionBtn = "";
        }

        [Fact]
        public void ControllersDat_GivesTheMappingsAndKeysThatArePolled()
        {
            File.WriteAllLines(Path.Combine(Utility.userDataFolder, "controllers.dat"), new[]
            {
                Stick + ";Buttons3;Buttons5;;Buttons7;;Buttons9;Joy",
                Keys + ";F1;M;B;P;;A;Key",
            });

            Controllers.LoadJoystickMappings();
            Controllers.InstantiateInputDevices();

            Assert.Equal(2, Controllers.joystickMappings.Count);
            var stick = Controllers.joystickMappings[0];
            Assert.Equal((Stick, "Buttons3", "Buttons5", "", "Buttons7", "", "Buttons9"),
                (stick.ControllerGuid, stick.PttBtn, stick.MuteBtn, stick.BypassBtn, stick.PauseBtn, stick.MinBtn, stick.ActionBtn));
            Assert.Equal(new[] { "F1", "M", "B", "P", "", "A" },
                new[] { Controllers.PttBtn, Controllers.MuteBtn, Controllers.BypassBtn, Controllers.PauseBtn, Controllers.MinBtn, Controllers.ActionBtn });

            // No device is attached: both saved devices are looked for and none is opened.
            Assert.Contains("Loaded 2 GUIDs from controllers.dat", Logs.CurrentFsfoLog.CONTROLLERS);
            Assert.Contains("No matching device found for GUID: " + Stick, Logs.CurrentFsfoLog.CONTROLLERS);
            Assert.Empty(Controllers.activeJoysticks);
            Assert.Empty(Controllers.activeKeyboards);
            Assert.False(Controllers._isControllerFound);
        }

        // Nothing assigned yet: the tick still gets device lists (empty) to poll.
        [Fact]
        public void WithoutControllersDat_NothingIsMappedAndNoDeviceOpened()
        {
            Controllers.LoadJoystickMappings();
            Controllers.InstantiateInputDevices();

            Assert.Contains("Configuration file not found", Logs.CurrentFsfoLog.CONTROLLERS);
            Assert.Null(Controllers.joystickMappings);
            Assert.Equal("", Controllers.PttBtn);
            Assert.NotNull(Controllers.activeJoysticks);
            Assert.Empty(Controllers.activeJoysticks);
        }
    }
}
