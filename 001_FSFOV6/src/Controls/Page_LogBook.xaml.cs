/*
 * Lists the logbook rows from PilotsLog.db in the user data folder and lets the pilot open or
 * delete the selected one. LoadDataGrid opens the database, whose LogBook table the program's
 * set-up step makes through Database.CreatePilotsLogDb. It then reads every row into LogBookEntry
 * objects and binds them to the grid. The view
 * and delete handlers both take the Date of the selected entry as their only key. After a delete,
 * the grid is rebuilt by calling LoadDataGrid again. Errors are shown as warnings rather than
 * thrown, and only the general catches append the full exception to Logs.CurrentFsfoLog.DATABASE.
 */
using FSFO_V6;
using FSFO_V6.Classes;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace FSFO_V6.Controls
{
    public partial class Page_LogBook : Page
    {
        /// <summary>
        /// Loads the grid once, at construction. After that it is refreshed only after a successful
        /// delete.
        /// </summary>
        public Page_LogBook()
        {
            // Must run before LoadDataGrid, because that method writes to LogBookDataGrid, which
            // this call creates.
            InitializeComponent();
            LoadDataGrid();
        }

        /// <summary>
        /// Loads records from the PilotsLog.db SQLite file.
        /// </summary>
         private void LoadDataGrid()
        {
            try
            {
                string userFolder = Utility.userDataFolder;
                string dbPath = System.IO.Path.Combine(userFolder, "PilotsLog.db");
                string connStr = "Data Source=" + dbPath + ";Version=3;";
                // Rows are collected in a new list and bound only after the reader finishes. If
                // the load fails partway, the grid keeps its previous contents.
                var rows = new System.Collections.Generic.List<LogBookEntry>();

                using (var conn = new System.Data.SQLite.SQLiteConnection(connStr))
                {
                    conn.Open();
                    using (var cmd = new System.Data.SQLite.SQLiteCommand(@"
                SELECT Date, FlightNumber, FromAirport, ToAirport, BlockTime, TotalScore
                FROM LogBook
                ORDER BY Date DESC;", conn))
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // A NULL column becomes an empty string, so no LogBookEntry property
                            // the grid shows is ever null.
                            rows.Add(new LogBookEntry
                            {
                                Date = r.IsDBNull(0) ? "" : r.GetString(0),
                                FlightNumber = r.IsDBNull(1) ? "" : r.GetString(1),
                                FromAirport = r.IsDBNull(2) ? "" : r.GetString(2),
                                ToAirport = r.IsDBNull(3) ? "" : r.GetString(3),
                                BlockTime = r.IsDBNull(4) ? "" : r.GetString(4),
                                TotalScore = r.IsDBNull(5) ? "" : r.GetString(5)
                            });
                        }
                    }
                }
                LogBookDataGrid.ItemsSource = rows;
            }
            catch (System.DllNotFoundException dllEx)
            {
                // The more specific exception types are caught first. These three only show a
                // warning, and only the final catch also logs the stack trace.
                Utility.WarnMessage(
                    "SQLite native DLL not found (Interop). Ensure System.Data.SQLite.Core deployed.\n" + dllEx.Message,
                    "FSFO Warning");
            }
            catch (System.BadImageFormatException badImageEx)
            {
                Utility.WarnMessage(
                    "SQLite architecture mismatch (x86/x64). Rebuild to match platform.\n" + badImageEx.Message,
                    "FSFO Warning");
            }
            catch (System.Data.SQLite.SQLiteException sex)
            { 
                Utility.WarnMessage("SQLite error: " + sex.Message, "FSFO Warning"); 
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.DATABASE += ex.ToString() + Environment.NewLine;
                Utility.WarnMessage("Failed to load logbook entries:\n" + ex.Message, "FSFO Warning");
            }
        }



        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            // The as cast yields null both when no row is selected and when the item isn't a
            // LogBookEntry, so one check covers both cases.
            var selected = LogBookDataGrid.SelectedItem as LogBookEntry;
            if (selected == null)
            {
                Utility.WarnMessage("Please select a flight first.", "FSFO Warning");
                return;
            }

            // Only the Date string is passed to the dialog. It opens modally, owned by this page's
            // window, and the grid isn't reloaded when it closes.
            var detailsWindow = new LogBookDetails(selected.Date)
            {
                Owner = Window.GetWindow(this)
            };
            detailsWindow.ShowDialog();
        }

        private void btnChart_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnDelete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var selected = LogBookDataGrid.SelectedItem as LogBookEntry;
                if (selected == null)
                {
                    Utility.WarnMessage("Please select a row first.", "FSFO Warning");
                    return;
                }

                var res = System.Windows.MessageBox.Show(
                    "Delete entry on " + selected.Date + "?",
                    "Confirm Delete",
                    System.Windows.MessageBoxButton.YesNo,
                    System.Windows.MessageBoxImage.Question);
                // Any answer other than Yes returns before the database is opened.
                if (res != System.Windows.MessageBoxResult.Yes) return;

                string userFolder = Utility.userDataFolder;
                string dbPath = System.IO.Path.Combine(userFolder, "PilotsLog.db");
                string connStr = "Data Source=" + dbPath + ";Version=3;";

                using (var conn = new System.Data.SQLite.SQLiteConnection(connStr))
                {
                    conn.Open();
                    // This call doesn't ensure the schema, so a missing table raises an exception
                    // that the catch below reports.
                    using (var cmd = new System.Data.SQLite.SQLiteCommand("DELETE FROM LogBook WHERE Date = @Date;", conn))
                    {
                        // The match is on Date alone, so every row whose Date text equals the
                        // selected one is deleted.
                        cmd.Parameters.AddWithValue("@Date", selected.Date);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Re-reads the file so the grid matches it. LoadDataGrid catches its own errors,
                // so they never reach this method's catch.
                LoadDataGrid();
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.DATABASE += ex.ToString();
                Utility.WarnMessage("Failed to delete logbook entry:\n" + ex.Message, "FSFO Warning");
            }
        }

        /// <summary>
        /// Row model for the logbook grid.
        /// </summary>
        public class LogBookEntry
        {
            /// <summary>
            /// This string is the only key used to identify a row for viewing or deleting.
            /// </summary>
            public string Date { get; set; }
            public string FlightNumber { get; set; }
            public string FromAirport { get; set; }
            public string ToAirport { get; set; }
            public string BlockTime { get; set; }
            public string TotalScore { get; set; }
        }

    }

}
