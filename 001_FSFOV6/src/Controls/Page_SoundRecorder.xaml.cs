/*
 * Records one spoken phrase per WAV file for a chosen crew role and region, using a phrase list
 * that drives which files are expected. The role combo box sets the role folder and phrase-list
 * name, and the region combo box sets the region folder. Loading then fills the grid from the
 * phrase list, either every phrase or only those whose WAV is absent. Start/stop (button or
 * spacebar) opens a fresh NAudio capture and writer for the selected row. The RecordingStopped
 * handler closes both, optionally trims silence in place, updates the status and reloads the
 * missing list, so the next unrecorded phrase is selected for the following take.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using NAudio.Wave;
using System.Windows.Controls;
using FSFO_V6.Classes;

namespace FSFO_V6.Controls
{
    public partial class Page_SoundRecorder : Page
    {
        /// <summary>
        /// regionOption and pilotOption are folder names under Utility.soundFolder, and txtOption
        /// is the phrase-list file name under Utility.fsfoDataFolder; every load, record and delete
        /// path checks or uses them.
        /// </summary>
        private string regionOption;
        private string pilotOption;
        private string txtOption;
        /// <summary>
        /// Path of the WAV being written by the current take; RecordingStopped and the trim status
        /// read it after capture ends, and StartRecording clears it before validating the folder.
        /// </summary>
        private string lastOutputFilePath;

        /// <summary>
        /// isRecording decides whether the next click starts or stops, isTruncated makes a stopped
        /// take go through TrimSilenceFromFile, and isSpaceBarEnabled gates the key handler.
        /// </summary>
        private bool isRecording = false;
        private bool isTruncated = false;
        private bool isSpaceBarEnabled = false;

        /// <summary>
        /// Both are created anew for every take and disposed in WaveIn_RecordingStopped, so they
        /// are only valid between StartRecording and that handler.
        /// </summary>
        private WaveInEvent waveIn;
        private WaveFileWriter waveWriter;

        public Page_SoundRecorder()
        {
            InitializeComponent();
            GetRegions();
            // The page must be focusable and take focus once loaded, or its KeyDown handler would
            // not receive the spacebar.
            this.Focusable = true;
            this.Loaded += (s, e) => this.Focus();
            this.KeyDown += Page_SoundRecorder_KeyDown;
        }

        private void Page_SoundRecorder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // With spacebar control off, the key is left unhandled so it behaves as it
                // normally would for the focused control.
                if (!isSpaceBarEnabled) return;
                // Routes through the same handler as the button, so spacebar and click share one
                // start/stop toggle and its state.
                btnStartStopRecording_Click(btnStartStopRecording, new RoutedEventArgs());
                // Marking the key handled keeps later handlers on its route from also acting on
                // the same press.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fills the region list with the subfolder names of the sound folder, leaving out System,
        /// Ambiance and SAPI; nothing is added if the folder is absent.
        /// </summary>
        private void GetRegions()
        {
            cbRegion.Items.Clear();
            if (Directory.Exists(Utility.soundFolder))
            {
                foreach (var dir in Directory.GetDirectories(Utility.soundFolder))
                {
                    string regionName = System.IO.Path.GetFileName(dir);
                    if (regionName != "System" && regionName != "Ambiance" && regionName != "SAPI")
                        cbRegion.Items.Add(regionName);
                }
            }
        }


        /// <summary>
        /// One grid row: FileKey is the WAV base name and DisplayName the phrase text, bound to the
        /// two grid columns.
        /// </summary>
        public class Recording
        {
            public string FileKey { get; set; }
            public string DisplayName { get; set; }
        }

        /// <summary>
        /// Rebuilds the grid with only phrases whose WAV is not yet in the region/role folder; if
        /// the list file or folder is missing it warns and leaves the current rows in place.
        /// </summary>
        private void PopulateMissingRecordings()
        {
            string txtFile = System.IO.Path.Combine(Utility.fsfoDataFolder, txtOption);
            string wavDir = System.IO.Path.Combine(Utility.soundFolder, regionOption, pilotOption);

            if (!File.Exists(txtFile))
            {
                Utility.WarnMessage($"Sound file not found: {txtFile}", "FSFO Warning");
                return;
            }

            if (!Directory.Exists(wavDir))
            {
                Utility.WarnMessage($"Sound Directory not found: {wavDir}", "FSFO Warning");
                return;
            }

            dgvRecordings.Items.Clear();

            var lines = File.ReadAllLines(txtFile);
            int missingFilesCount = 0;
            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line)) continue;

                // Lines are expected as key=phrase; for "a1=Hello" the key is a1, the phrase Hello
                // and the file a1.wav. Only the text between the first and second '=' becomes the
                // phrase.
                var parts = line.Split('=');
                if (parts.Length < 2) continue;

                string fileKey = parts[0].Trim();
                string displayName = parts[1].Trim();
                string fileName = fileKey + ".wav";
                string fullPath = System.IO.Path.Combine(wavDir, fileName);

                // A row is added only when its file is absent, so recorded phrases drop out of
                // this list.
                if (!File.Exists(fullPath))
                {
                    dgvRecordings.Items.Add(new Recording { FileKey = fileKey, DisplayName = displayName });
                    missingFilesCount++;
                }
            }

            lblWavCount.Content = $"Wavs to Record: {missingFilesCount}";

            // Selecting and focusing the first row gives StartRecording a SelectedItem, so the
            // next take targets the first unrecorded phrase without clicking.
            if (dgvRecordings.Items.Count > 0)
            {
                dgvRecordings.SelectedIndex = 0;
                var firstItem = dgvRecordings.Items[0];

                dgvRecordings.ScrollIntoView(firstItem);

                // Focus the cell with the FileKey column (index 0)
                dgvRecordings.CurrentCell = new DataGridCellInfo(firstItem, dgvRecordings.Columns[0]);
                dgvRecordings.Focus();
            }
        }

        /// <summary>
        /// Lists every phrase from the role's list regardless of existing files; unlike the
        /// missing-files view it does not check the WAV folder.
        /// </summary>
        private void PopulateAllWavs()
        {
            string txtFile = System.IO.Path.Combine(Utility.fsfoDataFolder, txtOption);

            if (!File.Exists(txtFile))
            {
                Utility.WarnMessage($"Txt file not found: {txtFile}", "FSFO Warning");
                return;
            }

            dgvRecordings.Items.Clear();

            var lines = File.ReadAllLines(txtFile);
            int allFilesCount = 0;

            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line)) continue;

                var parts = line.Split('=');
                if (parts.Length < 2) continue;

                string fileKey = parts[0].Trim();
                string displayName = parts[1].Trim();

                dgvRecordings.Items.Add(new Recording { FileKey = fileKey, DisplayName = displayName });
                allFilesCount++;

            }

            lblWavCount.Content = $"Recordings: {allFilesCount}";

            if (dgvRecordings.Items.Count > 0)
            {
                var firstItem = dgvRecordings.Items[0];
                // Sets SelectedItem where the missing-files view sets SelectedIndex; both select
                // the first row, which StartRecording reads.
                dgvRecordings.SelectedItem = firstItem; // selects the DataGrid row
                dgvRecordings.ScrollIntoView(firstItem);

                // Focus and select the first cell of the FileKey column (index 0)
                dgvRecordings.CurrentCell = new DataGridCellInfo(firstItem, dgvRecordings.Columns[0]);
                dgvRecordings.Focus();
            }
        }

        /// <summary>
        /// A new capture device is needed per take because the previous one is disposed when
        /// recording stops. The format is 24000 Hz, 16-bit mono, which is 48000 bytes per second of
        /// audio.
        /// </summary>
        private void InitializeWaveIn()
        {
            waveIn = new WaveInEvent();
            waveIn.DataAvailable += WaveIn_DataAvailable;
            waveIn.RecordingStopped += WaveIn_RecordingStopped;
            waveIn.WaveFormat = new WaveFormat(24000, 16, 1);
        }

        /// <summary>
        /// Disposing the writer first closes the WAV and completes its header, which must happen
        /// before the trim step reopens the file.
        /// </summary>
        private void WaveIn_RecordingStopped(object sender, StoppedEventArgs e)
        {
            waveWriter.Dispose();
            waveIn.Dispose();
            waveWriter = null;
            waveIn = null;

            // Trimming runs only when truncation is on and a file path was recorded and exists on
            // disk.
            if (!string.IsNullOrWhiteSpace(lastOutputFilePath) && File.Exists(lastOutputFilePath) && isTruncated)
            {
                TrimSilenceFromFile(lastOutputFilePath);
            }

            // When truncation is on, TrimSilenceFromFile performs the status update and list
            // reload itself, so returning here avoids doing them twice.
            if (isTruncated) return;

            btnStartStopRecording.Content = "4) Start Recording";
            btnStartStopRecording.Foreground = Brushes.SkyBlue;
            btnStartStopRecording.IsEnabled = true;

            if (!string.IsNullOrEmpty(lastOutputFilePath) && File.Exists(lastOutputFilePath))
            {
                lblStatus.Content = "Recorded: " + Path.GetFileName(lastOutputFilePath);
                lblStatus.Foreground = Brushes.PaleGreen;
                lblStatus.FontWeight = FontWeights.Normal;
            }
            else
            {
                lblStatus.Content = "Recording failed: " + Path.GetFileName(lastOutputFilePath);
                lblStatus.Foreground = Brushes.Orange;
                lblStatus.FontWeight = FontWeights.Bold;
            }

            // The just-recorded key now has a file, so it leaves the list and the next missing
            // phrase becomes the selected row for the following take.
            PopulateMissingRecordings();

        }

        /// <summary>
        /// Appends exactly the captured byte count; BytesRecorded can be smaller than the buffer,
        /// so only that part is written.
        /// </summary>
        private void WaveIn_DataAvailable(object sender, WaveInEventArgs e)
        {
            waveWriter.Write(e.Buffer, 0, e.BytesRecorded);
        }

        /// <summary>
        /// The click handler sets isRecording before calling this, so each early exit resets it to
        /// keep the next click from trying to stop a capture that never started.
        /// </summary>
        private void StartRecording()
        {
            if (pilotOption == null || regionOption == null)
            {
                isRecording = false;
                Utility.InfoMessage("Please select a Pilot and Region option first.", "FSFO Info");
                return;
            }

            var selectedRow = dgvRecordings.SelectedItem as Page_SoundRecorder.Recording;
            if (selectedRow == null || string.IsNullOrEmpty(selectedRow.FileKey))
            {
                isRecording = false;
                Utility.InfoMessage("Please select a valid recording row.", "FSFO Info");
                return;
            }

            string fileName = selectedRow.FileKey;

            lastOutputFilePath = null;

            // The take is written as soundFolder/region/role/FileKey.wav, overwriting an existing
            // file of that name.
            string outputPath = System.IO.Path.Combine(Utility.soundFolder, regionOption, pilotOption, fileName + ".wav");

            var dir = System.IO.Path.GetDirectoryName(outputPath);
            // Only an existing folder is accepted; the folder is never created here.
            if (!Directory.Exists(dir))
            {
                isRecording = false;
                Utility.WarnMessage($"Directory does not exist: {dir}", "FSFO Warning");
                return;
            }

            // The writer exists before capture starts, so the first DataAvailable callback always
            // has somewhere to write.
            InitializeWaveIn();
            waveWriter = new WaveFileWriter(outputPath, waveIn.WaveFormat);
            try
            {
                waveIn.StartRecording();
            }
            catch
            {
                waveWriter.Dispose();
                waveIn.Dispose();
                waveWriter = null;
                waveIn = null;
                isRecording = false;
                throw;
            }
            lastOutputFilePath = outputPath;
            btnStartStopRecording.Content = "Stop Recording";
            btnStartStopRecording.Foreground = Brushes.Orange;
            lblStatus.Content = "RECORDING";
            lblStatus.Foreground = Brushes.Orange;

            // Ensure layout is updated so the row can be referenced
            dgvRecordings.UpdateLayout();

            // Scroll to the selected row
            dgvRecordings.ScrollIntoView(selectedRow);

            // --- Highlight FileKey cell (index 0) ---
            var firstCellContent = dgvRecordings.Columns[0].GetCellContent(selectedRow) as TextBlock;
            // GetCellContent returns null when the row's cells are not generated, in which case
            // that cell is simply not highlighted.
            if (firstCellContent != null)
            {
                var firstCell = (DataGridCell)firstCellContent.Parent;
                firstCell.Foreground = Brushes.Orange;   // text color
                firstCell.Background = Brushes.Black;    // background color
                firstCell.FontWeight = FontWeights.Bold; // bold text
            }

            // --- Highlight DisplayName cell (index 1) ---
            var secondCellContent = dgvRecordings.Columns[1].GetCellContent(selectedRow) as TextBlock;
            if (secondCellContent != null)
            {
                var secondCell = (DataGridCell)secondCellContent.Parent;
                secondCell.Foreground = Brushes.Orange;   // text color
                secondCell.Background = Brushes.Black;    // background color
                secondCell.FontWeight = FontWeights.Bold; // bold text
            }
        }

        private void TrimEndOnly(string filePath, float peakThresholdRatio = 0.02f, int extraEndMs = 0)
        {
            string outputDir = Path.GetDirectoryName(filePath);
            string outputPath = Path.Combine(outputDir, Path.GetFileNameWithoutExtension(filePath) + "_endtrimmed.wav");

            using (var reader = new AudioFileReader(filePath))
            {
                var sampleList = new List<float>();
                var sampleProvider = reader.ToSampleProvider();
                float[] buffer = new float[reader.WaveFormat.SampleRate * reader.WaveFormat.Channels];
                int samplesRead;

                while ((samplesRead = sampleProvider.Read(buffer, 0, buffer.Length)) > 0)
                    sampleList.AddRange(buffer.Take(samplesRead));

                if (sampleList.Count == 0) return;

                float peak = sampleList.Max(s => Math.Abs(s));
                float threshold = peak * peakThresholdRatio;

                // Only find last audible sample
                int end = sampleList.FindLastIndex(s => Math.Abs(s) > threshold);
                if (end < 0) return;

                int channels = reader.WaveFormat.Channels;
                int blockAlign = reader.WaveFormat.BlockAlign;
                int endTrim = end / channels;
                int totalSamples = (int)(reader.Length / blockAlign);

                int extra = (int)(reader.WaveFormat.SampleRate * extraEndMs / 1000.0);
                endTrim = Math.Max(0, endTrim - extra);

                int trimmedLength = endTrim + 1; // +1 to include last sample

                reader.Position = 0;
                using (var writer = new WaveFileWriter(outputPath, reader.WaveFormat))
                {
                    int bytesToWrite = trimmedLength * blockAlign;
                    byte[] byteBuffer = new byte[1024 * blockAlign];

                    while (bytesToWrite > 0)
                    {
                        int toRead = Math.Min(byteBuffer.Length, bytesToWrite);
                        int read = reader.Read(byteBuffer, 0, toRead);
                        if (read == 0) break;
                        writer.Write(byteBuffer, 0, read);
                        bytesToWrite -= read;
                    }
                }
            }

            File.Delete(filePath);
            File.Move(outputPath, filePath);


            btnStartStopRecording.Content = "Start Recording";
            btnStartStopRecording.Foreground = Brushes.SkyBlue;
            btnStartStopRecording.IsEnabled = true;

            if (!string.IsNullOrEmpty(lastOutputFilePath) && File.Exists(lastOutputFilePath))
            {
                lblStatus.Content = "Recorded: " + Path.GetFileName(lastOutputFilePath);
                lblStatus.Foreground = Brushes.PaleGreen;
                lblStatus.FontWeight = FontWeights.Normal;
            }
            else
            {
                lblStatus.Content = "Recording failed: " + Path.GetFileName(lastOutputFilePath);
                lblStatus.Foreground = Brushes.Orange;
                lblStatus.FontWeight = FontWeights.Bold;
            }

            PopulateMissingRecordings();
        }


        /// <summary>
        /// Cuts leading and trailing audio quieter than a fraction of the loudest sample, writes
        /// the kept span to a side file and swaps it in under the original name. The defaults keep
        /// 110 ms after the last loud sample and add nothing at the start.
        /// </summary>
        private void TrimSilenceFromFile(string filePath, float peakThresholdRatio = 0.05f, int extraStartMs = 0, int extraEndMs = 110)
        {
            lblStatus.Content = "TRIMMING FILE";
            lblStatus.Foreground = Brushes.Magenta;
            // The button stays disabled while the file is read and rewritten, so no new take can
            // start during trimming.
            btnStartStopRecording.IsEnabled = false;

            string outputDir = Path.GetDirectoryName(filePath);
            string outputPath = Path.Combine(outputDir, Path.GetFileNameWithoutExtension(filePath) + "_trimmed.wav");

            using (var reader = new AudioFileReader(filePath))
            {
                var sampleList = new List<float>();
                // Samples come out as floats via AudioFileReader; the buffer holds one second of
                // samples (24000 for a mono take) per read, and the whole file is collected into
                // memory.
                var sampleProvider = reader.ToSampleProvider();
                float[] buffer = new float[reader.WaveFormat.SampleRate * reader.WaveFormat.Channels];
                int samplesRead;

                while ((samplesRead = sampleProvider.Read(buffer, 0, buffer.Length)) > 0)
                    sampleList.AddRange(buffer.Take(samplesRead));

                // An empty file, or a file with no span above the threshold below, returns without
                // creating or replacing anything; FinishUntrimmed restores the button and status
                // first.
                if (sampleList.Count == 0) { FinishUntrimmed(); return; }

                // Threshold is relative to the loudest sample: a peak of 0.8 with ratio 0.05 gives
                // 0.04, so samples below 0.04 at either end count as silence.
                float peak = sampleList.Max(s => Math.Abs(s));
                float threshold = peak * peakThresholdRatio;

                int start = 0;
                int end = sampleList.Count - 1;

                // Find first non-silent sample
                while (start < sampleList.Count && Math.Abs(sampleList[start]) < threshold) start++;
                // Find last non-silent sample
                while (end > start && Math.Abs(sampleList[end]) < threshold) end--;

                if (start >= end) { FinishUntrimmed(); return; }

                int channels = reader.WaveFormat.Channels;
                int blockAlign = reader.WaveFormat.BlockAlign;

                // Dividing by the channel count turns sample indexes into frame indexes, which
                // blockAlign later converts to byte offsets.
                int startTrim = start / channels;
                int endTrim = end / channels;
                int totalSamples = (int)(reader.Length / blockAlign);

                // Add extra padding in ms
                int extraStart = (int)(reader.WaveFormat.SampleRate * extraStartMs / 1000.0);
                // At 24000 Hz the 110 ms default gives 24000 × 110 / 1000 = 2640 frames of tail
                // kept past the last loud frame.
                int extraEnd = (int)(reader.WaveFormat.SampleRate * extraEndMs / 1000.0);

                // Both ends are capped at the last frame so padding cannot reach past the file;
                // e.g. an end frame of 36000 plus 2640 becomes 38640 unless the file is shorter.
                startTrim = Math.Min(totalSamples - 1, startTrim + extraStart);
                endTrim = Math.Min(totalSamples - 1, endTrim + extraEnd);

                // Inclusive span: a start frame of 4800 and end frame of 38640 give 33841 frames
                // to copy.
                int trimmedLength = endTrim - startTrim + 1;

                // Collecting samples left the reader at the end, so it is seeked back to the first
                // kept frame, given in bytes.
                reader.Position = startTrim * blockAlign;
                using (var writer = new WaveFileWriter(outputPath, reader.WaveFormat))
                {
                    int bytesToWrite = trimmedLength * blockAlign;
                    // Copies up to 1024 frames per pass; toRead never exceeds the remaining byte
                    // count, so nothing past the end frame is written.
                    byte[] byteBuffer = new byte[1024 * blockAlign];

                    while (bytesToWrite > 0)
                    {
                        int toRead = Math.Min(byteBuffer.Length, bytesToWrite);
                        int read = reader.Read(byteBuffer, 0, toRead);
                        // Stops if the reader runs out before the expected byte count is reached.
                        if (read == 0) break;
                        writer.Write(byteBuffer, 0, read);
                        bytesToWrite -= read;
                    }
                }
            }

            // Replace original file
            File.Delete(filePath);
            File.Move(outputPath, filePath);

            btnStartStopRecording.Content = "Start Recording";
            btnStartStopRecording.Foreground = Brushes.SkyBlue;
            btnStartStopRecording.IsEnabled = true;

            if (!string.IsNullOrEmpty(lastOutputFilePath) && File.Exists(lastOutputFilePath))
            {
                lblStatus.Content = "Recorded: " + Path.GetFileName(lastOutputFilePath);
                lblStatus.Foreground = Brushes.PaleGreen;
                lblStatus.FontWeight = FontWeights.Normal;
            }
            else
            {
                lblStatus.Content = "Recording failed: " + Path.GetFileName(lastOutputFilePath);
                lblStatus.Foreground = Brushes.Orange;
                lblStatus.FontWeight = FontWeights.Bold;
            }

            PopulateMissingRecordings();
        }


        /// <summary>
        /// Button and status reset for a take kept untrimmed, as at the end of
        /// TrimSilenceFromFile.
        /// </summary>
        private void FinishUntrimmed()
        {
            btnStartStopRecording.Content = "Start Recording";
            btnStartStopRecording.Foreground = Brushes.SkyBlue;
            btnStartStopRecording.IsEnabled = true;
            lblStatus.Content = "Recorded: " + Path.GetFileName(lastOutputFilePath);
            lblStatus.Foreground = Brushes.PaleGreen;
            lblStatus.FontWeight = FontWeights.Normal;
            PopulateMissingRecordings();
        }

        /// <summary>
        /// Maps the shown role to its WAV subfolder name and its phrase-list file; an unknown entry
        /// clears both, which blocks loading and recording.
        /// </summary>
        private void cbPilotOption_OnSelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPilotOption.SelectedItem is ComboBoxItem selectedItem)
            {
                switch (selectedItem.Content.ToString())
                {
                    case "Captain":
                        pilotOption = "Capt";
                        txtOption = "Captain_Wavs.txt";
                        break;

                    case "First Officer":
                        pilotOption = "FO";
                        txtOption = "First_Officer_Wavs.txt";
                        break;

                    case "Crew":
                        pilotOption = "Crew";
                        txtOption = "Crew_Wavs.txt";
                        break;

                    case "Ground":
                        pilotOption = "Grnd";
                        txtOption = "Ground_Wavs.txt";
                        break;

                    default:
                        pilotOption = null;
                        txtOption = null;
                        break;

                }
                lblStatus.Content = "Selected: " + pilotOption;
            }

        }

        private void cbRegion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stays null until a region is picked; the status text gets the region appended to
            // whatever it currently shows.
            regionOption = cbRegion.SelectedItem as string;

            lblStatus.Content = lblStatus.Content?.ToString() + " (" + regionOption + ")";
        }

        private void btnStartStopRecording_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag flips before stopping or starting, and StartRecording clears it again
                // if it bails out.
                if (isRecording)
                {
                    isRecording = false;

                    // StopRecording returns before capture has fully ended; file closing, trimming
                    // and list refresh happen in WaveIn_RecordingStopped.
                    waveIn.StopRecording(); // fires RecordingStopped → handles trim & lblStatus
                }
                else
                {
                    // A take whose stop has not been handled yet still holds the device.
                    if (waveIn != null) return;
                    isRecording = true;
                    StartRecording();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Toggles whether the page's KeyDown handler turns the spacebar into a start/stop click,
        /// with the button colour and text showing the state.
        /// </summary>
        private void btnEnableSpaceBar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (isSpaceBarEnabled)
                {
                    isSpaceBarEnabled = false;
                    btnEnableSpaceBar.Foreground = Brushes.SkyBlue;
                    btnEnableSpaceBar.Content = "2) Spacebar Disabled";
                }
                else
                {
                    isSpaceBarEnabled = true;
                    btnEnableSpaceBar.Foreground = Brushes.PaleGreen;
                    btnEnableSpaceBar.Content = "Spacebar Enabled";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A Yes answer loads only phrases without a WAV; No loads every phrase from the role's
        /// list.
        /// </summary>
        private void btnLoadWavFiles_Click(object sender, RoutedEventArgs e)
        {

            if (pilotOption == null || regionOption == null)
            {
                Utility.InfoMessage("Please select a Pilot and Region option first.", "FSFO Info");
                return;
            }

            bool res = Utility.YesorNoMessage("Would you like to load the missing wav files?" + Environment.NewLine + Environment.NewLine +
                "If you select NO, all the wav files will be loaded.", "FSFO Confirm");

            if (res)
            {
                PopulateMissingRecordings();
                return;
            }
            else
            {
                PopulateAllWavs();
            }
        }

        /// <summary>
        /// Toggles whether each stopped take is passed to TrimSilenceFromFile, with the button text
        /// and colour showing the state.
        /// </summary>
        private void btnTruncate_Click(object sender, RoutedEventArgs e)
        {
            if (!isTruncated)
            {
                isTruncated = true;
                btnTruncate.Content = "Truncating";
                btnTruncate.Foreground = Brushes.PaleGreen;
            }
            else
            {
                isTruncated = false;
                btnTruncate.Content = "1) Edit Disabled";
                btnTruncate.Foreground = Brushes.SkyBlue;
            }
        }


        /// <summary>
        /// Double-clicking the count passes the region/role folder and the *.wav pattern to
        /// Utility.DeleteFilesInDir, then lists every phrase so all can be recorded again.
        /// </summary>
        private void lblWavCount_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (pilotOption == null || regionOption == null)
            {
                Utility.InfoMessage("Please select a Pilot and Region option first.", "FSFO Info");
                return;
            }

            Utility.DeleteFilesInDir(System.IO.Path.Combine(Utility.soundFolder, regionOption, pilotOption), "*.wav");

            PopulateAllWavs();

        }
    }

}
