/*
 * Provides a WPF page where a user files trouble tickets into a MySQL TroubleTickets table, looks
 * one up again by ID plus email, and exports every ticket for an email to a CSV file on the
 * desktop. Opening the page, and the New button, reset the form and fill the log box with the tail
 * of log.txt from the user data folder; Reload repeats only the log part. Submit validates the
 * fields, refuses a form that already shows an ID, inserts a row with status Opened and writes the
 * new ID back. Each database call opens its own connection from the shared connection string, and
 * failures are appended to the activation log and reported in a warning box.
 */
using FSFO_V6.Classes;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace FSFO_V6.Controls
{
    public partial class Page_TroubleTicket : System.Windows.Controls.Page
    {

        // Precompiled: match 16-char alphanumeric token (mixed letters + digits)
        private static readonly Regex _licenseKeyRx = new Regex(
            pattern: @"\b(?=(?:.*[A-Za-z]){2,})(?=(?:.*\d){2,})[A-Za-z0-9]{16}\b",
            options: RegexOptions.Compiled);

        /// <summary>
        /// Read once when the page is built; every load, insert and export opens and disposes its
        /// own MySqlConnection with this string, so no connection stays open between clicks.
        /// </summary>
        private readonly string _cs = FSFO_V6.Classes.Utility.GetConnectionString();

        public Page_TroubleTicket()
        {
            // Must run before NewAsync, which writes to the named controls; NewAsync is then
            // started without being awaited, so the constructor returns while the log file may
            // still be read.
            InitializeComponent();

            // Start with a clean "New" state when the page opens
            _ = NewAsync();
        }

        private async void btnNew_Click(object sender, RoutedEventArgs e)
        {
            // Resets only when an ID is shown, which happens after a ticket is loaded or
            // submitted; with an empty ID the form is already in the new state.
            if (txtId.Text.Length == 0)
            {
                FSFO_V6.Classes.Utility.InfoMessage("No existing ticket to reset—New isn’t required.", "FSFO Info");
                return;
            }

            await NewAsync();

            // NewAsync leaves the log empty when log.txt is missing or unreadable; SaveAsync
            // itself accepts an empty log, so this only prompts a reload.
            if (txtLog.Text.Length == 0)
            {
                FSFO_V6.Classes.Utility.InfoMessage("You must attach a log file to submit a ticket.  Please click the reload button.", "FSFO Info");
            }
        }

        private async void btnSearchId_Click(object sender, RoutedEventArgs e)
        {
            // Expect ticket ID in txtId, email in txtEmail
            var idText = (txtId.Text ?? string.Empty).Trim();
            var email = (txtEmail.Text ?? string.Empty).Trim();

            // Example: "0042" parses to 42 and passes; "0", "-3" or "abc" stop here with a warning
            // before any database work.
            if (!long.TryParse(idText, out var id) || id <= 0)
            {
                FSFO_V6.Classes.Utility.WarnMessage("Enter a valid numeric ticket ID.", "FSFO Warning");
                return;
            }

            if (string.IsNullOrWhiteSpace(email) || !IsValidEmail(email))
            {
                FSFO_V6.Classes.Utility.WarnMessage("Enter a valid email address for this ticket.", "FSFO Warning");
                return;
            }

            try
            {
                // prevent double-clicks while loading
                btnSearchId.IsEnabled = false;

                // LoadTicketAsync catches and reports its own exceptions, so the finally block
                // mainly guarantees the button comes back on every path.
                await LoadTicketAsync(id, email);
            }
            finally
            {
                btnSearchId.IsEnabled = true;
            }
        }


        private async void btnExport_Click(object sender, RoutedEventArgs e)
        {
            await ExportTicketsByEmailAsync();
        }

        private async void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // SaveAsync does its own validation, button disabling and error reporting, so the
            // handler only awaits it.
            await SaveAsync();
        }




        private void btnCopyId_Click(object sender, RoutedEventArgs e)
        {
            // The trimmed text is what gets copied, so surrounding spaces never reach the
            // clipboard.
            var id = (txtId.Text ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(id))
            {
                FSFO_V6.Classes.Utility.InfoMessage("There’s no ticket ID to copy yet.", "FSFO Info");
                return;
            }

            Clipboard.SetText(id);
            FSFO_V6.Classes.Utility.InfoMessage($"Copied ID {id} to clipboard.", "FSFO Info");
        }

        // Copies the ticket as the page shows it (the log excepted) to the clipboard.
        private void btnCopySummary_Click(object sender, RoutedEventArgs e)
        {
            // Each line reads the control's current text, so combos contribute the selected item's
            // text or typed text, and title and description appear as displayed, including any
            // masking applied on load.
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
            FSFO_V6.Classes.Utility.InfoMessage("Copied the ticket summary to clipboard.", "FSFO Info");
        }

        private void btnClearLog_Click(object sender, RoutedEventArgs e)
        {
            // A cleared log is later sent as DBNull by SaveAsync, so log_text is stored as NULL.
            txtLog.Clear();
        }

        private async void btnReloadLog_Click(object sender, RoutedEventArgs e)
        {
            // ReloadLogAsync catches every exception itself, so the button is re-enabled after the
            // await even without a finally block.
            btnReloadLog.IsEnabled = false;
            await ReloadLogAsync();
            btnReloadLog.IsEnabled = true;
        }

        // -----------------------
        // Helpers
        // -----------------------
        private static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch { return false; }
        }

        private async Task LoadTicketAsync(long id, string email)
        {
            // Guards against a blank email so the query below never runs on the ID alone.
            if (string.IsNullOrWhiteSpace(email))
            {
                FSFO_V6.Classes.Utility.WarnMessage("Email address is required to load this ticket.", "FSFO Warning");
                return;
            }

            try
            {
                using var conn = new MySqlConnection(_cs);
                await conn.OpenAsync();

                using var cmd = conn.CreateCommand();
                // Both sides of the email comparison are lowered, so letter case in the typed
                // address does not matter; the ID must match exactly and LIMIT 1 keeps at most one
                // row.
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
  AND LOWER(email) = LOWER(@em)
LIMIT 1;";
                // Typed parameters keep the ID and email out of the SQL text; the email is trimmed
                // again in case a caller passed it untrimmed.
                cmd.Parameters.Add("@id", MySqlDbType.Int64).Value = id;
                cmd.Parameters.Add("@em", MySqlDbType.VarChar, 255).Value = email.Trim();

                using var r = (MySqlDataReader)await cmd.ExecuteReaderAsync();
                // No row means either the ID does not exist or the email differs; one message
                // covers both cases.
                if (!await r.ReadAsync())
                {
                    FSFO_V6.Classes.Utility.WarnMessage($"No ticket found for ID {id} with email {email}.", "FSFO Warning");
                    return;
                }

                // column ordinals
                int oId = r.GetOrdinal("id");
                // Looking ordinals up by name lets the SELECT list be reordered without changing
                // the reads below.
                int oSubmitted = r.GetOrdinal("submitted_at_utc");
                int oTitle = r.GetOrdinal("title");
                int oEmail = r.GetOrdinal("email");
                int oModule = r.GetOrdinal("module");
                int oDescription = r.GetOrdinal("description");
                int oLog = r.GetOrdinal("log_text");
                int oStatus = r.GetOrdinal("Status");
                int oResponse = r.GetOrdinal("Response");

                // safe reads
                long dbId = r.IsDBNull(oId) ? 0 : r.GetInt64(oId);
                // Each column falls back to 0, DateTime.MinValue or an empty string when NULL;
                // MinValue is then shown as an empty timestamp field rather than a year-one date.
                DateTime submitted = r.IsDBNull(oSubmitted) ? DateTime.MinValue : r.GetDateTime(oSubmitted);
                string title = r.IsDBNull(oTitle) ? "" : r.GetString(oTitle);
                string emaillive = r.IsDBNull(oEmail) ? "" : r.GetString(oEmail);
                string moduleTxt = r.IsDBNull(oModule) ? "" : r.GetString(oModule);
                string desc = r.IsDBNull(oDescription) ? "" : r.GetString(oDescription);
                string logtxt = r.IsDBNull(oLog) ? "" : r.GetString(oLog);
                string status = r.IsDBNull(oStatus) ? "" : r.GetString(oStatus);
                string response = r.IsDBNull(oResponse) ? "" : r.GetString(oResponse);

                // populate UI (UTC convention)
                txtId.Text = dbId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Uses the same yyyy-MM-dd HH:mm:ss layout NewAsync writes, formatted with the
                // invariant culture.
                txtSubmittedUtc.Text = submitted == DateTime.MinValue
                    ? ""
                    : submitted.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

                // Title, description and log pass through MaskKeys before display, while email and
                // response are shown as stored.
                txtTitle.Text = MaskKeys(title);
                txtEmail.Text = emaillive;
                txtDescription.Text = MaskKeys(desc);
                txtLog.Text = MaskKeys(logtxt);
                txtResponse.Text = response;

                // select combo items (by content), else set free text
                if (!string.IsNullOrWhiteSpace(moduleTxt))
                {
                    // Matches the stored module against each ComboBoxItem's content ignoring case;
                    // for example a stored "reports" selects an item whose content is "Reports".
                    // With no match the raw value is written into the combo's Text, and a blank
                    // stored value leaves the current selection untouched.
                    bool found = false;
                    foreach (var item in cboModule.Items)
                    {
                        if (item is ComboBoxItem cbi && cbi.Content != null &&
                            string.Equals(cbi.Content.ToString(), moduleTxt, StringComparison.OrdinalIgnoreCase))
                        {
                            cboModule.SelectedItem = cbi;
                            found = true;
                            break;
                        }
                    }
                    if (!found) cboModule.Text = moduleTxt;
                }

                // Status uses the same lookup as module; a blank status leaves whatever cboStatus
                // held before.
                if (!string.IsNullOrWhiteSpace(status))
                {
                    bool found = false;
                    foreach (var item in cboStatus.Items)
                    {
                        if (item is ComboBoxItem cbi && cbi.Content != null &&
                            string.Equals(cbi.Content.ToString(), status, StringComparison.OrdinalIgnoreCase))
                        {
                            cboStatus.SelectedItem = cbi;
                            found = true;
                            break;
                        }
                    }
                    if (!found) cboStatus.Text = status;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is appended to the ACTIVATION text of
                // Logs.CurrentFsfoLog, while the user only sees a short warning.
                Classes.Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex + Environment.NewLine;
                FSFO_V6.Classes.Utility.WarnMessage("Error loading the ticket. See log for details.", "FSFO Warning");
            }
        }

        private async Task NewAsync()
        {
            try
            {
                // Disables New and Submit while the form is rebuilt; the finally block turns them
                // back on even if a step throws.
                btnNew.IsEnabled = btnSubmit.IsEnabled = false;

                // Clear fields
                txtId.Text = string.Empty;
                // The new timestamp is UTC; SaveAsync sends this text as submitted_at_utc unless
                // the field has been blanked.
                txtSubmittedUtc.Text = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                txtTitle.Text = string.Empty;
                txtEmail.Text = string.Empty;

                // Select the first module if there is one
                if (cboModule.Items.Count > 0)
                    cboModule.SelectedIndex = 0;

                txtDescription.Text = string.Empty;
                txtResponse.Text = string.Empty;
                // Status is cleared by index and by text so neither a selected item nor typed text
                // survives.
                cboStatus.SelectedIndex = -1;
                cboStatus.Text = string.Empty;

                // Reset log before loading
                txtLog.Text = string.Empty;
                if (txtLogSize != null)
                    txtLogSize.Text = string.Empty;

                // Load log tail (last ~1 MB)
                string logPath = Path.Combine(
                    FSFO_V6.Classes.Utility.userDataFolder,
                    "log.txt"
                );

                // A missing log.txt leaves the log box empty without any message.
                if (File.Exists(logPath))
                {
                    try
                    {
                        string logText;
                        long fileLen;
                        bool truncated = false;

                        // FileShare.ReadWrite allows opening the file while another writer still
                        // has it open.
                        using (var fs = new FileStream(
                            logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            fileLen = fs.Length;

                            // Show only the last ~1 MB
                            if (fileLen > 1_000_000)
                            {
                                // Example: a 3,500,000-byte file seeks to byte 2,500,000 and reads
                                // the last 1,000,000 bytes; files of 1,000,000 bytes or fewer are
                                // read whole from the start.
                                truncated = true;
                                fs.Seek(-1_000_000, SeekOrigin.End);
                            }

                            // leaveOpen leaves disposal of the FileStream to the outer using; the
                            // true argument lets a byte order mark override UTF-8 when reading
                            // starts at the file's beginning.
                            using (var sr = new StreamReader(fs, Encoding.UTF8, true, 4096, leaveOpen: true))
                            {
                                logText = await sr.ReadToEndAsync();
                            }
                        }

                        // The header is built on every read but prepended only when truncated, so
                        // the shown text then starts with a note giving the 1,000,000-byte window
                        // and the full file size.
                        string header =
                            $"--- Showing last {FSFO_V6.Classes.Utility.FormatSize(1_000_000)} of {FSFO_V6.Classes.Utility.FormatSize(fileLen)} (truncated) ---{Environment.NewLine}";

                        txtLog.Text = truncated ? header + logText : logText;

                        txtLogSize.Text = truncated
                            ? $"{FSFO_V6.Classes.Utility.FormatSize(fileLen)} (truncated to last {FSFO_V6.Classes.Utility.FormatSize(1_000_000)})"
                            : FSFO_V6.Classes.Utility.FormatSize(fileLen);
                    }
                    catch (Exception ex)
                    {
                        // A failed log read is logged and reported but does not abort the reset;
                        // focus still moves to the title and the buttons are re-enabled.
                        FSFO_V6.Classes.Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex + Environment.NewLine;
                        FSFO_V6.Classes.Utility.WarnMessage("Could not read the log file. It may be locked or inaccessible.", "FSFO Warning");
                    }
                }

                txtTitle.Focus();
            }
            finally
            {
                // Re-enable buttons
                btnNew.IsEnabled = btnSubmit.IsEnabled = true;
            }

            // Awaiting an already completed task finishes at once and changes nothing about the
            // result.
            await Task.CompletedTask;
        }

        private async Task SaveAsync()
        {
            // capture UI on UI thread
            string idText = string.Empty;
            string submittedUtc = string.Empty;
            string title = string.Empty;
            string email = string.Empty;
            string module = string.Empty;
            string description = string.Empty;
            string logText = string.Empty;
            string userTicketId = string.Empty;

            // Dispatcher.Invoke runs the delegate on the page's UI thread and waits for it, so the
            // locals are filled before validation reads them; this block also disables Submit and
            // New, and every early return below re-enables them.
            this.Dispatcher.Invoke(() =>
            {
                idText = (txtId.Text ?? string.Empty).Trim();

                // If blank, use the current UTC stamp
                submittedUtc = string.IsNullOrWhiteSpace(txtSubmittedUtc.Text)
                    ? DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")
                    : txtSubmittedUtc.Text.Trim();

                title = (txtTitle.Text ?? string.Empty).Trim();
                email = (txtEmail.Text ?? string.Empty).Trim();

                // Module can be combo SelectedItem content or typed text
                var selMod = cboModule.SelectedItem as ComboBoxItem;
                // A selected ComboBoxItem wins; otherwise typed text is used, and an empty module
                // later becomes NULL in the insert.
                module = selMod?.Content?.ToString() ?? (cboModule.Text ?? string.Empty);

                // Description and log are not trimmed; they are only checked for being blank.
                description = txtDescription.Text ?? string.Empty;
                logText = txtLog.Text ?? string.Empty;

                btnSubmit.IsEnabled = btnNew.IsEnabled = false;
            });

            // ---- Validation (UTC) ----
            if (string.IsNullOrWhiteSpace(title))
            {
                // Checks run in the order title, description, email, log size, existing ID; the
                // first failure warns, focuses its field where there is one, re-enables the
                // buttons and returns before any database work.
                this.Dispatcher.Invoke(() =>
                {
                    FSFO_V6.Classes.Utility.WarnMessage("Title is required.", "FSFO Warning");
                     txtTitle.Focus();
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }

            if (string.IsNullOrWhiteSpace(description))
            {
                this.Dispatcher.Invoke(() =>
                {
                    FSFO_V6.Classes.Utility.WarnMessage("Description is required.", "FSFO Warning");
                    txtDescription.Focus();
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }
            if (string.IsNullOrWhiteSpace(email) || !IsValidEmail(email))
            {
                this.Dispatcher.Invoke(() =>
                {
                    FSFO_V6.Classes.Utility.WarnMessage("Valid email address is required.", "FSFO Warning");
                    txtEmail.Focus();
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }

            // Optional safety caps
            if (title.Length > 191) title = title.Substring(0, 191);
            // A title over 191 characters is cut to its first 191 without notice, while a log over
            // 2,000,000 characters blocks the submission instead.
            if (logText.Length > 2_000_000)
            {
                this.Dispatcher.Invoke(() =>
                {
                    FSFO_V6.Classes.Utility.WarnMessage("Log is too large. Please trim to ~2 MB or less.", "FSFO Warning");
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }

            // A positive ID in the box means the form shows a loaded or already submitted ticket,
            // so submitting again is refused; this method only inserts new rows.
            if (long.TryParse(idText, out var editId) && editId > 0)
            {
                this.Dispatcher.Invoke(() =>
                {
                    FSFO_V6.Classes.Utility.WarnMessage("Editing existing tickets is not allowed. Please open a new ticket.", "FSFO Warning");
                    btnSubmit.IsEnabled = btnNew.IsEnabled = true;
                });
                return;
            }


            // ---- INSERT ----
            try
            {
                // The INSERT and SELECT LAST_INSERT_ID() run as one batch on one connection, so
                // the ID read back belongs to this row; Status is fixed to 'Opened' and Response
                // to an empty string.
                using var conn = new MySqlConnection(_cs);
                await conn.OpenAsync();
                using var cmd = conn.CreateCommand();
                cmd.CommandText = @"
INSERT INTO `TroubleTickets`
    (submitted_at_utc, title, email, module, description, log_text, `Status`, `Response`)
VALUES
    (@utc, @title, @em, @mod, @desc, @log, 'Opened', @response);
SELECT LAST_INSERT_ID();";

                cmd.Parameters.AddWithValue("@utc", submittedUtc);
                cmd.Parameters.AddWithValue("@title", title);
                // Blank values are sent as DBNull so their columns store NULL; email and
                // description cannot be blank after validation, so these branches only take effect
                // for module and log.
                cmd.Parameters.AddWithValue("@em", string.IsNullOrWhiteSpace(email) ? (object)DBNull.Value : email);
                cmd.Parameters.AddWithValue("@mod", string.IsNullOrWhiteSpace(module) ? (object)DBNull.Value : module);
                cmd.Parameters.AddWithValue("@desc", string.IsNullOrWhiteSpace(description) ? (object)DBNull.Value : description);
                cmd.Parameters.AddWithValue("@log", string.IsNullOrWhiteSpace(logText) ? (object)DBNull.Value : logText);
                cmd.Parameters.AddWithValue("@response", "");

                // Execute the insert and read back the new ID
                object scalar = await cmd.ExecuteScalarAsync();

                // Check if an ID was returned
                if (scalar != null && scalar != DBNull.Value)
                {
                    // Convert.ToInt64 accepts whichever numeric type the driver returns, and "F0"
                    // on a long gives plain digits, e.g. 42 becomes "42". If no ID comes back,
                    // userTicketId stays empty and the message shows no number.
                    long newId = Convert.ToInt64(scalar);
                    userTicketId = newId.ToString("F0");
                    this.Dispatcher.Invoke(() =>
                    {
                        // Show the new ticket ID
                        txtId.Text = newId.ToString();
                    });
                }

                this.Dispatcher.Invoke(() =>
                {
                    // Display a success message to the user
                    FSFO_V6.Classes.Utility.InfoMessage("Trouble ticket " + userTicketId + " (ID) submitted. !!You must have this ID to check your status!!" + Environment.NewLine + Environment.NewLine +
                       "You can search for the status by entering the ID and Email Address then click Search.", "FSFO Info");
                   
                });
            }
            catch (Exception ex)
            {
                // The exception is appended to the activation log and reported; the finally block
                // re-enables both buttons on success and on failure.
                this.Dispatcher.Invoke(() =>
                {
                    FSFO_V6.Classes.Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex?.ToString() + Environment.NewLine;
                    FSFO_V6.Classes.Utility.WarnMessage("There was an error saving the ticket. See log for details.", "FSFO Warning");
                });
            }
            finally
            {
                this.Dispatcher.Invoke(() => { btnSubmit.IsEnabled = btnNew.IsEnabled = true; });
            }
        }


        private async Task ExportTicketsByEmailAsync()
        {
            // Only a non-blank email is required here, not the IsValidEmail check used for
            // searching and submitting.
            var email = (txtEmail.Text ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(email))
            {
                FSFO_V6.Classes.Utility.WarnMessage("Enter an email address first (in the Email field).", "FSFO Warning");
                txtEmail.Focus();
                return;
            }

            try
            {
                var sb = new StringBuilder();
                // The header lists eight columns in the same order every data row writes them.
                sb.AppendLine("id,submitted_at_utc,title,email,module,status,response,description");

                int count = 0;
                using (var conn = new MySqlConnection(_cs))
                {
                    await conn.OpenAsync();

                    using var cmd = conn.CreateCommand();
                    // Unlike LoadTicketAsync, email is compared without LOWER; text columns come
                    // back through COALESCE so NULLs arrive as empty strings, and the newest
                    // tickets come first.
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

                    using var rdr = await cmd.ExecuteReaderAsync();
                    while (await rdr.ReadAsync())
                    {
                        // The id is written unquoted, while every other field goes through Csv.
                        var id = Convert.ToInt64(rdr["id"]);
                        // Timestamps use the same yyyy-MM-dd HH:mm:ss layout shown on the page.
                        var utc = Convert.ToDateTime(rdr["submitted_at_utc"]).ToString("yyyy-MM-dd HH:mm:ss");
                        var title = rdr["title"]?.ToString() ?? "";
                        var em = rdr["email"]?.ToString() ?? "";
                        var mod = rdr["module"]?.ToString() ?? "";
                        var status = rdr["status"]?.ToString() ?? "";
                        var resp = rdr["response"]?.ToString() ?? "";
                        var desc = rdr["description"]?.ToString() ?? "";

                        // CSV escape (wrap in quotes; double any quotes inside)
                        sb.Append(id).Append(',')
                          .Append(Csv(utc)).Append(',')
                          .Append(Csv(title)).Append(',')
                          .Append(Csv(em)).Append(',')
                          .Append(Csv(mod)).Append(',')
                          .Append(Csv(status)).Append(',')
                          .Append(Csv(resp)).Append(',')
                          .Append(Csv(desc))
                          .AppendLine();

                        count++;
                    }
                }

                // The email, with invalid file name characters replaced by underscores, and a UTC
                // yyyyMMdd_HHmmss stamp form the name, so exports for the same email land in
                // separate files unless made within the same second.
                var safe = MakeSafeFileName(email);
                var file = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    $"FSFO_Tickets_{safe}_{DateTime.UtcNow:yyyyMMdd_HHmmss}.csv");

                // Written as UTF-8 without a byte order mark; File.WriteAllText replaces any
                // existing file of the same name.
                File.WriteAllText(file, sb.ToString(), new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));

                // The file is written even with zero rows, holding only the header line; after
                // this message the CSV is handed to the shell's default program and any failure to
                // open it is ignored.
                FSFO_V6.Classes.Utility.InfoMessage(
                    count == 0
                        ? $"No tickets found for {email}."
                        : $"Exported {count} ticket(s) for {email} to:\n{file}",
                    "FSFO Info");

                // Open the CSV
                try { Process.Start(new ProcessStartInfo { FileName = file, UseShellExecute = true }); }
                catch { /* ignore */ }
            }
            catch (Exception ex)
            {
                // Database, file and formatting errors all land here, are appended to the
                // activation log and reported as one warning.
                FSFO_V6.Classes.Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex + Environment.NewLine;
                FSFO_V6.Classes.Utility.WarnMessage("Error exporting tickets. See log for details.", "FSFO Warning");
            }
        }

        private async Task ReloadLogAsync()
        {
            // Points at the same log.txt as NewAsync, built by string concatenation with a
            // backslash separator.
            string logPath = FSFO_V6.Classes.Utility.userDataFolder + "\\log.txt";

            try
            {
                string logText = string.Empty;
                long fileLen = 0;
                bool truncated = false;

                // Unlike NewAsync, a missing file is reported in the size label.
                if (!File.Exists(logPath))
                {
                    // Update UI on UI thread
                    Dispatcher.Invoke(() =>
                    {
                        txtLog.Text = string.Empty;
                        if (txtLogSize != null) txtLogSize.Text = "Log file not found.";
                    });
                    return;
                }

                // Read the last ~1 MB without locking the file
                using (var fs = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Same tail logic as NewAsync: only files over 1,000,000 bytes are cut to
                    // their last 1,000,000 bytes.
                    fileLen = fs.Length;

                    // Show only the tail if the file is huge
                    if (fileLen > 1_000_000)
                    {
                        truncated = true;
                        fs.Seek(-1_000_000, SeekOrigin.End);
                    }

                    // After the ConfigureAwait(false) await below, the method may continue on a
                    // thread-pool thread, which is why every later control access checks or
                    // marshals to the dispatcher.
                    using (var sr = new StreamReader(fs, Encoding.UTF8, true, 4096, leaveOpen: true))
                    {
                        // ConfigureAwait(false) to avoid posting back to UI context internally
                        logText = await sr.ReadToEndAsync().ConfigureAwait(false);
                    }
                }

                // If we truncated, prepend a small note
                if (truncated)
                {
                    var header =
                        $"--- Showing last {FSFO_V6.Classes.Utility.FormatSize(1_000_000)} of {FSFO_V6.Classes.Utility.FormatSize(fileLen)} (truncated) ---{Environment.NewLine}";
                    logText = header + logText;
                }

                // Everything below touches WPF properties → marshal to UI thread
                if (this.Dispatcher.CheckAccess())
                {
                    // On the UI thread the display runs at once; otherwise it is queued at
                    // Background priority and the method returns without waiting, so the Reload
                    // button may be re-enabled before the text appears.
                    DisplayLog();
                }
                else
                {
                    this.Dispatcher.BeginInvoke(new Action(DisplayLog), System.Windows.Threading.DispatcherPriority.Background);
                }

                // Local UI updater
                void DisplayLog()
                {
                    if (txtLog != null)
                    {
                        txtLog.Text = logText ?? string.Empty;
                        // Moving the caret to the end and scrolling keep the newest log lines in
                        // view.
                        txtLog.CaretIndex = txtLog.Text.Length;   // caret to end
                        txtLog.ScrollToEnd();
                    }

                    if (txtLogSize != null)
                    {
                        txtLogSize.Text = truncated
                            ? $"{FSFO_V6.Classes.Utility.FormatSize(fileLen)} (truncated to last {FSFO_V6.Classes.Utility.FormatSize(1_000_000)})"
                            : $"{FSFO_V6.Classes.Utility.FormatSize(fileLen)}";
                    }
                }
            }
            catch (Exception ex)
            {
                // Always marshal UI update on catch too
                Dispatcher.Invoke(() =>
                {
                    // The catch can also run off the UI thread, so the reset and warning go
                    // through Invoke.
                    txtLog.Text = string.Empty;
                    if (txtLogSize != null) txtLogSize.Text = "Error reading log.";
                    FSFO_V6.Classes.Utility.WarnMessage("Could not read the log file. It may be locked or inaccessible.", "FSFO Warning");
                });

                // The exception is appended to the activation log after the UI reset has finished,
                // since Invoke waits for its delegate.
                FSFO_V6.Classes.Logs.CurrentFsfoLog.ACTIVATION += Environment.NewLine + ex + Environment.NewLine;
            }
        }



        private static string Csv(string s)
        {
            // Empty text is written as nothing between commas; anything else is quoted with inner
            // quotes doubled. Example: He said "hi" becomes "He said ""hi""".
            if (string.IsNullOrEmpty(s)) return "";
            // CSV escaping: quotes doubled, always quoted for safety
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private static string MakeSafeFileName(string name)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        private static string MaskKeys(string input)
        {
            // Null or empty input is returned as is. Otherwise each match of _licenseKeyRx, a
            // 16-character run of letters and digits between word boundaries whose lookaheads need
            // at least two letters and two digits from the match start to the end of the line, has
            // its first 12 characters replaced by asterisks. Example: "AB12CD34EF56GH78" becomes
            // "************GH78".
            if (string.IsNullOrEmpty(input)) return input;

            return _licenseKeyRx.Replace(input, m =>
            {
                var v = m.Value;
                // Every match is exactly 16 characters, so Substring(12) keeps the last four and
                // the masked result stays 16 characters long.
                return new string('*', 12) + v.Substring(12);
            });
        }
    }
}
