/*
 * Tests of the pilot's log database set-up (Database.CreatePilotsLogDb) run at every start, in a
 * temporary user data folder. Saving a logbook entry after the set-up is tested in its own file.
 */
using System.Data.SQLite;
using System.IO;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class DatabaseTests : TempUserFolders
    {
        /// <summary>
        /// Pooled SQLite connections can keep PilotsLog.db open, so all pools are cleared before
        /// the base class's clean-up runs.
        /// </summary>
        public override void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            base.Dispose();
        }

        [Fact]
        public void CreatePilotsLogDb_CreatesOnceAndKeepsTheDataOnLaterStarts()
        {
            string db = Path.Combine(Utility.userDataFolder, "PilotsLog.db");

            // The first call meets an empty user data folder, so the log must report the file as
            // created.
            Database.CreatePilotsLogDb();
            Assert.Contains(db + " CREATED", Logs.CurrentFsfoLog.DATABASE);

            // A row is added directly so that the second call can be shown to keep existing data
            // rather than rebuild the database.
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var insert = new SQLiteCommand("INSERT INTO AcftLoc (Reg, Lat, Lon) VALUES (@reg, @lat, @lon);", conn))
                {
                    insert.Parameters.AddWithValue("@reg", "F-TEST");
                    insert.Parameters.AddWithValue("@lat", "49.0");
                    insert.Parameters.AddWithValue("@lon", "2.5");
                    insert.ExecuteNonQuery();
                }
            }

            // The second call must find the file and leave it alone; the count of 1 below proves
            // the row survived.
            Database.CreatePilotsLogDb();
            Assert.Contains(db + " FOUND", Logs.CurrentFsfoLog.DATABASE);

            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                Assert.Equal(1L, new SQLiteCommand("SELECT COUNT(*) FROM AcftLoc;", conn).ExecuteScalar());
                // A new connection reads "wal" only because the set-up stored that journal mode in
                // the file itself.
                Assert.Equal("wal", new SQLiteCommand("PRAGMA journal_mode;", conn).ExecuteScalar());
                foreach (string table in new[] { "LogBook", "PilotProfile", "Finances", "Schedule" })
                    Assert.Equal(1L, new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = '" + table + "';", conn).ExecuteScalar());
            }
            // Neither call may have logged an exception.
            Assert.DoesNotContain("Exception", Logs.CurrentFsfoLog.DATABASE);
        }
    }
}
