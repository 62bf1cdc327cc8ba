/*
 * Tests of the logbook job as the program joins it: the start-up set-up (Utility.SetFsfoEnvironment,
 * then Database.CreatePilotsLogDb) in a temporary user folder, the Post Flight page's save
 * (Database.Logbook.SaveCurrentLogBookEntryAsync) and the rows the Log Book page lists and the log
 * book details open. Those two read PilotsLog.db in WPF windows, which Mono cannot load, so their
 * queries are run here as they stand. The message box the save shows afterwards names a WPF type
 * too; under Mono it fails after the save with a TypeLoadException, which the tests let pass.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class LogbookTests : TempUserFolders
    {
        public LogbookTests()
        {
            FlightPlan.Data.ResetAll();
            LogBook.Data.ResetAll();
            PilotScore.Criteria.ResetAll();

            // MainWindow's set-up step
            Utility.SetFsfoEnvironment();
            Database.CreatePilotsLogDb();
        }

        public override void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            base.Dispose();
        }

        private static async Task SaveAsPostFlightDoes()
        {
            try { await Database.Logbook.SaveCurrentLogBookEntryAsync(); }
            catch (TypeLoadException) { /* the WPF message box after the save */ }
        }

        private SQLiteConnection Open()
        {
            var conn = new SQLiteConnection("Data Source=" + Path.Combine(Utility.userDataFolder, "PilotsLog.db") + ";Version=3;");
            conn.Open();
            return conn;
        }

        [Fact]
        public async Task SavedFlight_IsListedAndOpensInTheDetails()
        {
            FlightPlan.Data.Fltpln_FltNumber = "FSF123";
            FlightPlan.Data.Fltpln_DepIcoa = "KBOS";
            FlightPlan.Data.FltPln_ArvIcoa = "KJFK";
            FlightPlan.Data.FltPln_Pax = "142";
            FlightPlan.Data.FltPln_Payload = "31000";
            LogBook.Data.blockTime = "01:12";
            LogBook.Data.landingVspd = 152.37;
            PilotScore.Criteria.PilotScore = 87;

            await SaveAsPostFlightDoes();

            using var conn = Open();
            // Log Book page: its grid query
            string date;
            using (var list = new SQLiteCommand("SELECT Date, FlightNumber, FromAirport, ToAirport, BlockTime, TotalScore FROM LogBook ORDER BY Date DESC;", conn))
            using (var r = list.ExecuteReader())
            {
                Assert.True(r.Read());
                date = r.GetString(0);
                // ISO 8601, so the list's ORDER BY Date sorts by time in any culture.
                Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", date);
                Assert.Equal(new[] { "FSF123", "KBOS", "KJFK", "01:12", "87" },
                    new[] { r.GetString(1), r.GetString(2), r.GetString(3), r.GetString(4), r.GetString(5) });
                Assert.False(r.Read());
            }

            // Log book details: the row of the selected date
            using var details = new SQLiteCommand("SELECT Pax, Payload, LandingRate FROM LogBook WHERE Date = @Date;", conn);
            details.Parameters.AddWithValue("@Date", date);
            using var d = details.ExecuteReader();
            Assert.True(d.Read());
            Assert.Equal("142", d["Pax"].ToString());
            Assert.Equal("31000", d["Payload"].ToString());
            Assert.Equal(152.4.ToString("F1"), d["LandingRate"].ToString());
        }

        // A flight flown without a SimBrief plan has no passenger or payload figures; the save threw
        // on them and the flight never reached the log book.
        [Fact]
        public async Task FlightWithoutAPlan_IsStillLogged()
        {
            LogBook.Data.blockTime = "00:40";

            await SaveAsPostFlightDoes();

            using var conn = Open();
            using var cmd = new SQLiteCommand("SELECT BlockTime, Pax FROM LogBook;", conn);
            using var r = cmd.ExecuteReader();
            Assert.True(r.Read());
            Assert.Equal("00:40", r.GetString(0));
            Assert.True(r.IsDBNull(1));
            Assert.DoesNotContain("NullReferenceException", Logs.CurrentFsfoLog.DATABASE);
        }
    }
}
