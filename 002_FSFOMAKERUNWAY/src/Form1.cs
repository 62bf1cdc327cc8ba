/*
 * Guides the user through choosing a folder, connecting an MsfsFacilityDbBuilder to the simulator
 * and building runways.csv in that folder. Connect hands the builder this window's handle and a
 * custom message number, and WndProc calls ReceiveMessage whenever that message arrives, so
 * simulator traffic is pumped on the UI thread. The builder reports back through its
 * ProgressChanged and Log events, and both handlers use BeginInvoke to post control updates onto
 * the UI thread. A second press of the connect button disconnects and restarts the application.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FSFO_MAKE_RUNWAY
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created with the form so the constructor can subscribe to its events; every handler
        /// below shares this one instance.
        /// </summary>
        MsfsFacilityDbBuilder _builder = new MsfsFacilityDbBuilder();

        /// <summary>
        /// WM_USER (0x0400) plus 2; the same number must reach both Connect and the WndProc check.
        /// </summary>
        const int WM_USER_SIMCONNECT = 0x0402; // 1026

        /// <summary>
        /// Captured when a build starts and subtracted from the finish time to show the elapsed
        /// minutes.
        /// </summary>
        System.DateTime _buildStartLocal;

        /// <summary>
        /// False until a connect succeeds; true makes the next click on the connect button
        /// disconnect and restart instead.
        /// </summary>
        bool disconnect = false;

        public Form1()
        {
            InitializeComponent();
            txtLog.Text = Environment.NewLine + "1. Select the Flight Simulator First Officer V6\\NavData Folder" + Environment.NewLine + Environment.NewLine + "2. Connect to MSFS" + Environment.NewLine + Environment.NewLine + "3. Click BUILD" + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                        "** WARNING - This will take 1+ hour for MSFS2020 and 2+ hours for MSFS2024; leave running until complete **" + Environment.NewLine + Environment.NewLine;

            txtPctDone.Text = "0%";
            txtTimeStarted.Text = System.DateTime.Now.ToShortTimeString();

            _builder.ProgressChanged += (processed, total, pct) =>
            {
                // BeginInvoke throws if the window handle does not exist yet, so progress reported
                // before then is dropped.
                if (!IsHandleCreated) return;
                BeginInvoke(new Action(() =>
                {
                    txtPctDone.Text = $"{pct}% Done";
                }));
            };

            _builder.Log += msg =>
            {
                if (IsDisposed) return;
                BeginInvoke(new Action(() =>
                {
                    txtLog.AppendText(msg + Environment.NewLine);
                    // Moving the caret to the end lets ScrollToCaret keep the newest line in view.
                    txtLog.SelectionStart = txtLog.TextLength;
                    txtLog.ScrollToCaret();
                }));
            };
        }

        protected override void WndProc(ref Message m)
        {
            // Every other message goes straight to the base handler.
            if (m.Msg == WM_USER_SIMCONNECT)
                _builder?.ReceiveMessage();

            base.WndProc(ref m);
        }

        private async void btnBuild_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show(
                this,
                "This will take 1+ hour for MSFS2020 and 2+ hours for MSFS2024; leave running until complete**; leave running until completion",
                "Warning",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

                // The output name is always runways.csv inside the chosen folder; an empty path
                // combines to a bare relative file name.
                var outPath = Path.Combine(txtNavDataFilePath.Text, "runways.csv");

                // The file must already exist, which serves as the check that the right folder was
                // picked.
                if (File.Exists(outPath))
                {
                    // Disabled while the await is pending so a second build cannot start; the
                    // finally block turns it back on.
                    btnBuild.Enabled = false;

                    _buildStartLocal = System.DateTime.Now;
                    txtTimeStarted.Text = System.DateTime.Now.ToShortTimeString();

                    txtStatus.Text = "Building DB";
                    txtStatus.ForeColor = Color.SkyBlue;
                    // After the await, execution resumes on the UI thread, so the control updates
                    // below run there.
                    await _builder.BuildWorldAsync(outPath);
                    txtLog.AppendText("Build complete:\r\n" + outPath + "\r\n");

                    txtStatus.Text = "Connected";
                    txtStatus.ForeColor = Color.Green;
                    txtStatus.Font = new Font(txtStatus.Font.FontFamily, txtStatus.Font.Size, txtStatus.Font.Style | FontStyle.Bold);

                    // For example, a start at 10:00 and a finish at 11:30 shows "90.0 mins",
                    // replacing the start time in the same box.
                    var elapsed = System.DateTime.Now - _buildStartLocal;
                    double minutes = elapsed.TotalMinutes;
                    txtTimeStarted.Text = $"{minutes:0.0} mins";
                }
                else
                {
                    MessageBox.Show("This appears to be the incorrect directory, please navigate to the Flight Simulator First Officer V6\\NavData folder");
                    btnBuild.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Build errors are logged, and the status text shows that the build failed.
                txtLog.AppendText("Build failed: " + ex.Message + "\r\n");
                txtStatus.Text = "Build failed";
                txtStatus.ForeColor = Color.Red;

            }
            finally
            {
                btnBuild.Enabled = true;
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Restarting the application resets every field, including this flag and the
                // builder.
                if (disconnect == true)
                {
                    _builder.Disconnect();
                    Application.Restart();
                }
                else
                {
                    // quick native sanity check
                    string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                    txtLog.AppendText("BaseDir: " + baseDir + Environment.NewLine);

                    string mgd = Path.Combine(baseDir, "Microsoft.FlightSimulator.SimConnect.dll");
                    string native = Path.Combine(baseDir, "SimConnect.dll");

                    txtLog.AppendText("Managed exists: " + File.Exists(mgd) + " -> " + mgd + Environment.NewLine);
                    txtLog.AppendText("Native exists : " + File.Exists(native) + " -> " + native + Environment.NewLine);
                    txtLog.AppendText("Is64BitProcess: " + Environment.Is64BitProcess + Environment.NewLine);

                    if (_builder == null)
                    {
                        _builder = new MsfsFacilityDbBuilder();
                        // This handler appends directly, without BeginInvoke, and no progress
                        // handler is attached to a builder created here.
                        _builder.Log += s => txtLog.AppendText(s + Environment.NewLine);
                    }

                    // The simulator posts WM_USER_SIMCONNECT to this handle, and WndProc turns
                    // each one into a ReceiveMessage call.
                    _builder.Connect(this.Handle, WM_USER_SIMCONNECT);
                    txtLog.AppendText("Connected. Ready to build.\r\n");


                    txtStatus.Text = "Connected";
                    txtStatus.Font = new Font(txtStatus.Font.FontFamily, txtStatus.Font.Size, txtStatus.Font.Style | FontStyle.Bold);
                    txtStatus.ForeColor = Color.PaleGreen;

                    btnConnect.Text = "DISCONNECT";
                    btnConnect.ForeColor = Color.Red;
                    disconnect = true;
                    btnBuild.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                // The flag stays false on failure, so the next click tries to connect again.
                txtLog.AppendText("Connect failed: " + ex.Message + "\r\n");
                txtLog.AppendText("Start MSFS and load into a flight, then try again.\r\n");

                txtStatus.Text = "Disconnected";
                // FontStyle.Regular is zero, so OR-ing it in leaves the current style unchanged.
                txtStatus.Font = new Font(txtStatus.Font.FontFamily, txtStatus.Font.Size, txtStatus.Font.Style | FontStyle.Regular);
                txtStatus.ForeColor = Color.Red;
            }
        }

        private void btnBrowseNavDataFolder_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select Nav Data Folder";

                // Start at current textbox folder if it exists
                var start = txtNavDataFilePath.Text?.Trim();
                // A folder is preselected only when the textbox holds a path that exists.
                if (!string.IsNullOrWhiteSpace(start) && Directory.Exists(start))
                    dlg.SelectedPath = start;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtNavDataFilePath.Text = dlg.SelectedPath;
                }
            }
        }
    }
}
