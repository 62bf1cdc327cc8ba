/*
 * Tests of the licence data file (data.bin) and of activation without a licence server. The
 * connection string comes from App.config's FsfoDb* keys (a server on this machine by default);
 * no server listens under the test, so activation must refuse and no aircraft may become active.
 * Activation fixes its data file path when first used (by whichever test comes first), so the
 * tests use the path it holds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class ActivationTests : TempUserFolders
    {
        private static string DataBin => (string)typeof(Activation).GetField("DataFilePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public ActivationTests()
        {
            Directory.CreateDirectory(Utility.userDataFolder);
            Directory.CreateDirectory(Path.GetDirectoryName(DataBin));
            File.Delete(DataBin);
            Activation.isFenA320Active = false;
            Activation.isPmdg737Active = false;
            Activation.fenA320Data = string.Empty;
            Activation.pmdg737Data = string.Empty;
        }

        public override void Dispose()
        {
            File.Delete(DataBin);
            base.Dispose();
            // An earlier test's user data folder and the temporary folder above it, remade above.
            for (string folder = Path.GetDirectoryName(DataBin); folder.Contains("fsfo-tests-") && Directory.Exists(folder)
                 && Directory.GetFileSystemEntries(folder).Length == 0; folder = Path.GetDirectoryName(folder))
                Directory.Delete(folder);
        }

        [Fact]
        public async Task ActivateAsync_RefusesWithoutALicenceServer()
        {
            Activation.acftTable = "FENA320";
            Assert.False(await Activation.ActivateAsync("SHORT", "pilot@example.org"));            // serial must be 16 characters
            Assert.False(await Activation.ActivateAsync("ABCD1234EFGH5678", "pilot@example.org")); // no server answers
            Assert.Contains("Unable to connect", Logs.CurrentFsfoLog.ACTIVATION);

            Activation.acftTable = "NOTATABLE";                                                     // never used as a table name
            Assert.False(await Activation.ActivateAsync("ABCD1234EFGH5678", "pilot@example.org"));

            Assert.False(Activation.isFenA320Active);
            Assert.Equal("DEFAULT", Activation.CurrentActiveAcftProfiles());
            Assert.False(File.Exists(DataBin));
        }

        [Fact]
        public void DataFile_RoundTripsTheLicenceRecords()
        {
            // The file is written only after a server accepts an activation; with none here, its
            // writer is called directly, with no aircraft active.
            Activation.pmdg737Data = "ABCD1234EFGH5678=pilot@example.org=2024-05-01T10:00:00.0000000Z=2";
            typeof(Activation).GetMethod("SaveToFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.True(File.Exists(DataBin));

            Activation.pmdg737Data = string.Empty;
            Activation.LoadFromFile();

            Assert.Equal("ABCD1234EFGH5678=pilot@example.org=2024-05-01T10:00:00.0000000Z=2", Activation.pmdg737Data);
            Assert.Equal(Environment.MachineName, Activation.machineId);
            Assert.False(Activation.isPmdg737Active);
            Assert.Contains("PMDG737=FALSE", Logs.CurrentFsfoLog.ACTIVATION);
        }
    }
}
