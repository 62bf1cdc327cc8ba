/*
 * Tests of the settings file: the start-up load and the save on close (UsersConfigs), in a
 * temporary user data folder.
 */
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    /// <summary>
    /// Each test runs in a fresh temporary user folder from the base class. UserData is created
    /// here so the settings can be loaded from and saved to userSettings.cfg inside it.
    /// </summary>
    public class UsersConfigsTests : TempUserFolders
    {
        public UsersConfigsTests()
        {
            Directory.CreateDirectory(Utility.userDataFolder);
            // CurrentUserSettings is shared static state, so each test starts from the defaults
            // rather than from what an earlier test left behind.
            UsersConfigs.CurrentUserSettings = new UsersConfigs.UserSettings();
        }

        public override void Dispose()
        {
            UsersConfigs.CurrentUserSettings = new UsersConfigs.UserSettings();
            base.Dispose();
        }

        [Fact]
        public void SaveThenLoad_RestoresTheSettings()
        {
            // First start: no file, the defaults stay.
            UsersConfigs.LoadUserSettings();
            Assert.Equal("0;0", UsersConfigs.CurrentUserSettings.Interface_LastLocString);
            Assert.Contains("No settings file found", Logs.CurrentFsfoLog.SETTINGS);

            UsersConfigs.CurrentUserSettings.Interface_LastLocString = "120;340";
            UsersConfigs.CurrentUserSettings.GenOpts_Kilograms = "True";
            UsersConfigs.SaveUserSettings();

            // Resetting to the defaults before loading shows that the restored values come from
            // the saved file, not from memory.
            UsersConfigs.CurrentUserSettings = new UsersConfigs.UserSettings();
            UsersConfigs.LoadUserSettings();

            Assert.Equal("120;340", UsersConfigs.CurrentUserSettings.Interface_LastLocString);
            Assert.Equal("True", UsersConfigs.CurrentUserSettings.GenOpts_Kilograms);
            // After the round trip, the version field holds this assembly's version.
            Assert.Equal(typeof(UsersConfigs).Assembly.GetName().Version.ToString(), UsersConfigs.CurrentUserSettings.FsfoVerion);
        }

        [Fact]
        public void Load_AppliesKnownKeysOnly_AndKeepsDefaultsForTheRest()
        {
            // The file has a line without '=', padding around a key and its value, an unknown key,
            // and a value that itself contains '='.
            File.WriteAllLines(Path.Combine(Utility.userDataFolder, "userSettings.cfg"), new[]
            {
                "written by hand",
                " Flows_PreFltStart = 15 ",
                "NoSuchSetting=1",
                "Interface_BackGround=a=b"
            });

            UsersConfigs.LoadUserSettings();

            var s = UsersConfigs.CurrentUserSettings;
            // The spaces around " Flows_PreFltStart = 15 " are trimmed from both the key and the
            // value.
            Assert.Equal("15", s.Flows_PreFltStart);
            Assert.Equal("a=b", s.Interface_BackGround);   // split at the first '=' only
            Assert.Equal("True", s.Input_OpenMic);         // not in the file: default kept
            Assert.Contains("Unknown setting 'NoSuchSetting'", Logs.CurrentFsfoLog.SETTINGS);
        }
    }
}
