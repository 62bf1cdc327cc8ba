/*
 * Creates the pilot's SQLite log file in the user data folder and stores two kinds of record in
 * it. CreatePilotsLogDb must run first. It makes the file if it is absent, switches it to WAL
 * journaling and creates every table with IF NOT EXISTS, so repeated startups leave existing data
 * alone. Each save method in the nested Logbook and AircraftLocation classes first fills a static
 * entry from live application and simulator state on the calling thread. It then opens its own
 * short-lived connection on a thread-pool task to insert that entry, and returns to the captured
 * context to report the result. Failures are appended to CurrentFsfoLog.DATABASE and, in most
 * cases, also shown as warnings.
 */
using Microsoft.Win32;
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using static FSFO_V6.Classes.Database.AircraftLocation;
using static FSFO_V6.Classes.Database.Logbook;
using static FSFO_V6.Classes.Logs;

namespace FSFO_V6.Classes
{
    /// <summary>
    /// Holds no state itself; the nested classes keep the static entries that their save methods
    /// build and write.
    /// </summary>
    class Database
    {
        // Creates/opens the SQLite file and ensures schema
        public static void CreatePilotsLogDb()
        {
            // Every failure below is caught here, so the method never throws to its caller, and a
            // failed setup shows up later only as errors from the save methods.
            try
            {
                // Keep references to your app-level paths
                string userDataFolder = Utility.userDataFolder;

                // Ensure the folder exists
                Directory.CreateDirectory(userDataFolder);

                // DB lives in the user data folder
                string dbPath = Path.Combine(userDataFolder, "PilotsLog.db");

                // File-level existence (don’t use DB handle methods for this)
                bool dbExists = File.Exists(dbPath);
                // CreateFile writes a zero-length file and the tables are added further down, so a
                // brand-new file and an existing one go through the same schema step.
                if (!dbExists)
                {
                    // Creates an EMPTY SQLite file at dbPath
                    SQLiteConnection.CreateFile(dbPath);
                    // Startup checks accumulate in CurrentFsfoLog.DATABASE, one line each, each
                    // ending with a newline.
                    CurrentFsfoLog.DATABASE += $"{dbPath} CREATED{Environment.NewLine}";
                }
                else
                {
                    CurrentFsfoLog.DATABASE += $"{dbPath} FOUND{Environment.NewLine}";
                }

                // Build connection string (WAL is a DB property; do it while connected)
                var csb = new SQLiteConnectionStringBuilder
                {
                    DataSource = dbPath,
                    Version = 3,
                    ForeignKeys = true,
                    JournalMode = SQLiteJournalModeEnum.Wal,  // <-- DB property, NOT a keyword/pragma
                    Pooling = true
                };

                // The using declaration disposes the connection when the try block ends, after the
                // schema command has run. Opening with JournalMode Wal switches the file to
                // write-ahead logging, which SQLite keeps in the file itself, so the save methods'
                // plain connection strings still use it.
                using var conn = new SQLiteConnection(csb.ConnectionString);
                conn.Open();

                // Pragmas (session-level) are fine as commands
                using (var pragma = new SQLiteCommand("PRAGMA foreign_keys = ON;", conn))
                    pragma.ExecuteNonQuery();

                // Create tables if missing
                const string createSql = @"
                /* -------- LogBook (flights) -------- */
                CREATE TABLE IF NOT EXISTS LogBook (
                    LogId        INTEGER PRIMARY KEY AUTOINCREMENT,
                    Date         TEXT,     -- store ISO 8601 (YYYY-MM-DD HH:MM:SS) so ORDER BY works
                    FlightNumber TEXT,
                    Aircraft     TEXT,
                    FromAirport  TEXT,
                    ToAirport    TEXT,
                    BlockTime    TEXT,
                    BlockFuel    TEXT,
                    Pax          TEXT,
                    Payload      TEXT,
                    LandingRate  TEXT,
                    LandingG     TEXT,
                    LandingScore TEXT,
                    TotalScore   TEXT,
                    Ratings      TEXT,
                    Route        TEXT,
                    Coords       TEXT
                );

                /* Helpful indexes */
                CREATE INDEX IF NOT EXISTS IX_LogBook_Date         ON LogBook(Date);
                CREATE INDEX IF NOT EXISTS IX_LogBook_FlightNumber ON LogBook(FlightNumber);

                /* -------- Aircraft Location -------- */
                CREATE TABLE IF NOT EXISTS AcftLoc (
                    Reg   TEXT PRIMARY KEY,
                    Lat   TEXT,
                    Lon   TEXT,
                    Alt   TEXT,
                    Hdg   TEXT,
                    Spd   TEXT,
                    Pitch TEXT,
                    Bank  TEXT
                );

                /* -------- Pilot Profile -------- */
                CREATE TABLE IF NOT EXISTS PilotProfile (
                    PilotId     INTEGER PRIMARY KEY,
                    Name        TEXT,
                    DOB         TEXT,
                    StartDate   TEXT,
                    HomeBase    TEXT,
                    PhotoPath   TEXT,
                    TypeRatings TEXT,
                    Posn        TEXT,
                    Rep         TEXT,
                    HrWage      TEXT
                );

                /* -------- Finances -------- */
                CREATE TABLE IF NOT EXISTS Finances (
                    FinTxnId INTEGER PRIMARY KEY AUTOINCREMENT,
                    PilotId  INTEGER,
                    Date     TEXT,
                    Category TEXT,
                    Amount   TEXT,
                    FOREIGN KEY (PilotId)
                        REFERENCES PilotProfile(PilotId)
                        ON DELETE CASCADE
                );

                /* -------- Schedule -------- */
                CREATE TABLE IF NOT EXISTS Schedule (
                    Number      INTEGER PRIMARY KEY,
                    PilotId     INTEGER,
                    Flt         TEXT,
                    FromAirport TEXT,
                    ToAirport   TEXT,
                    Dist        INTEGER,
                    Time        TEXT,
                    FOREIGN KEY (PilotId)
                        REFERENCES PilotProfile(PilotId)
                        ON DELETE CASCADE
                );
                ";

                // All CREATE statements go in one command text and run in order; because each uses
                // IF NOT EXISTS, rerunning on every startup changes nothing once the schema
                // exists, and column edits to this text are not applied to a table that already
                // exists.
                using var cmd = new SQLiteCommand(createSql, conn);
                cmd.ExecuteNonQuery();
            }
            catch (DllNotFoundException ex)
            {
                // Native SQLite interop missing (wrong arch or not copied)
                Utility.WarnMessage(
                    "SQLite native interop not found. Ensure System.Data.SQLite.Core copies x64/x86\\SQLite.Interop.dll.\n" +
                    ex.Message, "FSFO Warning");
            }
            catch (BadImageFormatException ex)
            {
                // Architecture mismatch (e.g., x64 vs AnyCPU)
                Utility.WarnMessage(
                    "SQLite architecture mismatch (x86/x64). Align your project Platform target with the interop DLL.\n" +
                    ex.Message, "FSFO Warning");
            }
            catch (SQLiteException ex)
            {
                // SQLite errors are both logged with the full exception and shown to the user; the
                // two interop cases above are only shown, and any other exception below is only
                // logged.
                CurrentFsfoLog.DATABASE += Environment.NewLine + ex;
                Utility.WarnMessage("SQLite error: " + ex.Message, "FSFO Warning");
            }
            catch (Exception ex)
            {
                CurrentFsfoLog.DATABASE += Environment.NewLine + ex;
            }
        }

        /// <summary>
        /// Builds one flight record from flight-plan, logbook, simulator and score data and appends
        /// it to the LogBook table.
        /// </summary>
        public class Logbook
        {
            // class holding a single log book entry
            public class LogBookEntry
            {
                /// <summary>
                /// Every field is text and numbers are formatted before storage, matching the
                /// all-TEXT LogBook columns.
                /// </summary>
                public string Date { get; set; }
                public string FlightNumber { get; set; }
                public string Aircraft { get; set; }
                public string FromAirport { get; set; }
                public string ToAirport { get; set; }
                public string BlockTime { get; set; }
                public string BlockFuel { get; set; }
                public string Pax { get; set; }
                public string Payload { get; set; }
                public string LandingRate { get; set; }
                public string LandingG { get; set; }
                public string LandingScore { get; set; }
                public string TotalScore { get; set; }
                public string Ratings { get; set; }
                public string Route { get; set; }
                public string Coords { get; set; }
            }

            /// <summary>
            /// Set by GetLogBookData on the calling thread and copied to a local before the
            /// background task of SaveCurrentLogBookEntryAsync starts; it keeps the last entry
            /// built until the next save replaces it.
            /// </summary>
            private static LogBookEntry _currentEntry;

            // -- Method to collect log book data from various sources --
            private static void GetLogBookData()
            {
                // Date uses ISO 8601 (yyyy-MM-dd HH:mm:ss) with the invariant culture. Numeric
                // fields use F1 or F0 with the current culture, so a landing rate of -152.37 is
                // stored as -152.4 and a score of 86.6 as 87.
                _currentEntry = new LogBookEntry
                {
                    Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    FlightNumber = FlightPlan.Data.Fltpln_FltNumber,
                    Aircraft = FsuipcMgt.acftModel.Value?.ToString(),
                    FromAirport = FlightPlan.Data.Fltpln_DepIcoa,
                    ToAirport = FlightPlan.Data.FltPln_ArvIcoa,
                    BlockTime = LogBook.Data.blockTime,
                    BlockFuel = LogBook.Data.blockFuel,
                    Pax = FlightPlan.Data.FltPln_Pax,
                    Payload = FlightPlan.Data.FltPln_Payload,
                    LandingRate = LogBook.Data.landingVspd.ToString("F1"),
                    LandingG = LogBook.Data.landingGforce.ToString("F1"),
                    LandingScore = LogBook.Data.landingScore.ToString("F0"),
                    TotalScore = PilotScore.Criteria.PilotScore.ToString("F0"),
                    Route = FlightPlan.Data.FltPln_Route,
                    Ratings = PilotScore.Criteria.PilotPassFailResults,
                    Coords =  FlightPlan.Data.FltPln_LatLon
                };
            }
            // -- Method to save the current log book entry asynchronously --
            public static async Task SaveCurrentLogBookEntryAsync(CancellationToken ct = default)
            {
                try
                {                   
                    // Collecting the data happens before Task.Run, so the application's shared
                    // flight state is read on the caller's thread, not on the thread pool.
                    GetLogBookData();
                    if (_currentEntry == null)
                    {
                        Utility.WarnMessage("No log book data to save.", "FSFO Warning");
                        return;
                    }
                    var entry = _currentEntry;

                    string dbPath = Path.Combine(Utility.userDataFolder, "PilotsLog.db");
                    // Only the path and version are given; the journal mode comes from the file as
                    // set by CreatePilotsLogDb, and the LogBook table must already exist, which
                    // that method ensures.
                    var connStr = $"Data Source={dbPath};Version=3;";
                    // capture the row count so it’s available after the Task.Run
                    int rows = await Task.Run(() =>
                    {
                        // Passing ct to Task.Run skips the work if the token is cancelled before
                        // the task starts; this check covers cancellation between scheduling and
                        // running, and after it the insert is not interrupted.
                        ct.ThrowIfCancellationRequested();

                        using (var conn = new SQLiteConnection(connStr))
                        {
                            conn.Open();
                            // LogId is left to AUTOINCREMENT, so each call adds a row with a new
                            // LogId.
                            using (var cmd = new SQLiteCommand(
                                @"
                            INSERT OR REPLACE INTO LogBook
                            (Date, FlightNumber, Aircraft, FromAirport, ToAirport,
                                BlockTime, BlockFuel, Pax, Payload,
                                LandingRate, LandingG, LandingScore, TotalScore, Ratings, Route, Coords)
                            VALUES
                            (@Date, @FlightNumber, @Aircraft, @FromAirport, @ToAirport,
                                @BlockTime, @BlockFuel, @Pax, @Payload,
                                @LandingRate, @LandingG, @LandingScore, @TotalScore, @Ratings, @Route, @Coords);",
                                conn))
                            {
                                // Parameters are bound by name, so their order need not follow the
                                // column list, but each name must match a placeholder in the SQL
                                // above.
                                cmd.Parameters.AddWithValue("@Date", entry.Date);
                                cmd.Parameters.AddWithValue("@FlightNumber", entry.FlightNumber);
                                cmd.Parameters.AddWithValue("@Aircraft", entry.Aircraft);
                                cmd.Parameters.AddWithValue("@FromAirport", entry.FromAirport);
                                cmd.Parameters.AddWithValue("@ToAirport", entry.ToAirport);
                                cmd.Parameters.AddWithValue("@BlockTime", entry.BlockTime);
                                cmd.Parameters.AddWithValue("@BlockFuel", entry.BlockFuel);
                                cmd.Parameters.AddWithValue("@Pax", entry.Pax);
                                cmd.Parameters.AddWithValue("@Payload", entry.Payload);
                                cmd.Parameters.AddWithValue("@LandingRate", entry.LandingRate);
                                cmd.Parameters.AddWithValue("@LandingG", entry.LandingG);
                                cmd.Parameters.AddWithValue("@LandingScore", entry.LandingScore);
                                cmd.Parameters.AddWithValue("@TotalScore", entry.TotalScore);
                                cmd.Parameters.AddWithValue("@Ratings", entry.Ratings);
                                cmd.Parameters.AddWithValue("@Route", entry.Route);
                                cmd.Parameters.AddWithValue("@Coords", entry.Coords);

                                // Returns the number of rows the statement changed, which becomes
                                // the value of rows after the await.
                                return cmd.ExecuteNonQuery();
                            }
                        }
                    }, ct).ConfigureAwait(true);   // <-- UI context is captured here

                    // Now we are BACK on the UI thread — safe to show a message box
                    if (rows > 0)
                    {
                        // ConfigureAwait(true) resumes on the captured context, so when the save
                        // is started from the UI thread these messages are shown there.
                        Utility.InfoMessage("Log book entry saved successfully.", "FSFO Info");
                    }
                    else
                    {
                        Utility.InfoMessage("No changes detected; log book entry was not updated.", "FSFO Info");
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation ends here without logging, whether the task never started or
                    // the check inside it fired.
                    Utility.InfoMessage("Save cancelled.", "FSFO Info");
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a missing LogBook table, is logged in full,
                    // shown as a warning and rethrown, so the caller can tell it from a save.
                    CurrentFsfoLog.DATABASE += Environment.NewLine + ex;
                    Utility.WarnMessage("Log book entry could not be saved.\n\n" + ex.Message, "FSFO Warning");
                    throw;
                }
            }
        }

        /// <summary>
        /// Stores one row per tail number in AcftLoc, holding the aircraft's position and attitude
        /// at the moment of saving.
        /// </summary>
        public class AircraftLocation
        {
            /// <summary>
            /// Replaced on every GetAcftLocData call and exposed read-only through CurrentEntry.
            /// </summary>
            private static AircraftLocationEntry _currentLocEntry;

            // Optional public accessor
            public static AircraftLocationEntry CurrentEntry => _currentLocEntry;
            // Class for aircraft location entry
            public class AircraftLocationEntry
            {
                /// <summary>
                /// Reg is the AcftLoc primary key, so it decides which stored row a save replaces.
                /// </summary>
                public string Reg { get; set; }
                public string Lat { get; set; }
                public string Lon { get; set; }
                public string Alt { get; set; }
                public string Hdg { get; set; }
                public string Spd { get; set; }
                public string Pitch { get; set; }
                public string Bank { get; set; }
            }

            // -- Method to gather aircraft location data --        
            public static void GetAcftLocData()
            {
                // Cache a snapshot
                var snap = FSUIPC.FSUIPCConnection.GetPositionSnapshot();

                // Invariant culture keeps '.' as the decimal separator whatever the Windows
                // locale, so a latitude of 51.4775 is stored as 51.4775, never 51,4775.
                var inv = CultureInfo.InvariantCulture;

                // Altitude, heading, speed, pitch and bank all come from the single snap object
                // read above, while latitude and longitude come from MainWindow. F0 rounds to
                // whole numbers, so a heading of 271.6 becomes 272, and F2 keeps two decimals, so
                // a bank of 3.14159 becomes 3.14. A null tail number becomes an empty string.
                _currentLocEntry = new AircraftLocationEntry
                {
                    Reg = FsuipcMgt.acftTailNbr.Value?.ToString() ?? string.Empty,
                    Lat = MainWindow.acftLat.Value.ToString(inv),
                    Lon = MainWindow.acftLon.Value.ToString(inv),
                    Alt = snap.Altitude.Feet.ToString("F0", inv),
                    Hdg = snap.HeadingDegreesTrue.ToString("F0", inv),
                    Spd = snap.IndicatedAirspeedKnots.ToString("F0", inv),
                    Pitch = snap.PitchDegrees.ToString("F2", inv),
                    Bank = snap.BankDegrees.ToString("F2", inv),
                };
            }

            // -- Method to save aircraft location entry asynchronously --
            public static async Task SaveCurrentAcftLocEntryAsync(CancellationToken ct = default)
            {
                try
                {
                    // As in the logbook save, the snapshot is taken on the caller's thread before
                    // any database work starts.
                    GetAcftLocData();
                    if (_currentLocEntry == null)
                    {
                        Utility.WarnMessage("No aircraft location data to save.", "FSFO Warning");
                        return;
                    }
                    var entry = _currentLocEntry;

                    // Keep these COMPLETELY out of closures so no 'this' is captured
                    string userDataFolder = Utility.userDataFolder;
                    // Makes sure the folder for the file exists before the open below; this is a
                    // no-op when it is already there, and the AcftLoc table itself still has to
                    // come from CreatePilotsLogDb.
                    Directory.CreateDirectory(userDataFolder);
                    string dbPath = Path.Combine(userDataFolder, "PilotsLog.db");
                    var connStr = $"Data Source={dbPath};Version=3;";

                    int rows = await Task.Run(() =>
                    {
                        ct.ThrowIfCancellationRequested();

                        // The using declarations dispose the command and then the connection when
                        // the lambda returns, after ExecuteNonQuery has run.
                        using var conn = new SQLiteConnection(connStr);
                        conn.Open();

                        // INSERT OR REPLACE on the Reg primary key overwrites the stored position
                        // for an aircraft already in the table and adds a row for a new one.
                        using var cmd = new SQLiteCommand(@"
                            INSERT OR REPLACE INTO AcftLoc
                                (Reg, Lat, Lon, Alt, Hdg, Spd, Pitch, Bank)
                            VALUES
                                (@Reg, @Lat, @Lon, @Alt, @Hdg, @Spd, @Pitch, @Bank);", conn);

                        cmd.Parameters.AddWithValue("@Reg", entry.Reg);
                        cmd.Parameters.AddWithValue("@Lat", entry.Lat);
                        cmd.Parameters.AddWithValue("@Lon", entry.Lon);
                        cmd.Parameters.AddWithValue("@Alt", entry.Alt);
                        cmd.Parameters.AddWithValue("@Hdg", entry.Hdg);
                        cmd.Parameters.AddWithValue("@Spd", entry.Spd);
                        cmd.Parameters.AddWithValue("@Pitch", entry.Pitch);
                        cmd.Parameters.AddWithValue("@Bank", entry.Bank);

                        return cmd.ExecuteNonQuery(); // rows affected
                    }, ct).ConfigureAwait(true);  // capture UI context after awaiting

                    // Now we’re back on UI thread — safe to MessageBox
                    if (rows > 0)
                    {
                        Utility.InfoMessage("Aircraft location saved successfully.", "FSFO Info");
                    }
                    else
                    {
                        Utility.InfoMessage("No changes detected; nothing was saved.", "FSFO Info");
                    }
                }
                catch (OperationCanceledException)
                {
                    // Reached when the token was cancelled before or at the start of the
                    // background task; nothing is logged.
                    Utility.InfoMessage("Save cancelled.", "FSFO Info");
                }
                catch (Exception ex)
                {
                    // Failures are logged in full, shown to the user and rethrown to the caller.
                    CurrentFsfoLog.DATABASE += Environment.NewLine + ex;
                    Utility.WarnMessage("Aircraft location could not be saved.\n\n" + ex.Message, "FSFO Warning");
                    throw;
                }
            }
        }
    }
}
