/*
 * A window for filing and looking up trouble tickets in a MySQL table named TroubleTickets. On
 * open, and on New, the fields are reset and the tail of the local log.txt is loaded into the log
 * box. Submit takes a snapshot of the fields, checks them, inserts a new row and shows the
 * generated ID. Search loads one row by ID back into the same fields, and Export writes every
 * ticket for the typed email to a CSV file on the desktop. Each database method opens its own
 * connection from one stored connection string; failures are appended to the current log's
 * ACTIVATION text and shown as warnings.
 */
using FSFO_V6.Classes;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace FSFO_V6.Windows
{
    public partial class TroubleTicket : Window
    {
        /// <summary>
        /// Read once when the window is built; LoadTicketAsync, SaveAsync and
        /// ExportTicketsByEmailAsync each open and dispose their own connection with it.
        /// </summary>
        private readonly string _cs = Utility.GetConnectionString();

        public TroubleTicket()
        {
            InitializeComponent();
            // The returned task is discarded, so construction does not wait for the log file to be
            // read; NewAsync catches its own file-read errors and re-enables its buttons in a
            // finally block.
            _ = NewAsync(); // fire-and-forget initial async setup
        }

        /// <summary>
        /// SaveAsync cuts longer titles to this many characters without telling the user.
        /// </summary>
        private const int MaxTitleLen = 191;


        /// <summary>
        /// Turns a byte count into a short label, choosing the unit by threshold. For example,
        /// 2,500,000 gives "2.38 MB", 1,000,000 stays under 1,048,576 and gives "976.6 KB", and 500
        /// gives "500 B".
        /// </summary>
        private static string FormatSize(long bytes)
        {
            if (bytes >= 1_048_576d) return (bytes / 1_048_576d).ToString("0.00") + " MB";
            if (bytes >= 1024d) return (bytes / 1024d).ToString("0.0") + " KB";
            return bytes.ToString() + " B";
        }

        // -------------------------
        // UI Events
        // -------------------------

        private async void btnNew_Click(object sender, RoutedEventArgs e)
        {
            // An empty ID box means no ticket has been submitted or loaded, so the form is treated
            // as already fresh and nothing is reset.
            if (txtId.Text.Length == 0)
            {
                Utility.InfoMessage("No existing ticket to reset—New isn’t required.", "FSFO Info");
                return;
            }

            await NewAsync();

            // NewAsync leaves the log box empty when log.txt is missing or could not be read, so
            // the user is pointed to the reload button.
            if (txtLog.Text.Length == 0)
            {
                Utility.InfoMessage("You must attach a log file to submit a ticket.  Please click the reload button.", "FSFO Info");
            }
        }

        private async void btnSearchId_Click(object sender, RoutedEventArgs e)
        {
            // Only whole numbers above zero are accepted; blank, text, zero or negative input is
            // rejected before any database call.
            if (!long.TryParse((txtId.Text ?? string.Empty).Trim(), out var id) || id <= 0)
            {
                Utility.WarnMessage("Enter a numeric ticket ID.", "FSFO Warning");
                return;
            }

            // Disabling the button stops overlapping searches; because LoadTicketAsync catches its
            // own exceptions, the button is always re-enabled afterwards.
            btnSearchId.IsEnabled = false;
            await LoadTicketAsync(id);
            btnSearchId.IsEnabled = true;
        }

        private async void btnExport_Click(object sender, RoutedEventArgs e) => await ExportTicketsByEmailAsync();

        private async void btnSubmit_Click(object sender, RoutedEventArgs e) => await SaveAsync();

        private void btnCopyId_Click(object sender, RoutedEventArgs e)
        {
            // Copies the ID text as shown, which is either a loaded ticket's ID or the ID
            // SaveAsync wrote after an insert.
            var id = (txtId.Text ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(id))
            {
                Utility.InfoMessage("There’s no ticket ID to copy yet.", "FSFO Info");
                return;
            }
            Clipboard.SetText(id);
            Utility.InfoMessage("Copied ID " + id + " to clipboard.", "FSFO Info");
        }

        // Copies the ticket as the window shows it (the log excepted) to the clipboard.
        private void btnCopySummary_Click(object sender, RoutedEventArgs e)
        {
            var summary = new StringBuilder()
                .AppendLine("Ticket ID: " + txtId.Text)
                .AppendLine("Submitted (UTC): " + txtSubmittedUtc.Text)
                .AppendLine("Title: " + txtTitle.Text)
                .AppendLine("Email: " + txtEmail.Text)
                .AppendLine("Module: " + cboModule.Text)
                .AppendLine("Status: " + cboStatus.Text)
                .AppendLine("Description: " + txtDescription.Text)
                .AppendLine("Response: " + txtResponse.Text);

            Clipboard.SetText(summary.ToString());
            Utility.InfoMessage("Copied the ticket summary to clipboard.", "FSFO Info");
        }

        /// <summary>
        /// An emptied log box is stored as NULL by SaveAsync, because blank text is sent as DBNull.
        /// </summary>
        private void btnClearLog_Click(object sender, RoutedEventArgs e) => txtLog.Clear();

        private async void btnReloadLog_Click(object sender, RoutedEventArgs e)
        {
            // ReloadLogAsync catches every exception itself, so this line pairs with the re-enable
            // after the await.
            btnReloadLog.IsEnabled = false;
            await ReloadLogAsync();
            btnReloadLog.IsEnabled = true;
        }

        // -------------------------
        // Core logic
        // -------------------------

        private async Task LoadTicketAsync(long id)
        {
            try
            {
                // Fills the form from a single TroubleTickets row. If no row matches, a warning is
                // shown and the current fields are left untouched.
                using (var conn = new MySqlConnection(_cs))
                {
                    await conn.OpenAsync();

                    using (var cmd = conn.CreateCommand())
                    {
                        // Status and Response are quoted with backticks. The lookup is
                        // parameterised, and LIMIT 1 makes sure at most one row is read.
                        cmd.CommandText = @"
SELECT 
    id,
    submitted_at_utc,
    title,
    email,
    module,
    description,
    log_text,
    `Status`,
    `Response`
FROM TroubleTickets
WHERE id = @id
LIMIT 1;";

                        cmd.Parameters.AddWithValue("@id", id);

                        // The cast to MySqlDataReader gives access to typed getters such as
                        // GetInt64 and GetDateTime, which are used after the ordinals are
                        // resolved.
                        using (var r = (MySqlDataReader)await cmd.ExecuteReaderAsync())
                        {
                            if (!await r.ReadAsync())
                            {
                                Utility.WarnMessage("No ticket found for ID " + id + ".", "FSFO Warning");
                                return;
                            }

                            // Indices
                            int iId = r.GetOrdinal("id");
                            // Ordinals are looked up by column name, so a change to the SELECT
                            // list order does not move values into the wrong fields.
                            int iSubmitted = r.GetOrdinal("submitted_at_utc");
                            int iTitle = r.GetOrdinal("title");
                            int iEmail = r.GetOrdinal("email");
                            int iModule = r.GetOrdinal("module");
                            int iDesc = r.GetOrdinal("description");
                            int iLog = r.GetOrdinal("log_text");
                            int iStatus = r.GetOrdinal("Status");
                            int iResp = r.GetOrdinal("Response");

                            // Extract to locals
                            long dbId = r.IsDBNull(iId) ? 0L : r.GetInt64(iId);
                            // A NULL timestamp becomes DateTime.MinValue, which is later shown as
                            // an empty text box rather than as year 1.
                            DateTime dbSubmitted = r.IsDBNull(iSubmitted) ? DateTime.MinValue : r.GetDateTime(iSubmitted);
                            string dbTitle = r.IsDBNull(iTitle) ? "" : r.GetString(iTitle);
                            string dbEmail = r.IsDBNull(iEmail) ? "" : r.GetString(iEmail);
                            string dbModule = r.IsDBNull(iModule) ? "" : r.GetString(iModule);
                            string dbDescription = r.IsDBNull(iDesc) ? "" : r.GetString(iDesc);
                            string dbLogText = r.IsDBNull(iLog) ? "" : r.GetString(iLog);
                            string dbStatus = r.IsDBNull(iStatus) ? "" : r.GetString(iStatus);
                            string dbResponse = r.IsDBNull(iResp) ? "" : r.GetString(iResp);

                            // Populate UI
                            txtId.Text = dbId.ToString(CultureInfo.InvariantCulture);
                            // Formats with the invariant culture as "yyyy-MM-dd HH:mm:ss", the
                            // same text pattern SaveAsync sends back for submitted_at_utc.
                            txtSubmittedUtc.Text = (dbSubmitted == DateTime.MinValue) ? "" : dbSubmitted.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                            txtTitle.Text = dbTitle;
                            txtEmail.Text = dbEmail;
                            txtDescription.Text = dbDescription;
                            txtLog.Text = dbLogText;
                            txtResponse.Text = dbResponse;

                            // Combos
                            if (!string.IsNullOrWhiteSpace(dbModule))
                            {
                                // Matches the stored module against each item's content, ignoring
                                // case; for example "engine" selects an item whose content is
                                // "Engine". The search stops at the first match.
                                bool found = false;
                                foreach (var o in cboModule.Items)
                                {
                                    if (o is ComboBoxItem item && item.Content != null &&
                                        string.Equals(item.Content.ToString(), dbModule, StringComparison.OrdinalIgnoreCase))
                                    {
                                        cboModule.SelectedItem = item;
                                        found = true;
                                        break;
                                    }
                                }
                                // A value not in the list is set as the combo's text with no item
                                // selected.
                                if (!found) cboModule.Text = dbModule;
                            }

                            // Same matching as for the module, applied to the status combo;
                            // SetComboToText does the equivalent work by index.
                            if (!string.IsNullOrWhiteSpace(dbStatus))
                            {
                                bool found = false;
                                foreach (var o in cboStatus.Items)
                                {
                                    if (o is ComboBoxItem item && item.Content != null &&
                                        string.Equals(item.Content.ToString(), dbStatus, StringComparison.OrdinalIgnoreCase))
                                    {
                                        cboStatus.SelectedItem = item;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found) cboStatus.Text = dbStatus;
                            }
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Database or conversion errors end up here; the exception text is appended to the
                // log's ACTIVATION text before the user sees a short warning.
                Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex?.ToString() + Environment.NewLine;
                Utility.WarnMessage("Error loading the ticket. See log for details.", "FSFO Warning");
            }
        }

        /// <summary>
        /// Resets every field for a new ticket, sets the submitted time to the current UTC time and
        /// reloads log.txt into the log box. New and Submit are disabled for the whole reset and
        /// re-enabled in the finally block.
        /// </summary>
        private async Task NewAsync()
        {
            try
            {
                btnNew.IsEnabled = btnSubmit.IsEnabled = false;
                txtId.Text = string.Empty;
                txtSubmittedUtc.Text = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                txtTitle.Text = string.Empty;
                txtEmail.Text = string.Empty;
                // The module falls back to the first item in the list, while the status is cleared
                // completely.
                if (cboModule.Items.Count > 0) cboModule.SelectedIndex = 0;
                txtDescription.Text = string.Empty;
                txtResponse.Text = string.Empty;
                SetComboToText(cboStatus, string.Empty);

                // Reset UI
                txtLog.Text = string.Empty;
                if (txtLogSize != null) txtLogSize.Text = string.Empty;

                // Load log file (async read)
                string path = Path.Combine(Utility.userDataFolder, "log.txt");
                // A missing log file is not treated as an error: the log box and size label simply
                // stay empty.
                if (File.Exists(path))
                {
                    try
                    {
                        string logText = string.Empty;
                        long fileLen = 0L;
                        bool truncated = false;

                        // FileShare.ReadWrite lets the file be opened while another writer still
                        // holds it open.
                        using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            fileLen = fs.Length;
                            // Files over 1,000,000 bytes are read only from their last 1,000,000
                            // bytes. For example, a 3,000,000-byte file seeks to offset 2,000,000,
                            // so the newest entries are kept.
                            if (fileLen > 1_000_000L)
                            {
                                truncated = true;
                                fs.Seek(-1_000_000L, SeekOrigin.End);
                            }

                            using (var sr = new StreamReader(fs, Encoding.UTF8, detectEncodingFromByteOrderMarks: true, bufferSize: 4096, leaveOpen: true))
                            {
                                // The await has no ConfigureAwait, so the code after it resumes on
                                // the UI thread and can set the text boxes directly.
                                logText = await sr.ReadToEndAsync();
                            }
                        }

                        // Prepends a marker line such as "--- Showing last 976.6 KB of 2.86 MB
                        // (truncated) ---" so the reader knows the start of the file is missing.
                        if (truncated)
                        {
                            logText =
                                "--- Showing last " + FormatSize(1_000_000L) +
                                " of " + FormatSize(fileLen) + " (truncated) ---" +
                                Environment.NewLine + logText;
                        }

                        txtLog.Text = logText;
                        if (txtLogSize != null)
                            txtLogSize.Text = truncated
                                ? FormatSize(fileLen) + " (truncated to last " + FormatSize(1_000_000L) + ")"
                                : FormatSize(fileLen);
                    }
                    catch (Exception ex)
                    {
                        // Only the file read is guarded here; the field reset above has already
                        // happened, so the form stays blank but usable.
                        Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex?.ToString() + Environment.NewLine;
                        Utility.WarnMessage("Could not read the log file. It may be locked or inaccessible.", "FSFO Warning");
                    }
                }

                txtTitle.Focus();
            }
            finally
            {
                btnNew.IsEnabled = btnSubmit.IsEnabled = true;
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Submits the form as a new row. It first takes a snapshot of the fields through the
        /// Dispatcher, then checks the title, log size and ID in that order, inserting only when
        /// all three checks pass. The early returns come before the try block, so each one
        /// re-enables the buttons itself.
        /// </summary>
        private async Task SaveAsync()
        {
            string idText = string.Empty;
            string submittedUtc = string.Empty;
            string title = string.Empty;
            string email = string.Empty;
            string module = string.Empty;
            string description = string.Empty;
            string logText = string.Empty;

            // Every control is read in this single block, and the buttons are disabled in it too,
            // so the checks below work only on the copied strings.
            Dispatcher.Invoke(() =>
            {
                idText = (txtId.Text ?? string.Empty).Trim();
                // A cleared timestamp box falls back to the current UTC time in the same
                // "yyyy-MM-dd HH:mm:ss" form.
                submittedUtc = string.IsNullOrWhiteSpace(txtSubmittedUtc.Text)
                               ? DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")
                               : txtSubmittedUtc.Text.Trim();

                title = (txtTitle.Text ?? string.Empty).Trim();
                email = (txtEmail.Text ?? string.Empty).Trim();

                var cbiMod = cboModule.SelectedItem as ComboBoxItem;
                // A selected list item supplies its content; otherwise whatever text the combo
                // holds is used.
                module = cbiMod?.Content?.ToString() ?? (cboModule.Text ?? string.Empty);

                description = txtDescription.Text ?? string.Empty;
                logText = txtLog.Text ?? string.Empty;

                // Disable buttons while saving
                btnSubmit.IsEnabled = btnNew.IsEnabled = false;
            });

            // Validation on UI thread
            if (string.IsNullOrWhiteSpace(title))
            {
                Dispatcher.Invoke(() =>
                {
                    Utility.WarnMessage("Title is required.", "FSFO Warning");
                    txtTitle.Focus();
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }

            // For example, a 250-character title is stored as its first 191 characters.
            if (title.Length > MaxTitleLen)
                title = title.Substring(0, MaxTitleLen);

            // This counts characters in the log box, not bytes. A log loaded from at most
            // 1,000,000 bytes decodes to no more characters than that, plus the marker line, so
            // only text added to the box can push it past the limit.
            if (logText.Length > 2_000_000)
            {
                Dispatcher.Invoke(() =>
                {
                    Utility.WarnMessage("Log is too large. Please trim to ~2 MB or less.", "FSFO Warning");
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }

            long existingId;
            // After a successful insert the ID box holds the new ID, so a second Submit lands here
            // until New clears the box; tickets loaded by Search are refused the same way.
            bool isUpdate = long.TryParse(idText, out existingId) && existingId > 0;

            // New tickets only
            if (isUpdate)
            {
                Dispatcher.Invoke(() =>
                {
                    Utility.WarnMessage("Editing existing tickets is not allowed. Please open a new ticket.", "FSFO Warning");
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }

            try
            {
                using (var conn = new MySqlConnection(_cs))
                {
                    await conn.OpenAsync();

                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = @"
INSERT INTO `TroubleTickets`
    (submitted_at_utc, title, email, module, description, log_text, `Status`, `Response`)
VALUES
    (@utc, @title, @em, @mod, @desc, @log, 'Opened', @response);
SELECT LAST_INSERT_ID();";

                        cmd.Parameters.AddWithValue("@utc", submittedUtc);
                        cmd.Parameters.AddWithValue("@title", title);
                        // Blank email, module, description and log are stored as NULL instead of
                        // empty strings; ExportTicketsByEmailAsync turns these NULLs back into
                        // empty text with COALESCE.
                        cmd.Parameters.AddWithValue("@em", string.IsNullOrWhiteSpace(email) ? (object)DBNull.Value : email);
                        cmd.Parameters.AddWithValue("@mod", string.IsNullOrWhiteSpace(module) ? (object)DBNull.Value : module);
                        cmd.Parameters.AddWithValue("@desc", string.IsNullOrWhiteSpace(description) ? (object)DBNull.Value : description);
                        cmd.Parameters.AddWithValue("@log", string.IsNullOrWhiteSpace(logText) ? (object)DBNull.Value : logText);
                        // Unlike the optional fields, Response starts as an empty string, not
                        // NULL.
                        cmd.Parameters.AddWithValue("@response", "");

                        var scalarObj = await cmd.ExecuteScalarAsync();
                        // If no ID comes back, the ID box stays empty but the success message is
                        // still shown.
                        if (scalarObj != null && scalarObj != DBNull.Value)
                        {
                            var newId = Convert.ToInt64(scalarObj);
                            Dispatcher.Invoke(() => txtId.Text = newId.ToString());
                        }
                    }

                    Dispatcher.Invoke(() =>
                    {
                        Utility.InfoMessage("Trouble ticket submitted." + Environment.NewLine +
                        "You can search for the status via the ID number and clicking search. " + Environment.NewLine + Environment.NewLine +
                        "You can also enter your email address and click Export All.", "FSFO Info");
                    });
                }
            }
            catch (Exception ex)
            {
                // The exception is logged inside the Dispatcher call, so the log text is updated
                // on the UI thread together with the warning.
                Dispatcher.Invoke(() =>
                {
                    Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex?.ToString() + Environment.NewLine;
                    Utility.WarnMessage("There was an error saving the ticket. See log for details.", "FSFO Warning");
                });
            }
            finally
            {
                // This finally runs only for the insert attempt and re-enables the buttons after
                // both success and failure.
                Dispatcher.Invoke(() =>
                {
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
            }
        }

        /// <summary>
        /// Exports every ticket whose stored email exactly equals the trimmed Email field, newest
        /// first, to a CSV file on the desktop. The file is written even when no rows match, and
        /// then holds only the header.
        /// </summary>
        private async Task ExportTicketsByEmailAsync()
        {
            string email = (txtEmail.Text ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(email))
            {
                Utility.WarnMessage("Enter an email address first (in the Email field).", "FSFO Warning");
                txtEmail.Focus();
                return;
            }

            // Re-enabled in the finally block, whether the export succeeds or fails.
            btnExport.IsEnabled = false;

            try
            {
                // Query rows first (async)
                var sb = new StringBuilder();
                // The column order here must match the Append order in the loop; the log text is
                // not exported.
                sb.AppendLine("id,submitted_at_utc,title,email,module,status,response,description");
                int count = 0;

                using (var conn = new MySqlConnection(_cs))
                {
                    await conn.OpenAsync();

                    using (var cmd = conn.CreateCommand())
                    {
                        // COALESCE turns NULL optional columns into empty strings, so the reader
                        // loop below gets plain text for them.
                        cmd.CommandText = @"
SELECT id,
       submitted_at_utc,
       title,
       COALESCE(email,'')       AS email,
       COALESCE(module,'')      AS module,
       COALESCE(`Status`,'')    AS status,
       COALESCE(`Response`,'')  AS response,
       COALESCE(description,'') AS description
FROM TroubleTickets
WHERE email = @em
ORDER BY submitted_at_utc DESC;";
                        cmd.Parameters.AddWithValue("@em", email);

                        using (var rdr = await cmd.ExecuteReaderAsync())
                        {
                            while (await rdr.ReadAsync())
                            {
                                // The ID is written as a bare number, while every text column goes
                                // through Csv.
                                long _id = Convert.ToInt64(rdr["id"]);
                                // Re-formats the timestamp to the same pattern shown in the form.
                                string _utc = Convert.ToDateTime(rdr["submitted_at_utc"]).ToString("yyyy-MM-dd HH:mm:ss");
                                string _title = rdr["title"]?.ToString() ?? "";
                                string _em = rdr["email"]?.ToString() ?? "";
                                string _mod = rdr["module"]?.ToString() ?? "";
                                string _status = rdr["status"]?.ToString() ?? "";
                                string _resp = rdr["response"]?.ToString() ?? "";
                                string _desc = rdr["description"]?.ToString() ?? "";

                                // Each row ends with AppendLine, so rows use the platform's
                                // newline sequence.
                                sb.Append(_id).Append(',')
                                  .Append(Csv(_utc)).Append(',')
                                  .Append(Csv(_title)).Append(',')
                                  .Append(Csv(_em)).Append(',')
                                  .Append(Csv(_mod)).Append(',')
                                  .Append(Csv(_status)).Append(',')
                                  .Append(Csv(_resp)).Append(',')
                                  .Append(Csv(_desc))
                                  .AppendLine();

                                count++;
                            }
                        }
                    }
                }

                // Write on UI thread (no WinForms dependency)
                string path = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    string.Format("FSFO_Tickets_{0}_{1:yyyyMMdd_HHmmss}.csv", MakeSafeFileName(email), DateTime.UtcNow)
                );

                // UTF8Encoding(false) writes the file without a byte-order mark.
                File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));

                Utility.InfoMessage(count == 0
                    ? "No tickets found for " + email + "."
                    : string.Format("Exported {0} ticket(s) for {1} to:\n{2}", count, email, path),
                    "FSFO Info");

                // Opens the CSV with the shell's default handler for the file type. Any failure to
                // launch is ignored, since the file is already saved and its path has already been
                // shown.
                try { Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true }); }
                catch { /* ignore */ }
            }
            catch (Exception ex)
            {
                // Covers database errors and file-write errors alike; the user gets one generic
                // message.
                Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex?.ToString() + Environment.NewLine;
                Utility.WarnMessage("Error exporting tickets. See log for details.", "FSFO Warning");
            }
            finally
            {
                btnExport.IsEnabled = true;
            }
        }

        /// <summary>
        /// Re-reads the tail of log.txt. Unlike NewAsync, its file read continues off the UI
        /// thread, so every control update goes through Dispatcher.Invoke, and afterwards the view
        /// is scrolled to the newest entries.
        /// </summary>
        private async Task ReloadLogAsync()
        {
            string path = Utility.userDataFolder + @"\log.txt";

            try
            {
                string logText = string.Empty;
                long fileLen = 0L;
                bool truncated = false;

                // A missing file clears the box and shows a status in the size label; no warning
                // dialog is shown.
                if (!File.Exists(path))
                {
                    // UI thread: clear and show not-found
                    Dispatcher.Invoke(() =>
                    {
                        txtLog.Text = string.Empty;
                        if (txtLogSize != null) txtLogSize.Text = "Log file not found.";
                    });
                    return;
                }

                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    fileLen = fs.Length;
                    // Same 1,000,000-byte tail rule as NewAsync, so both paths show the same
                    // amount of log.
                    if (fileLen > 1_000_000L)
                    {
                        truncated = true;
                        fs.Seek(-1_000_000L, SeekOrigin.End);
                    }

                    using (var sr = new StreamReader(fs, Encoding.UTF8, detectEncodingFromByteOrderMarks: true, bufferSize: 4096, leaveOpen: true))
                    {
                        // IMPORTANT: do not capture UI controls here.
                        // Just read, then switch to UI thread to set properties.
                        logText = await sr.ReadToEndAsync().ConfigureAwait(false);
                    }
                }

                if (truncated)
                {
                    string markerLine = "--- Showing last " + FormatSize(1_000_000L) + " of " + FormatSize(fileLen) + " (truncated) ---" + Environment.NewLine;
                    logText = markerLine + logText;
                }

                // UI thread: populate text, size label, caret, scroll
                Dispatcher.Invoke(() =>
                {
                    // The size label shows the full file size, plus the truncation note when only
                    // the tail was loaded.
                    txtLog.Text = logText;

                    if (txtLogSize != null)
                    {
                        txtLogSize.Text = truncated
                            ? FormatSize(fileLen) + " (truncated to last " + FormatSize(1_000_000L) + ")"
                            : FormatSize(fileLen);
                    }

                    // Moving the caret and scrolling to the end puts the newest log lines, which
                    // sit at the bottom, in view.
                    txtLog.CaretIndex = txtLog.Text.Length;
                    txtLog.ScrollToEnd();
                });
            }
            catch (Exception ex)
            {
                // UI thread: clear and notify
                Dispatcher.Invoke(() =>
                {
                    // On any read failure the box is emptied, so a stale log from an earlier load
                    // is never kept.
                    txtLog.Text = string.Empty;
                    if (txtLogSize != null) txtLogSize.Text = "Error reading log.";
                    Utility.WarnMessage("Could not read the log file. It may be locked or inaccessible.", "FSFO Warning");
                });

                // This runs after the Dispatcher call returns, outside the UI-thread block.
                Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex?.ToString() + Environment.NewLine;
            }
        }


        /// <summary>
        /// Quotes a CSV field and doubles any embedded quotes; for example, He said "hi" becomes
        /// "He said ""hi""". Null or empty input becomes an empty, unquoted field.
        /// </summary>
        private static string Csv(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Replaces each character Windows rejects in file names with '_'; for example, "a/b"
        /// becomes "a_b". The export uses this to put the email into the file name.
        /// </summary>
        private static string MakeSafeFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return name;
        }

        /// <summary>
        /// Selects the first item whose content equals the text, ignoring case. Blank text clears
        /// both the selection and the text, and text with no matching item is set as free text with
        /// nothing selected.
        /// </summary>
        private static void SetComboToText(ComboBox cb, string text)
        {
            if (cb == null) return;
            if (string.IsNullOrWhiteSpace(text))
            {
                cb.SelectedIndex = -1;
                cb.Text = string.Empty;
                return;
            }

            for (int i = 0; i < cb.Items.Count; i++)
            {
                var cbi = cb.Items[i] as ComboBoxItem;
                if (cbi != null && string.Equals(cbi.Content?.ToString(), text, StringComparison.OrdinalIgnoreCase))
                {
                    cb.SelectedIndex = i;
                    return;
                }
            }

            // The selection is cleared before the text is set, so no earlier item stays selected
            // under the new text.
            cb.SelectedIndex = -1;
            cb.Text = text;
        }
    }
}
