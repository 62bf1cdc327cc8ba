/*
 * Drives the crew flow page: the user picks a flight-phase flow, the phase list is colored as
 * phases complete, takeoff and landing performance values are edited, and five service buttons run
 * actions from one of four banks that a sixth button cycles through. Static fields carry the
 * copilot, pilot and notes text and the chosen bank across page instances: Unloaded saves the text
 * as strings, and Loaded rebuilds the documents and repaints finished copilot lines.
 * CurrentInstance lets static helpers such as SetFormattedLineInRichTextBox reach the live page.
 * Choosing a flow writes a phase number into FlightData.CurrentInfo.flowPhase, which
 * FlowButton_Click needs before it starts a flow. Width changes switch between a full three-column
 * layout and a stacked compact layout.
 */
using FSFO_V6.Classes;
using FSFO_V6.Helpers;
using static FSFO_V6.Helpers.Pushback;
using FSFO_V6.Windows;
using FSUIPC;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using static FSFO_V6.Classes.AcftServices;
using static FSFO_V6.Classes.FlightData;
using static FSFO_V6.Classes.Logs;
using static FSFO_V6.Classes.Utility;


namespace FSFO_V6.Controls
{
    public partial class Page_CheckLstFlows : Page
    {

        /// <summary>
        /// Builds the page and fills it from shared flight state. CurrentInstance is set before
        /// UpdateFontSize because that method reaches the text boxes through it. Any exception is
        /// appended to the MISCELLANEOUS log text instead of escaping, so a failure part way
        /// through leaves the page with only the steps done before it.
        /// </summary>
        public Page_CheckLstFlows()
        {
            try
            {
                InitializeComponent();
                CurrentInstance = this;

                UpdateFontSize();
                PopulateFlowCombo();
                // Order matters here. SetPhaseIntoComboBox ends in SetPhaseStatus, which repaints
                // every phase row white or green after UpdatePhasesInProgress has set its colors.
                // Selecting an index in cbFlow also fires cbFlow_SelectionChanged, which rewrites
                // flowPhase.
                UpdatePhasesInProgress();
                SetPhaseIntoComboBox();
                SetControlButtons();

                // Handlers are attached here rather than in the markup. Loaded restores the saved
                // text each time the page is shown, and Unloaded stores it back.
                Loaded   += Page_CheckLstFlows_Loaded;
                Unloaded += Page_CheckLstFlows_Unloaded;
            }
            catch (Exception ex)
            {
                CurrentFsfoLog.MISCELLANEOUS += ex.ToString();
            }
        }

      

        /// <summary>
        /// Plain-text backups of the copilot and pilot boxes, written on Unloaded and read on
        /// Loaded, with lines separated by CRLF. Being static, they outlive any single page
        /// instance.
        /// </summary>
        public static string CopilotActions { get; set; } = string.Empty;
        public static string PilotActions { get; set; } = string.Empty;

        /// <summary>
        /// Plain-text backup of the notes box, kept the same way as the action texts.
        /// </summary>
        public static string notes { get; set; } = string.Empty;

        public static string Actions = string.Empty;
        public static string Alerts = string.Empty;

        /// <summary>
        /// Which of the four button banks is showing, from 0 to 3. It is static so that a recreated
        /// page shows the same bank. btnSwitch_Click cycles it, and SetControlButtons and the five
        /// button handlers branch on it.
        /// </summary>
        public static int buttonsLoaded = 0;

        /// <summary>
        /// The page most recently constructed or loaded; static helpers and the button handlers
        /// write alerts through it. It is only assigned in the constructor and in Loaded, and it is
        /// never cleared here.
        /// </summary>
        public static Page_CheckLstFlows? CurrentInstance { get; private set; }

        /// <summary>
        /// Marks double clicks as handled in the preview phase so they never reach the text boxes.
        /// The markup hooks it to all four rich text boxes.
        /// </summary>
        private void SuppressDoubleClick(object sender, MouseButtonEventArgs e) { e.Handled = true; }

        /// <summary>
        /// Page width in device-independent pixels below which Page_SizeChanged switches to the
        /// compact layout.
        /// </summary>
        private const double CompactThreshold = 700d;

        /// <summary>
        /// Set the first time the performance panel is shown, so its lists and values are loaded
        /// from the flight plan only once per page instance.
        /// </summary>
        private bool PerformancePanelInitialized;

        /// <summary>
        /// Chooses a layout from the new width. Below 700 the pilot/notes column and the status
        /// column shrink to zero and the left column takes all the width. Then, if the
        /// Interface_IncludePilotActions setting reads true, the panels are stacked one per row in
        /// a five-row grid; otherwise only copilot, alerts and controls stay. At 700 or more the
        /// three columns return to 2*, 2* and 1*, and the original placement is restored.
        /// </summary>
        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Width < CompactThreshold)
            {
                // Width 0 hides the two right columns; the left column, set to 1* below, then
                // takes the full width.
                PilotNotesColumn.Width = new GridLength(0);
                FlowStatusColumn.Width = new GridLength(0);
                FlowStatusPanel.Visibility = Visibility.Collapsed;

                CopilotAlertsColumn.Width = new GridLength(1, GridUnitType.Star);

                // Stacked mode: copilot, pilot and alerts each get their own row in column 0, and
                // the notes panel is hidden.
                if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_IncludePilotActions))
                {
                    // Adds the fifth row first, so that row index 4 exists before the controls
                    // panel is placed in it.
                    EnsureStackRows();

                    var copilotPanel = FindParent<GroupBox>(rtbCopilotActions);
                    var pilotPanel = FindParent<GroupBox>(rtbPilotActions);
                    var alertsPanel = FindParent<GroupBox>(rtbAlerts);
                    var notesPanel = FindParent<GroupBox>(txtNotes);
                    var controlsPanel = FindParent<GroupBox>(btnOne);
                    // Panels are found through the visual tree. If any required one is missing,
                    // the layout is left unchanged rather than half moved.
                    if (copilotPanel == null || pilotPanel == null || alertsPanel == null || controlsPanel == null)
                        return;

                    // Star heights share the space left after the Auto rows. With 1000 pixels
                    // left, 6:2:2 gives about 600 to copilot, 200 to pilot and 200 to alerts. Row
                    // 4 keeps the controls at their natural height.
                    RootGrid.RowDefinitions[1].Height = new GridLength(6, GridUnitType.Star);
                    RootGrid.RowDefinitions[2].Height = new GridLength(2, GridUnitType.Star);
                    RootGrid.RowDefinitions[3].Height = new GridLength(2, GridUnitType.Star);

                    Grid.SetColumn(copilotPanel, 0); Grid.SetRow(copilotPanel, 1); Grid.SetRowSpan(copilotPanel, 1);
                    Grid.SetColumn(pilotPanel, 0); Grid.SetRow(pilotPanel, 2); Grid.SetRowSpan(pilotPanel, 1);
                    Grid.SetColumn(alertsPanel, 0); Grid.SetRow(alertsPanel, 3); Grid.SetRowSpan(alertsPanel, 1);
                    Grid.SetColumn(controlsPanel, 0); Grid.SetRow(controlsPanel, 4);

                    if (notesPanel != null)
                        notesPanel.Visibility = Visibility.Collapsed;

                    copilotPanel.Visibility = Visibility.Visible;
                    pilotPanel.Visibility = Visibility.Visible;
                    alertsPanel.Visibility = Visibility.Visible;

                    // Keeps the collapsed status panel spanning every row of the five-row grid.
                    Grid.SetRowSpan(FlowStatusPanel, RootGrid.RowDefinitions.Count);
                }
                else
                {
                    RestoreCompactDefault();
                }
            }
            else
            {
                // Wide layout: the 2*, 2*, 1* split matches the markup, giving the status column
                // one fifth of the width.
                PilotNotesColumn.Width = new GridLength(2, GridUnitType.Star);
                CopilotAlertsColumn.Width = new GridLength(2, GridUnitType.Star);
                FlowStatusColumn.Width = new GridLength(1, GridUnitType.Star);

                FlowStatusPanel.Visibility = Visibility.Visible;
                // Panels are moved back after the columns have their widths again, so pilot and
                // notes land in a visible column 1.
                RestoreOriginalLayout();
            }
        }

        /// <summary>
        /// Turns the four-row grid into five by inserting a star row at index 3, which pushes the
        /// Auto controls row to index 4. The count check makes repeat calls harmless, since
        /// SizeChanged fires many times during one resize.
        /// </summary>
        private void EnsureStackRows()
        {
            if (RootGrid.RowDefinitions.Count == 4)
            {
                RootGrid.RowDefinitions.Insert(3, new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                var controlsPanel = FindParent<GroupBox>(btnOne);
                if (controlsPanel != null) Grid.SetRow(controlsPanel, 4);
            }
        }

        /// <summary>
        /// Compact layout without pilot actions. It drops the extra row if the stacked layout added
        /// it, puts copilot, alerts and controls in rows 1 to 3 of column 0, and hides pilot and
        /// notes. Row heights are reset only when a row was removed; on a four-row grid they keep
        /// their current values.
        /// </summary>
        private void RestoreCompactDefault()
        {
            if (RootGrid.RowDefinitions.Count == 5)
            {
                // Removing index 3 takes out the inserted row, so the controls' Auto row becomes
                // index 3 again.
                RootGrid.RowDefinitions.RemoveAt(3);
                RootGrid.RowDefinitions[1].Height = new GridLength(2, GridUnitType.Star);
                RootGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }

            var copilotPanel = FindParent<GroupBox>(rtbCopilotActions);
            var pilotPanel = FindParent<GroupBox>(rtbPilotActions);
            var alertsPanel = FindParent<GroupBox>(rtbAlerts);
            var notesPanel = FindParent<GroupBox>(txtNotes);
            var controlsPanel = FindParent<GroupBox>(btnOne);
            // Pilot and notes panels are only hidden here, so just the three panels that are moved
            // must be found.
            if (copilotPanel == null || alertsPanel == null || controlsPanel == null) return;

            Grid.SetColumn(copilotPanel, 0); Grid.SetRow(copilotPanel, 1); Grid.SetRowSpan(copilotPanel, 1);
            Grid.SetColumn(alertsPanel, 0); Grid.SetRow(alertsPanel, 2); Grid.SetRowSpan(alertsPanel, 1);
            Grid.SetColumn(controlsPanel, 0); Grid.SetRow(controlsPanel, 3);

            if (pilotPanel != null) pilotPanel.Visibility = Visibility.Collapsed;
            if (notesPanel != null) notesPanel.Visibility = Visibility.Collapsed;

            Grid.SetRowSpan(FlowStatusPanel, RootGrid.RowDefinitions.Count);
        }

        /// <summary>
        /// Returns the grid to the markup layout: four rows with 2* and 1* star rows, copilot and
        /// pilot side by side in row 1, alerts under copilot, notes spanning rows 2 and 3 in column
        /// 1, and controls in row 3. Every panel is made visible again, which undoes both compact
        /// modes.
        /// </summary>
        private void RestoreOriginalLayout()
        {
            if (RootGrid.RowDefinitions.Count == 5)
                RootGrid.RowDefinitions.RemoveAt(3);

            RootGrid.RowDefinitions[1].Height = new GridLength(2, GridUnitType.Star);
            RootGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);

            var copilotPanel = FindParent<GroupBox>(rtbCopilotActions);
            var pilotPanel = FindParent<GroupBox>(rtbPilotActions);
            var alertsPanel = FindParent<GroupBox>(rtbAlerts);
            var notesPanel = FindParent<GroupBox>(txtNotes);
            var controlsPanel = FindParent<GroupBox>(btnOne);
            // All five panels must be found, otherwise nothing is moved. The row heights above are
            // restored either way.
            if (copilotPanel == null || pilotPanel == null || alertsPanel == null ||
                notesPanel == null || controlsPanel == null) return;

            Grid.SetColumn(copilotPanel, 0); Grid.SetRow(copilotPanel, 1); Grid.SetRowSpan(copilotPanel, 1);
            Grid.SetColumn(pilotPanel, 1); Grid.SetRow(pilotPanel, 1); Grid.SetRowSpan(pilotPanel, 1);
            Grid.SetColumn(alertsPanel, 0); Grid.SetRow(alertsPanel, 2); Grid.SetRowSpan(alertsPanel, 1);
            Grid.SetColumn(notesPanel, 1); Grid.SetRow(notesPanel, 2); Grid.SetRowSpan(notesPanel, 2);
            Grid.SetColumn(controlsPanel, 0); Grid.SetRow(controlsPanel, 3);

            copilotPanel.Visibility = Visibility.Visible;
            pilotPanel.Visibility = Visibility.Visible;
            alertsPanel.Visibility = Visibility.Visible;
            notesPanel.Visibility = Visibility.Visible;

            // The status panel spans all four rows of column 2, as in the markup.
            Grid.SetRowSpan(FlowStatusPanel, 4);
        }

        /// <summary>
        /// Walks up the visual tree from child until it finds an element of type T. It returns null
        /// for a null child or when no ancestor matches. Only the visual tree is searched, not the
        /// logical tree.
        /// </summary>
        private static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            if (child is null) return null;
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            while (parent != null && parent is not T) parent = VisualTreeHelper.GetParent(parent);
            return parent as T;
        }

        /// <summary>
        /// Applies the Interface_FontSize setting to the copilot and pilot boxes, using 12 when the
        /// setting converts to 0. It works through CurrentInstance, so it does nothing until the
        /// constructor has set that. The alerts and notes boxes keep their own size.
        /// </summary>
        private void UpdateFontSize()
        {
            int fontSize = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_FontSize);
            if (fontSize == 0)
                fontSize = 12;

            if (CurrentInstance != null)
            {
                SetRichTextBoxFontSize(CurrentInstance.rtbCopilotActions, fontSize);
                SetRichTextBoxFontSize(CurrentInstance.rtbPilotActions, fontSize);
            }
        }

        /// <summary>
        /// Sets the size on the document and also on every paragraph and inline, because a size set
        /// directly on a paragraph or run overrides the one inherited from the document. Blocks
        /// other than paragraphs are skipped.
        /// </summary>
        private void SetRichTextBoxFontSize(RichTextBox richTextBox, double fontSize)
        {
            richTextBox.Document.FontSize = fontSize;
            foreach (Block block in richTextBox.Document.Blocks)
            {
                if (block is Paragraph paragraph)
                {
                    paragraph.FontSize = fontSize;
                    foreach (Inline inline in paragraph.Inlines)
                    {
                        inline.FontSize = fontSize;
                    }
                }
            }
        }

        /// <summary>
        /// Requests a ground service by name for aircraft flows outside this page: "UNLOAD CARGO"
        /// starts deboarding and unloading, "PUSHBACK" asks for the push-back. useGsx picks the GSX
        /// services, otherwise the built-in ones, as the GSX_ and MSFS_ flow items do (the built-in
        /// push-back is started by the pilot, so it sends nothing). flowChk is the mode of the
        /// calling item; like those flow items, these requests are made in every mode.
        /// </summary>
        public static void GsxOperate(string operation, bool useGsx, int flowChk)
        {
            switch (operation)
            {
                case "UNLOAD CARGO":
                    if (useGsx) GSX_Ground_Services.Deboarding();
                    else MSFS_Ground_Services.Deboarding();
                    break;

                case "PUSHBACK":
                    if (useGsx) GSX_Ground_Services.PushBack();
                    break;
            }
        }

        /// <summary>
        /// Shows one message, uppercased and colored, in the given box. If the document already
        /// ends in a paragraph, that paragraph's text is replaced, so each call overwrites the last
        /// message instead of adding a line; otherwise a new paragraph is added. The call does
        /// nothing when no page has set CurrentInstance.
        /// </summary>
        public static void SetFormattedLineInRichTextBox(RichTextBox richTextBox, string line, SolidColorBrush color)
        {
            if (CurrentInstance == null) return;

            // Dispatcher.Invoke runs the update on the box's UI thread and blocks the caller until
            // it is done, so callers on other threads can use this method.
            richTextBox.Dispatcher.Invoke(new Action(() =>
            {
                Paragraph para;
                if (richTextBox.Document.Blocks.LastBlock is Paragraph lastP)
                {
                    para = lastP;
                    para.Inlines.Clear();
                    para.Inlines.Add(new Run(line.ToUpper()));
                }
                else
                {
                    para = new Paragraph(new Run(line.ToUpper()));
                    richTextBox.Document.Blocks.Add(para);
                }

                para.Foreground = color;
                para.Margin = new Thickness(0);
                para.Padding = new Thickness(0);
                // BlockLineHeight with 16 fixes every line at 16 units regardless of font, so
                // multi-line alerts keep even spacing.
                para.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
                para.LineHeight = 16;

                // Scrolls so the message stays visible when it has more lines than the box shows.
                richTextBox.ScrollToEnd();
            }));
        }

        /// <summary>
        /// Validates a typed performance number and stores it in FlightPlan.Data, with the box name
        /// choosing the field. Text that parses as an integer is saved when it differs from the
        /// stored value. It is colored PaleGreen above 0 and Orange at 0 or below, so 145 turns
        /// green and 0 turns orange. Text that does not parse, including an empty box, goes to
        /// Utility.ResetTextBoxNumbers.
        /// </summary>
        private void TextBoxDataCheck_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                string text = textBox.Text ?? "";
				// Nothing is checked or saved until the flight plan has an arrival airport, so
				// values typed before that stay only in the box.
				if (string.IsNullOrEmpty(FlightPlan.Data.FltPln_ArvIcoa)) return;

				switch (textBox.Name)
				{
					case "txtPerfV1":
						// The markup caps each box at three characters, so a parsed value lies
						// between -99 and 999.
						if (int.TryParse(text, out _))
						{
							// Skips the write when the box already holds the stored value, as
							// happens when LoadPerformancePanelFromData fills the box from
							// FlightPlan.Data.
							if (FlightPlan.Data.Perf_DepV1 != text)
								FlightPlan.Data.Perf_DepV1 = text;

							// Convert.ToInt32 cannot throw here, because TryParse has just
							// accepted the same text.
							textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
						}
						else
						{
							Utility.ResetTextBoxNumbers(txtPerfV1);
						}
						break;

					case "txtPerfVR":
						if (int.TryParse(text, out _))
						{
							if (FlightPlan.Data.Perf_DepVR != text)
								FlightPlan.Data.Perf_DepVR = text;

							textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
						}
						else
						{
							Utility.ResetTextBoxNumbers(txtPerfVR);
						}
						break;

					case "txtPerfV2":
						if (int.TryParse(text, out _))
						{
							if (FlightPlan.Data.Perf_DepV2 != text)
								FlightPlan.Data.Perf_DepV2 = text;

							textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
						}
						else
						{
							Utility.ResetTextBoxNumbers(txtPerfV2);
						}
						break;

					case "txtClean":
						if (int.TryParse(text, out _))
						{
							if (FlightPlan.Data.Perf_DepCleanSpd != text)
								FlightPlan.Data.Perf_DepCleanSpd = text;

							textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
						}
						else
						{
							Utility.ResetTextBoxNumbers(txtClean);
						}
						break;

					case "txtPerfVREF":
						if (int.TryParse(text, out _))
						{
							if (FlightPlan.Data.Perf_ArvVref != text)
								FlightPlan.Data.Perf_ArvVref = text;

							textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
						}
						else
						{
							Utility.ResetTextBoxNumbers(txtPerfVREF);
						}
						break;

					case "txtPerfMin":
						if (int.TryParse(text, out _))
						{
							if (FlightPlan.Data.Perf_ArvMins != text)
								FlightPlan.Data.Perf_ArvMins = text;

							textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
						}
						else
						{
							Utility.ResetTextBoxNumbers(txtPerfMin);
						}
						break;

                    // Flex temperature and cost index follow the same parse, store and color rule
                    // as the speeds above.
                    case "txtTemp":
                        if (int.TryParse(text, out _))
                        {
                            if (FlightPlan.Data.Perf_DepFlexTemp != text)
                                FlightPlan.Data.Perf_DepFlexTemp = text;

                            textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtTemp);
                        }
                        break;

                    case "txtCost":
                        if (int.TryParse(text, out _))
                        {
                            if (FlightPlan.Data.Perf_CostIndex != text)
                                FlightPlan.Data.Perf_CostIndex = text;

                            textBox.Foreground = Convert.ToInt32(text) > 0 ? Brushes.PaleGreen : Brushes.Orange;
                        }
                        else
                        {
                            Utility.ResetTextBoxNumbers(txtCost);
                        }
                        break;
                }
			}
        }

        /// <summary>
        /// Colors a performance list Orange when nothing is selected and PaleGreen otherwise, then
        /// writes the selected item's text into the matching FlightPlan.Data field. Integer items
        /// from the altitude lists are stored as text, so 5000 becomes "5000". Clearing a selection
        /// stores an empty string.
        /// </summary>
        private void ComboBoxDataCheck_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                string selected = comboBox.SelectedItem?.ToString() ?? "";
                comboBox.Foreground = string.IsNullOrEmpty(selected) ? Brushes.Orange : Brushes.PaleGreen;

				switch (comboBox.Name)
				{
					case "cbInitAlt":
						FlightPlan.Data.Perf_DepInitAlt = selected;
						break;

					case "cbPerfDepRunway":
						FlightPlan.Data.FltPln_DepRwy = selected;
						break;

					case "cbPerfDepFlaps":
						FlightPlan.Data.Perf_DepFlaps = selected;
						break;

					case "cbPerfArvRunway":
						FlightPlan.Data.FltPln_ArvRwy = selected;
						break;

					case "cbApprType":
						FlightPlan.Data.Perf_ApprType = selected;
						break;

					case "cbPerfArvFlaps":
						FlightPlan.Data.Perf_ArvFlaps = selected;
						break;

					case "cbPerfArvAutobrakes":
						FlightPlan.Data.Perf_ArvAutoBrakes = selected;
						break;

					case "cbMissedAlt":
						FlightPlan.Data.Perf_ArvMissedAlt = selected;
						break;
				}
			}
		}

        /// <summary>
        /// Saves the three text boxes as plain strings before the page leaves the visual tree, so a
        /// later Loaded, possibly on another instance, can rebuild them. Trailing line breaks are
        /// removed and each double CRLF is collapsed to one: A, CRLF, CRLF, B, CRLF becomes A,
        /// CRLF, B. Replace makes a single pass, so three breaks in a row become two.
        /// </summary>
        private void Page_CheckLstFlows_Unloaded(object sender, RoutedEventArgs e)
        {
            // CopilotActions
            var copilotRange = new TextRange(rtbCopilotActions.Document.ContentStart, rtbCopilotActions.Document.ContentEnd);
            // TextRange.Text separates paragraphs with CRLF and ends with one after the last
            // paragraph, which TrimEnd removes.
            string copilotText = copilotRange.Text
                .TrimEnd('\r', '\n')
                .Replace("\r\n\r\n", "\r\n");
            CopilotActions = copilotText;

            // PilotActions
            var pilotRange = new TextRange(rtbPilotActions.Document.ContentStart, rtbPilotActions.Document.ContentEnd);
            string pilotText = pilotRange.Text
                .TrimEnd('\r', '\n')
                .Replace("\r\n\r\n", "\r\n");
            PilotActions = pilotText;

            var notesRange = new TextRange(txtNotes.Document.ContentStart, txtNotes.Document.ContentEnd);
            string notesText = notesRange.Text
                .TrimEnd('\r', '\n')
                .Replace("\r\n\r\n", "\r\n");
            notes = notesText;
        }

		  
        /// <summary>
        /// Restores the page each time it is shown. It reclaims CurrentInstance, rebuilds the three
        /// boxes from the static backups, then recolors finished copilot lines. The repaint must
        /// come after RebuildCopilotFromBackup because it colors paragraphs by index.
        /// </summary>
        private void Page_CheckLstFlows_Loaded(object? sender, System.Windows.RoutedEventArgs e)
        {
            CurrentInstance = this;

            RebuildCopilotFromBackup();
            RebuildPilotFromBackup();
            RebuildNotesFromBackup();
            RepaintCopilotFromCounter();
        }

        /// <summary>
        /// Rebuilds the copilot box with one white paragraph per saved line. Separate paragraphs
        /// are required because RepaintCopilotFromCounter and UpdateChecklistLineAt address
        /// checklist lines by paragraph index. An empty backup leaves the box with no blocks at
        /// all.
        /// </summary>
        private void RebuildCopilotFromBackup()
        {
            var doc = rtbCopilotActions.Document;
            doc.Blocks.Clear();

            string text = CopilotActions ?? string.Empty;
            if (text.Length == 0)
                return;

            foreach (var line in text.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                doc.Blocks.Add(new Paragraph(new Run(line))
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Foreground = Brushes.White
                });
            }
        }

        /// <summary>
        /// Rebuilds the pilot box as a single paragraph with LineBreaks between lines. For three
        /// saved lines it adds run, break, run, break, run; no break follows the last line, so no
        /// trailing blank line appears.
        /// </summary>
        private void RebuildPilotFromBackup()
        {
            var doc = rtbPilotActions.Document;
            doc.Blocks.Clear();

            string text = PilotActions ?? string.Empty;
            if (text.Length == 0)
                return;

            var para = new Paragraph { Margin = new Thickness(0) };
            var lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                para.Inlines.Add(new Run(lines[i]));
                if (i < lines.Length - 1)
                    para.Inlines.Add(new LineBreak());
            }

            doc.Blocks.Add(para);
        }
        /// <summary>
        /// Same single-paragraph rebuild as the pilot box, applied to the notes.
        /// </summary>
        private void RebuildNotesFromBackup()
        {
            var doc = txtNotes.Document;
            doc.Blocks.Clear();

            string text = notes ?? string.Empty;
            if (text.Length == 0)
                return;

            var para = new Paragraph { Margin = new Thickness(0) };
            var lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                para.Inlines.Add(new Run(lines[i]));
                if (i < lines.Length - 1)
                    para.Inlines.Add(new LineBreak());
            }

            doc.Blocks.Add(para);
        }

        /// <summary>
        /// Colors the first LineToUpdate copilot paragraphs PaleGreen and the rest white, clamping
        /// the count to the paragraph range. With 10 paragraphs and LineToUpdate 3, paragraphs 0 to
        /// 2 turn green and paragraph 2 is scrolled into view. With 0 or a negative count all stay
        /// white and the first is shown. Here the value is a count, while UpdateChecklistLineAt
        /// takes an inclusive index.
        /// </summary>
        private void RepaintCopilotFromCounter()
        {
            var paras = rtbCopilotActions.Document.Blocks.OfType<Paragraph>().ToList();
            if (paras.Count == 0)
                return;

            int completed = LineToUpdate;
            if (completed < 0) completed = 0;
            if (completed > paras.Count) completed = paras.Count;

            for (int i = 0; i < paras.Count; i++)
            {
                paras[i].Foreground = (i < completed) ? Brushes.PaleGreen : Brushes.White;
            }

            if (completed > 0)
                paras[completed - 1].BringIntoView();
            else
                paras[0].BringIntoView();
        }

        /// <summary>
        /// Number of copilot checklist lines already finished, read on Loaded to restore the
        /// coloring. Being static, it survives the page being recreated.
        /// </summary>
        public static int LineToUpdate { get; set; }

        /// <summary>
        /// Colors copilot paragraphs 0 through index PaleGreen and the rest white, then scrolls the
        /// last green one into view. An index past the end is clamped, so with 5 paragraphs an
        /// index of 9 turns all five green. A negative index resets every line to white and shows
        /// the first. An empty box is left alone.
        /// </summary>
        public void UpdateChecklistLineAt(int index, string line)
        {
           
            var paras = rtbCopilotActions.Document.Blocks.OfType<Paragraph>().ToList();
            if (paras.Count == 0)
                return;

            if (index < 0)
            {
                for (int i = 0; i < paras.Count; i++)
                    paras[i].Foreground = Brushes.White;

                paras[0].BringIntoView();
                return;
            }

            int lastIndex = paras.Count - 1;
            int completedTo = Math.Min(index, lastIndex);
            for (int i = 0; i < paras.Count; i++)
            {
                paras[i].Foreground = (i <= completedTo) ? Brushes.PaleGreen : Brushes.White;
            }

            paras[completedTo].BringIntoView();
        }

        /// <summary>
        /// Turns the chosen flow into a phase number in FlightData.CurrentInfo.flowPhase, using the
        /// one-based position in cbFlow. With the fixed list, TAXI at index 4 gives "5" and RUNWAY
        /// CHANGE at index 12 gives "13", and user flows follow from "14". The first entry gives
        /// "100" instead of "1" on a turnaround flight. If the selection is not a ComboBoxItem,
        /// flowPhase is left unchanged.
        /// </summary>
        private void cbFlow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbFlow.SelectedItem is ComboBoxItem item)
            {
                string selected = item.Content.ToString();
                FlightData.CurrentInfo.flowPhase = string.Empty;
                int index = cbFlow.SelectedIndex + 1;

                if (index == 1 && FlightData.Flags.isTurnAroundFlight)
                {
                    FlightData.CurrentInfo.flowPhase = "100";
                }
                else
                {
                    FlightData.CurrentInfo.flowPhase = index.ToString();
                }
            }
        }

        /// <summary>
        /// Fills cbFlow in a fixed order whose positions are the phase numbers used by
        /// cbFlow_SelectionChanged and SetPhaseIntoComboBox. When acftType is AIRBUS, three entries
        /// get different names but keep their positions, so the phase numbers do not change.
        /// User-created flows are appended after RUNWAY CHANGE.
        /// </summary>
        private void PopulateFlowCombo()
        {
            cbFlow.Items.Clear();

            if (FlightData.CurrentInfo.acftType == "AIRBUS")
                cbFlow.Items.Add(new ComboBoxItem { Content = "COCKPIT PREP" });
            else
                cbFlow.Items.Add(new ComboBoxItem { Content = "PREFLIGHT" });

            cbFlow.Items.Add(new ComboBoxItem { Content = "BEFORE START" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "ENGINE START" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "AFTER START" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "TAXI" });

            if (FlightData.CurrentInfo.acftType == "AIRBUS")
                cbFlow.Items.Add(new ComboBoxItem { Content = "LINEUP" });
            else
                cbFlow.Items.Add(new ComboBoxItem { Content = "TAKEOFF" });

            cbFlow.Items.Add(new ComboBoxItem { Content = "AFTER TAKEOFF" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "DESCENT" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "APPROACH" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "LANDING" });
            cbFlow.Items.Add(new ComboBoxItem { Content = "AFTER LANDING" });

            if (FlightData.CurrentInfo.acftType == "AIRBUS")
                cbFlow.Items.Add(new ComboBoxItem { Content = "PARKING" });
            else
                cbFlow.Items.Add(new ComboBoxItem { Content = "SHUTDOWN" });

            cbFlow.Items.Add(new ComboBoxItem { Content = "RUNWAY CHANGE" });

            AddUserCreatedFlows(FlightData.CurrentInfo.userCreatedChkFlows);
        }

        /// <summary>
        /// Appends user flows from a semicolon-separated list. Each name is trimmed, skipped when
        /// it matches an existing entry ignoring case, and added in uppercase. For "Deice; taxi
        /// ;DEICE" only DEICE is added: "taxi" matches the built-in TAXI, and the second DEICE
        /// matches the one just added.
        /// </summary>
        private void AddUserCreatedFlows(string userCreatedChkFlows)
        {
            if (string.IsNullOrWhiteSpace(userCreatedChkFlows))
                return;

            var parts = userCreatedChkFlows.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var raw in parts)
            {
                var name = raw.Trim();
                if (name.Length == 0)
                    continue;

                bool exists = false;
                foreach (var obj in cbFlow.Items)
                {
                    if (obj is ComboBoxItem cbi &&
                        string.Equals(Convert.ToString(cbi.Content), name, StringComparison.OrdinalIgnoreCase))
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    cbFlow.Items.Add(new ComboBoxItem { Content = name.ToUpper() });
                }
            }
        }

        /// <summary>
        /// Refreshes the flow controls from CheckListAndFlows._isFlowOrChkLstStarted. While a flow
        /// runs, the button reads STOP FLOW, the button and the list turn orange and bold, and the
        /// current phase row is painted orange, with phase "100" painting the first row. Phases 12
        /// and above leave the rows as they are. When no flow runs, it falls back to
        /// CancelFlowChkActions.
        /// </summary>
        public void UpdatePhasesInProgress()
        {
            if (CheckListAndFlows._isFlowOrChkLstStarted)
            {
                FlowButton.Foreground = Brushes.Orange;
                FlowButton.BorderBrush = Brushes.Orange;
                FlowButton.FontWeight = FontWeights.Bold;
                FlowButton.Content = "STOP FLOW";

                cbFlow.BorderBrush = Brushes.Orange;
                cbFlow.Foreground = Brushes.Orange;
                cbFlow.FontWeight = FontWeights.Bold;

                switch (FlightData.CurrentInfo.flowPhase)
                {
                    case "100":
                    case "1":
                        ellipsePhase1.Fill = Brushes.Orange;
                        textBlockPhase1.Foreground = Brushes.Orange;
                        break;
                    case "2":
                        ellipsePhase2.Fill = Brushes.Orange;
                        textBlockPhase2.Foreground = Brushes.Orange;
                        break;
                    case "3":
                        ellipsePhase3.Fill = Brushes.Orange;
                        textBlockPhase3.Foreground = Brushes.Orange;
                        break;
                    case "4":
                        ellipsePhase4.Fill = Brushes.Orange;
                        textBlockPhase4.Foreground = Brushes.Orange;
                        break;
                    case "5":
                        ellipsePhase5.Fill = Brushes.Orange;
                        textBlockPhase5.Foreground = Brushes.Orange;
                        break;
                    case "6":
                        ellipsePhase6.Fill = Brushes.Orange;
                        textBlockPhase6.Foreground = Brushes.Orange;
                        break;
                    case "7":
                        ellipsePhase7.Fill = Brushes.Orange;
                        textBlockPhase7.Foreground = Brushes.Orange;
                        break;
                    case "8":
                        ellipsePhase8.Fill = Brushes.Orange;
                        textBlockPhase8.Foreground = Brushes.Orange;
                        break;
                    case "9":
                        ellipsePhase9.Fill = Brushes.Orange;
                        textBlockPhase9.Foreground = Brushes.Orange;
                        break;
                    case "10":
                        ellipsePhase10.Fill = Brushes.Orange;
                        textBlockPhase10.Foreground = Brushes.Orange;
                        break;
                    case "11":
                        ellipsePhase11.Fill = Brushes.Orange;
                        textBlockPhase11.Foreground = Brushes.Orange;
                        break;
                }
            }
            else
            {
                CancelFlowChkActions();
            }
        }

        /// <summary>
        /// Puts the flow button and list back to their idle look and repaints the phase rows from
        /// the completion flags, leaving the selected flow as it is.
        /// </summary>
        public void CancelFlowChkActions()
        {
            FlowButton.Foreground = Brushes.SkyBlue;
            FlowButton.BorderBrush = Brushes.SteelBlue;
            FlowButton.FontWeight = FontWeights.SemiBold;
            FlowButton.Content = "START FLOW";

            cbFlow.BorderBrush = Brushes.SkyBlue;
            cbFlow.Foreground = Brushes.White;
            cbFlow.FontWeight = FontWeights.Normal;

            SetPhaseStatus();
        }

        /// <summary>
        /// Gives the same idle look as CancelFlowChkActions, and also moves cbFlow to the phase
        /// after the last completed one, which updates flowPhase through cbFlow_SelectionChanged.
        /// </summary>
        public void PostFlowChkActions()
        {
            FlowButton.Foreground = Brushes.SkyBlue;
            FlowButton.BorderBrush = Brushes.SteelBlue;
            FlowButton.FontWeight = FontWeights.SemiBold;
            FlowButton.Content = "START FLOW";

            cbFlow.BorderBrush = Brushes.SkyBlue;
            cbFlow.Foreground = Brushes.White;
            cbFlow.FontWeight = FontWeights.Normal;

            SetPhaseStatus();
            SetPhaseIntoComboBox();
        }

        /// <summary>
        /// Fills the performance panel from FlightPlan.Data the first time it is shown. Each list
        /// is filled before its selection is set, because FindMatch only finds items already in the
        /// list. Setting selections and text fires ComboBoxDataCheck_SelectionChanged and
        /// TextBoxDataCheck_TextChanged, which color the controls and write the values back into
        /// FlightPlan.Data.
        /// </summary>
        private void LoadPerformancePanelFromData()
        {
            FlightPlan.LoadRunways(FlightPlan.Data.Fltpln_DepIcoa, departure: true, cbPerfDepRunway);
            cbPerfDepRunway.SelectedItem = FindMatch(cbPerfDepRunway, FlightPlan.Data.FltPln_DepRwy);

            // Initial altitude choices are the integers 0 to 49000 in steps of 1000. FindMatch
            // compares their text, so a stored "5000" selects 5000.
            var alts = Enumerable.Range(0, 50).Select(i => i * 1000).ToList();
            cbInitAlt.ItemsSource = alts;
            cbInitAlt.SelectedItem = FindMatch(cbInitAlt, FlightPlan.Data.Perf_DepInitAlt);

            cbSID.ItemsSource = new[] { "YES", "NO" };
            // A blank stored SID shows as NO; any other value is uppercased before it is chosen.
            cbSID.SelectedItem = string.IsNullOrWhiteSpace(FlightPlan.Data.Perf_DepSid)
                                ? "NO"
                                : FlightPlan.Data.Perf_DepSid.ToUpperInvariant();

            // The flap and autobrake lists come from the aircraft configuration, so they must be
            // loaded before their selections are matched.
            FetchPerfOptions();
            cbPerfDepFlaps.SelectedItem = FindMatch(cbPerfDepFlaps, FlightPlan.Data.Perf_DepFlaps);

            // Safe3 keeps at most three characters, matching the MaxLength of the boxes.
            txtPerfV1.Text = Safe3(FlightPlan.Data.Perf_DepV1);
            txtPerfVR.Text = Safe3(FlightPlan.Data.Perf_DepVR);
            txtPerfV2.Text = Safe3(FlightPlan.Data.Perf_DepV2);
            txtClean.Text = Safe3(FlightPlan.Data.Perf_DepCleanSpd);
            txtTemp.Text = Safe3(FlightPlan.Data.Perf_DepFlexTemp);
            txtCost.Text = Safe3(FlightPlan.Data.Perf_CostIndex);

            FlightPlan.LoadRunways(FlightPlan.Data.FltPln_ArvIcoa, departure: false, cbPerfArvRunway);
            cbPerfArvRunway.SelectedItem = FindMatch(cbPerfArvRunway, FlightPlan.Data.FltPln_ArvRwy);

            cbApprType.ItemsSource = new[] { "ILS", "RNAV", "VIS" };
            cbApprType.SelectedItem = FindMatch(cbApprType, FlightPlan.Data.Perf_ApprType);

            cbPerfArvFlaps.SelectedItem = FindMatch(cbPerfArvFlaps, FlightPlan.Data.Perf_ArvFlaps);
            cbPerfArvAutobrakes.SelectedItem = FindMatch(cbPerfArvAutobrakes, FlightPlan.Data.Perf_ArvAutoBrakes);

            // Missed approach altitudes run from 0 to 9000 in steps of 1000.
            var alts2 = Enumerable.Range(0, 10).Select(i => i * 1000).ToList();
            cbMissedAlt.ItemsSource = alts2;
            cbMissedAlt.SelectedItem = FindMatch(cbMissedAlt, FlightPlan.Data.Perf_ArvMissedAlt);

            txtPerfVREF.Text = Safe3(FlightPlan.Data.Perf_ArvVref);
            txtPerfMin.Text = Safe3(FlightPlan.Data.Perf_ArvMins);
        }

        /// <summary>
        /// Returns the first item whose text equals value, ignoring case. It returns null when
        /// value is blank or nothing matches, which leaves the list with no selection.
        /// </summary>
        private static object? FindMatch(ComboBox cb, string? value)
        {
            if (cb?.Items == null || string.IsNullOrWhiteSpace(value)) return null;
            foreach (var i in cb.Items)
                if (string.Equals(i?.ToString(), value, StringComparison.OrdinalIgnoreCase))
                    return i;
            return null;
        }

        /// <summary>
        /// Reloads the takeoff flap, landing flap and autobrake lists from the semicolon-separated
        /// strings supplied by AcftSystemStatus.ConfigOptions. Items are cleared first so repeat
        /// calls do not duplicate entries. Empty parts are dropped and each option is trimmed, so
        /// "1; 5 ;15" gives 1, 5 and 15.
        /// </summary>
        private void FetchPerfOptions()
        {
            var takeoffFlaps = AcftSystemStatus.ConfigOptions.TakeoffFlaps();
            var landingFlaps = AcftSystemStatus.ConfigOptions.LandingFlaps();
            var autoBrakes = AcftSystemStatus.ConfigOptions.AutoBrakes();

            cbPerfDepFlaps.Items.Clear();
            cbPerfArvFlaps.Items.Clear();
            cbPerfArvAutobrakes.Items.Clear();

            var takeoffList = takeoffFlaps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var landingList = landingFlaps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var autobrakeList = autoBrakes.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var flap in takeoffList) cbPerfDepFlaps.Items.Add(flap.Trim());
            foreach (var flap in landingList) cbPerfArvFlaps.Items.Add(flap.Trim());
            foreach (var ab in autobrakeList) cbPerfArvAutobrakes.Items.Add(ab.Trim());
        }

        /// <summary>
        /// Returns an empty string for null or blank input, otherwise the trimmed text cut to three
        /// characters, so " 1450 " becomes "145".
        /// </summary>
        private static string Safe3(string? s)
        {
            if (string.IsNullOrWhiteSpace(s)) return string.Empty;
            s = s.Trim();
            return s.Length > 3 ? s.Substring(0, 3) : s;
        }

        /// <summary>
        /// Selects the flow after the highest completed phase. Each flag is tested in turn, and a
        /// later true flag overwrites an earlier one. With phases 1 to 3 completed the index
        /// becomes 3, AFTER START; with phase 12 completed it becomes 12, RUNWAY CHANGE. Every
        /// assignment that changes the index fires cbFlow_SelectionChanged, so flowPhase ends as
        /// the selected index plus one.
        /// </summary>
        private void SetPhaseIntoComboBox()
        {
            // Starts at the first flow, so with no phase completed, flowPhase becomes "1", or
            // "100" on a turnaround flight, whenever this changes the selection.
            cbFlow.SelectedIndex = 0;

            if (FlightData.Flags.isPhaseCompleted1)
                cbFlow.SelectedIndex = 1;
            if (FlightData.Flags.isPhaseCompleted2)
                cbFlow.SelectedIndex = 2;
            if (FlightData.Flags.isPhaseCompleted3)
                cbFlow.SelectedIndex = 3;
            if (FlightData.Flags.isPhaseCompleted4)
                cbFlow.SelectedIndex = 4;
            if (FlightData.Flags.isPhaseCompleted5)
                cbFlow.SelectedIndex = 5;
            if (FlightData.Flags.isPhaseCompleted6)
                cbFlow.SelectedIndex = 6;
            if (FlightData.Flags.isPhaseCompleted7)
                cbFlow.SelectedIndex = 7;
            if (FlightData.Flags.isPhaseCompleted8)
                cbFlow.SelectedIndex = 8;
            if (FlightData.Flags.isPhaseCompleted9)
                cbFlow.SelectedIndex = 9;
            if (FlightData.Flags.isPhaseCompleted10)
                cbFlow.SelectedIndex = 10;
            if (FlightData.Flags.isPhaseCompleted11)
                cbFlow.SelectedIndex = 11;
            if (FlightData.Flags.isPhaseCompleted12)
                cbFlow.SelectedIndex = 12;

            SetPhaseStatus();
        }

        /// <summary>
        /// Paints each of the twelve phase rows LightGreen and bold when its completion flag is
        /// set, and white and normal otherwise.
        /// </summary>
        private void SetPhaseStatus()
        {
            if (FlightData.Flags.isPhaseCompleted1)
            {
                ellipsePhase1.Fill = Brushes.LightGreen;
                textBlockPhase1.Foreground = Brushes.LightGreen;
                textBlockPhase1.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase1.Fill = Brushes.White;
                textBlockPhase1.Foreground = Brushes.White;
                textBlockPhase1.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted2)
            {
                ellipsePhase2.Fill = Brushes.LightGreen;
                textBlockPhase2.Foreground = Brushes.LightGreen;
                textBlockPhase2.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase2.Fill = Brushes.White;
                textBlockPhase2.Foreground = Brushes.White;
                textBlockPhase2.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted3)
            {
                ellipsePhase3.Fill = Brushes.LightGreen;
                textBlockPhase3.Foreground = Brushes.LightGreen;
                textBlockPhase3.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase3.Fill = Brushes.White;
                textBlockPhase3.Foreground = Brushes.White;
                textBlockPhase3.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted4)
            {
                ellipsePhase4.Fill = Brushes.LightGreen;
                textBlockPhase4.Foreground = Brushes.LightGreen;
                textBlockPhase4.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase4.Fill = Brushes.White;
                textBlockPhase4.Foreground = Brushes.White;
                textBlockPhase4.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted5)
            {
                ellipsePhase5.Fill = Brushes.LightGreen;
                textBlockPhase5.Foreground = Brushes.LightGreen;
                textBlockPhase5.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase5.Fill = Brushes.White;
                textBlockPhase5.Foreground = Brushes.White;
                textBlockPhase5.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted6)
            {
                ellipsePhase6.Fill = Brushes.LightGreen;
                textBlockPhase6.Foreground = Brushes.LightGreen;
                textBlockPhase6.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase6.Fill = Brushes.White;
                textBlockPhase6.Foreground = Brushes.White;
                textBlockPhase6.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted7)
            {
                ellipsePhase7.Fill = Brushes.LightGreen;
                textBlockPhase7.Foreground = Brushes.LightGreen;
                textBlockPhase7.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase7.Fill = Brushes.White;
                textBlockPhase7.Foreground = Brushes.White;
                textBlockPhase7.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted8)
            {
                ellipsePhase8.Fill = Brushes.LightGreen;
                textBlockPhase8.Foreground = Brushes.LightGreen;
                textBlockPhase8.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase8.Fill = Brushes.White;
                textBlockPhase8.Foreground = Brushes.White;
                textBlockPhase8.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted9)
            {
                ellipsePhase9.Fill = Brushes.LightGreen;
                textBlockPhase9.Foreground = Brushes.LightGreen;
                textBlockPhase9.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase9.Fill = Brushes.White;
                textBlockPhase9.Foreground = Brushes.White;
                textBlockPhase9.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted10)
            {
                ellipsePhase10.Fill = Brushes.LightGreen;
                textBlockPhase10.Foreground = Brushes.LightGreen;
                textBlockPhase10.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase10.Fill = Brushes.White;
                textBlockPhase10.Foreground = Brushes.White;
                textBlockPhase10.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted11)
            {
                ellipsePhase11.Fill = Brushes.LightGreen;
                textBlockPhase11.Foreground = Brushes.LightGreen;
                textBlockPhase11.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase11.Fill = Brushes.White;
                textBlockPhase11.Foreground = Brushes.White;
                textBlockPhase11.FontWeight = FontWeights.Normal;
            }

            if (FlightData.Flags.isPhaseCompleted12)
            {
                ellipsePhase12.Fill = Brushes.LightGreen;
                textBlockPhase12.Foreground = Brushes.LightGreen;
                textBlockPhase12.FontWeight = FontWeights.Bold;
            }
            else
            {
                ellipsePhase12.Fill = Brushes.White;
                textBlockPhase12.Foreground = Brushes.White;
                textBlockPhase12.FontWeight = FontWeights.Normal;
            }

            // The three policy rows show which Sops_AutoFlowPolicy is active, compared ignoring
            // case. Smart, Lights and User each light their own row, and None clears all three.
            // Any other value leaves the three rows as they were.
            if (string.Equals(UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy, "Smart", StringComparison.OrdinalIgnoreCase))
            {
                ellipsePhase14.Fill = Brushes.LightGreen;
                textBlockPhase14.Foreground = Brushes.LightGreen;
                textBlockPhase14.FontWeight = FontWeights.Bold;

                ellipsePhase15.Fill = Brushes.White;
                textBlockPhase15.Foreground = Brushes.White;
                textBlockPhase15.FontWeight = FontWeights.Normal;

                ellipsePhase16.Fill = Brushes.White;
                textBlockPhase16.Foreground = Brushes.White;
                textBlockPhase16.FontWeight = FontWeights.Normal;
            }
            if (string.Equals(UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy, "Lights", StringComparison.OrdinalIgnoreCase))
            {
                ellipsePhase14.Fill = Brushes.White;
                textBlockPhase14.Foreground = Brushes.White;
                textBlockPhase14.FontWeight = FontWeights.Normal;

                ellipsePhase15.Fill = Brushes.LightGreen;
                textBlockPhase15.Foreground = Brushes.LightGreen;
                textBlockPhase15.FontWeight = FontWeights.Bold;

                ellipsePhase16.Fill = Brushes.White;
                textBlockPhase16.Foreground = Brushes.White;
                textBlockPhase16.FontWeight = FontWeights.Normal;
            }
            if (string.Equals(UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy, "User", StringComparison.OrdinalIgnoreCase))
            {
                ellipsePhase14.Fill = Brushes.White;
                textBlockPhase14.Foreground = Brushes.White;
                textBlockPhase14.FontWeight = FontWeights.Normal;

                ellipsePhase15.Fill = Brushes.White;
                textBlockPhase15.Foreground = Brushes.White;
                textBlockPhase15.FontWeight = FontWeights.Normal;

                ellipsePhase16.Fill = Brushes.LightGreen;
                textBlockPhase16.Foreground = Brushes.LightGreen;
                textBlockPhase16.FontWeight = FontWeights.Bold;
            }
            if (string.Equals(UsersConfigs.CurrentUserSettings.Sops_AutoFlowPolicy, "None", StringComparison.OrdinalIgnoreCase))
            {
                ellipsePhase14.Fill = Brushes.White;
                textBlockPhase14.Foreground = Brushes.White;
                textBlockPhase14.FontWeight = FontWeights.Normal;

                ellipsePhase15.Fill = Brushes.White;
                textBlockPhase15.Foreground = Brushes.White;
                textBlockPhase15.FontWeight = FontWeights.Normal;

                ellipsePhase16.Fill = Brushes.White;
                textBlockPhase16.Foreground = Brushes.White;
                textBlockPhase16.FontWeight = FontWeights.Normal;
            }
        }

        /// <summary>
        /// Swaps the status list and the performance panel, which share the same grid cell; both
        /// the PERF button and the panel's Show Status button use this handler. The panel's data
        /// loads only on its first showing. PerformancePanelInitialized is set before the load, so
        /// a load that throws, which the empty catch discards, is not retried on later toggles.
        /// </summary>
        private void btnTogglePerf_Click(object sender, RoutedEventArgs e)
        {
            bool isPerfVisible = PerformancePanel.Visibility == Visibility.Visible;

            PerformancePanel.Visibility = isPerfVisible ? Visibility.Collapsed : Visibility.Visible;
            StatusListPanel.Visibility = isPerfVisible ? Visibility.Visible : Visibility.Collapsed;

            if (!isPerfVisible && !PerformancePanelInitialized)
            {
                try { PerformancePanelInitialized = true; LoadPerformancePanelFromData(); } catch { }
            }

            if (btnTogglePerf != null)
            {
                // The button text names the view a further click will show, and the group header
                // names the view now shown.
                btnTogglePerf.Content = isPerfVisible ? "PERF" : "Show Status";
                FlowStatusPanel.Header = isPerfVisible ? "Flow Status" : "PERF Data";
            }
        }

        /// <summary>
        /// Sets the icons and tooltips of the five action buttons for bank buttonsLoaded: 0 for
        /// ground services, 1 for pushback, 2 for cabin and 3 for information. A value outside 0 to
        /// 3 leaves the buttons as they are. The click handlers branch on the same value, so a
        /// bank's tooltip and its action must stay in step.
        /// </summary>
        private void SetControlButtons()
        {
            switch (buttonsLoaded)
            {
                case 0:
                    btnOne.Content = "⛽";
                    btnOne.ToolTip = "REQUEST FUEL";
                    btnTwo.Content = "🍽";
                    btnTwo.ToolTip = "REQUEST CATERING";
                    btnThree.Content = "🔌";
                    btnThree.ToolTip = "REQUEST GPU";
                    btnFour.Content = "🛬";
                    btnFour.ToolTip = "TOGGLE JETWAY";
                    btnFive.Content = "☰";
                    btnFive.ToolTip = "HIDE/UNHIDE GSX MENU";
                    break;

                case 1:
                    btnOne.Content = "▶";
                    btnOne.ToolTip = "START PUSHBACK";
                    btnTwo.Content = "⟵";
                    btnTwo.ToolTip = "NOSE LEFT";
                    btnThree.Content = "↓";
                    btnThree.ToolTip = "NOSE STRAIGHT";
                    btnFour.Content = "→";
                    btnFour.ToolTip = "NOSE RIGHT";
                    btnFive.Content = "■";
                    btnFive.ToolTip = "PRESSING 1x STOPS THE PUSHBACK" + Environment.NewLine + "PRESSING 2x ABORTS THE PUSHBACK";
                    break;

                case 2:
                    btnOne.Content = "🍔";
                    btnOne.ToolTip = "START FOOD SERVICE";
                    btnTwo.Content = "🎵";
                    btnTwo.ToolTip = "START OR STOP MUSIC";
                    btnThree.Content = "\U0001F9BA";
                    btnThree.ToolTip = "PLAY SAFETY MESSSAGE";
                    btnFour.Content = "\U0001F6B6\u200D";
                    btnFour.ToolTip = "BOARDING";
                    btnFive.Content = "🎙\uFE0F";
                    btnFive.ToolTip = "INTERCOM";
                    break;

                case 3:
                    btnOne.Content = "🌦\uFE0F";
                    btnOne.ToolTip = "GET WEATHER";
                    btnTwo.Content = "🛫";
                    btnTwo.ToolTip = "AIRPORT INFO";
                    btnThree.Content = "🧾";
                    btnThree.ToolTip = "LOADSHEET";
                    btnFour.Content = "🌐";
                    btnFour.ToolTip = "VATSIM INFO";
                    btnFive.Content = "🧹";
                    btnFive.ToolTip = "CLEAR TEXT";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Starts the selected flow through CheckListAndFlows.StartChkListFlowAsync. It needs an
        /// open FSUIPC connection, a started flight and a flowPhase set by cbFlow_SelectionChanged;
        /// otherwise it only shows a warning.
        /// </summary>
        private async void FlowButton_Click(object sender, RoutedEventArgs e)
        {
            if (FSUIPCConnection.IsOpen && FlightData.Flags.isFlightStarted)
            {
                if (!string.IsNullOrEmpty(FlightData.CurrentInfo.flowPhase))
                {
                    await CheckListAndFlows.StartChkListFlowAsync();
                }
                else
                {
                    Utility.WarnMessage("Please select a flow.", "FSFO Warning");
                }
            }
            else
            {
                Utility.WarnMessage("Please connect to MSFS and Start your Flight via the Flight Planning Page.", "FSFO Warning");
            }
        }


        /// <summary>
        /// Cycles buttonsLoaded through 0, 1, 2, 3 and back to 0, then redraws the buttons. A value
        /// outside that range is not changed.
        /// </summary>
        private void btnSwitch_Click(object sender, RoutedEventArgs e)
        {
            switch (buttonsLoaded)
            {
                case 0:
                    buttonsLoaded = 1;
                    break;
                case 1:
                    buttonsLoaded = 2;
                    break;
                case 2:
                    buttonsLoaded = 3;
                    break;
                case 3:
                    buttonsLoaded = 0;
                    break;
            }
            SetControlButtons();
        }

        /// <summary>
        /// First action button; every bank needs an FSUIPC connection and a started flight. Bank 0
        /// requests fuel, bank 1 starts a pushback, bank 2 starts or cancels the cabin food
        /// service, and bank 3 writes departure and arrival weather into the notes.
        /// </summary>
        private async void btnOne_Click(object sender, RoutedEventArgs e)
        {
            if (!FSUIPCConnection.IsOpen || !FlightData.Flags.isFlightStarted)
            {
                // Alerts begin with a newline. SetFormattedLineInRichTextBox replaces the previous
                // alert with this one.
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS\nYou must start your flight via the FSFO Flight Plan page", Brushes.Orange);
                return;
            }

            switch (buttonsLoaded)
            {
                case 0:
                    bool gsxPresent = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Gsx);
                    bool eng = AcftSystemStatus.Engines.Running();

                    // A ground1_or_Air0 value of 0 is treated as airborne here, as the message
                    // shows; fuel also needs every engine off.
                    if (MainWindow.ground1_or_Air0.Value == 0 || eng)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be on the ground with Engines Off to request fueling services",
                            Brushes.Orange);
                        return;
                    }

                    // The GenOpts_Gsx setting chooses which ground services class handles the
                    // request. The same switch is used for catering, GPU and jetway.
                    if (gsxPresent)
                        GSX_Ground_Services.ReFueling();
                    else
                        MSFS_Ground_Services.ReFueling();

                    SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nFuel requested.", Brushes.PaleGreen);
                    break;

                case 1:
                    if (MainWindow.ground1_or_Air0.Value == 0)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be on the ground to request Pushback services",
                            Brushes.Orange);
                        return;
                    }

                    // A second start is refused while PushBack_Services.IsRunning is true.
                    if (!PushBack_Services.IsRunning)
                    {
                        PushBack_Services.StartPushback();
                    }
                    else
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nPushback is already in progress.", Brushes.Orange);
                    }
                    break;

                case 2:
                    // Cabin service tests the other way: a value of 1 is treated as on the ground
                    // and rejected.
                    if (MainWindow.ground1_or_Air0.Value == 1)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be in the Air to initiate food services", Brushes.Orange);
                        return;
                    }

                    // A running service is cancelled only after the user confirms. Otherwise a new
                    // service starts with the flight plan's passenger count.
                    if (CabinServiceManager.ServiceInProgress)
                    {
                        if (Utility.YesorNoMessage("Cabin Service has already been initiated and will occur every 2 hours with a max of 3 services." + Environment.NewLine + Environment.NewLine + "Do you want to cancel this service?  If you click Yes, you can restart the service by clicking the service button.", "FSFO Confirm"))
                        {
                            CabinServiceManager.CancelService();
                        }
                    }
                    else
                    {
                        // The returned task is not awaited, so the click handler returns at once
                        // while the service continues.
                        CabinServiceManager.StartFoodAndBeverageServiceAsync(Utility.CheckStringForInt(FlightPlan.Data.FltPln_Pax), CancellationToken.None);
                        Intercom.answerToQuestion = 2;
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nStarting the cabin service.", Brushes.PaleGreen);
                    }
                    break;
                case 3:
                    // ICAO codes are trimmed and uppercased before the lookups. A blank code is
                    // skipped, but the empty line between the two sections is always added.
                    string depCode = (FlightPlan.Data.Fltpln_DepIcoa ?? "").Trim().ToUpperInvariant();
                    string arrCode = (FlightPlan.Data.FltPln_ArvIcoa ?? "").Trim().ToUpperInvariant();
                    var sb = new StringBuilder();

                    if (!string.IsNullOrWhiteSpace(depCode))
                    {
                        string wx = await FlightPlan.GetAllVatsimWxAsync(depCode);
                        if (!string.IsNullOrWhiteSpace(wx)) { sb.AppendLine(wx.Trim()); }
                        else { sb.AppendLine($"(No weather info found for '{depCode}')"); }
                    }
                    sb.AppendLine();

                    if (!string.IsNullOrWhiteSpace(arrCode))
                    {
                        string wxArr = await FlightPlan.GetAllVatsimWxAsync(arrCode);
                        if (!string.IsNullOrWhiteSpace(wxArr)) { sb.AppendLine(wxArr.Trim()); }
                        else { sb.AppendLine($"(No weather info found for '{arrCode}')"); }
                    }

                    // The result replaces everything in the notes box as a single paragraph.
                    txtNotes.Document.Blocks.Clear();
                    txtNotes.Document.Blocks.Add(new Paragraph(new Run(sb.ToString())));
                    break;
            }
        }

        /// <summary>
        /// Second action button: a catering request, nose-left steering during pushback, the
        /// boarding music toggle, or airport information with radio frequencies written to the
        /// notes.
        /// </summary>
        private void btnTwo_Click(object sender, RoutedEventArgs e)
        {
            if (!FSUIPCConnection.IsOpen || !FlightData.Flags.isFlightStarted)
            {
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS\nYou must start your flight via the FSFO Flight Plan page", Brushes.Orange);
                return;
            }

            switch (buttonsLoaded)
            {
                case 0:
                    bool eng = AcftSystemStatus.Engines.Running();

                    if (MainWindow.ground1_or_Air0.Value == 0 || eng)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be on the ground with Engines Off to request Catering services",   Brushes.Orange);
                        return;
                    }

                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Gsx))
                        GSX_Ground_Services.Catering();
                    else
                        MSFS_Ground_Services.Catering();
                    break;

                case 1:
                    // Steering requests are written to requestedPushbackValue. This button sends 2
                    // for NOSE LEFT, btnThree sends 0 for NOSE STRAIGHT and btnFour sends 1 for
                    // NOSE RIGHT, as their tooltips state.
                    if (PushBack_Services.IsRunning)
                        PushBack_Services.requestedPushbackValue = (int)PushbackState.Left;
                    else
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nNo Pushback detected.", Brushes.Orange);
                    break;

                case 2:
                    // The music state flag decides whether this click starts or stops the loop.
                    if (!SoundPlayer.isLoopMusicPlaying)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nStarting Boarding Music.", Brushes.Orange);
                        SoundPlayer.StartBoardingMusic();
                    }
                    else
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nStopping Boarding Music.", Brushes.Orange);
                        SoundPlayer.StopBoardingMusic();
                    }
                    break;

                case 3:
                    var dep = FlightPlan.Data.Fltpln_DepIcoa?.Trim();
                    var arr = FlightPlan.Data.FltPln_ArvIcoa?.Trim();
                    var sb = new StringBuilder();

                    if (!string.IsNullOrEmpty(dep))
                    {
                        string depInfo = FlightPlan.GetAirportInfo(dep);
                        if (!string.IsNullOrWhiteSpace(depInfo))
                            sb.AppendLine(depInfo.Trim());
                        else
                            sb.AppendLine($"(No airport info found for '{dep}')");
                    }

                    if (!string.IsNullOrEmpty(arr))
                    {
                        // A blank line separates the arrival section only when a departure section
                        // was written before it.
                        if (sb.Length > 0) sb.AppendLine();
                        string arrInfo = FlightPlan.GetAirportInfo(arr);
                        if (!string.IsNullOrWhiteSpace(arrInfo))
                            sb.AppendLine(arrInfo.Trim());
                        else
                            sb.AppendLine($"(No airport info found for '{arr}')");
                    }

                    // Frequencies come from Radios.CurrentRoute when one is set, and each airport
                    // gets its own block after a blank line.
                    var route = Radios.CurrentRoute;
                    if (route != null)
                    {
                        if (route.Departure != null)
                        {
                            sb.AppendLine();
                            AppendAirportFreqs(sb, "Departure", route.Departure);
                        }

                        if (route.Arrival != null)
                        {
                            sb.AppendLine();
                            AppendAirportFreqs(sb, "Arrival", route.Arrival);
                        }
                    }

                    txtNotes.Document.Blocks.Clear();
                    txtNotes.Document.Blocks.Add(new Paragraph(new Run(sb.ToString())));
                    break;
            }
        }

        /// <summary>
        /// Third action button: a GPU request, straight steering during pushback, the safety
        /// message, or a loadsheet built from FSUIPC payload data.
        /// </summary>
        private void btnThree_Click(object sender, RoutedEventArgs e)
        {
            if (!FSUIPCConnection.IsOpen || !FlightData.Flags.isFlightStarted)
            {
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS\nYou must start your flight via the FSFO Flight Plan page", Brushes.Orange);
                return;
            }

            switch (buttonsLoaded)
            {
                case 0:
                    // As with fuel, 0 is treated as airborne and rejected; the GPU check does not
                    // look at the engines.
                    if (MainWindow.ground1_or_Air0.Value == 0)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS and on the ground to request a GPU.",  Brushes.Orange);
                        return;
                    }

                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Gsx))
                        GSX_Ground_Services.AdditionalServices("GPU");
                    else
                        MSFS_Ground_Services.GrndPwrUnit();
                    break;

                case 1:
                    if (PushBack_Services.IsRunning)
                        PushBack_Services.requestedPushbackValue = (int)PushbackState.Straight;
                    else
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nNo Pushback detected.", Brushes.Orange);
                    break;

                case 2:
                    // The safety message is refused while another crew announcement is playing.
                    if (SoundPlayer.isCrewPlaying)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nCabin crew is busy.", Brushes.Orange);
                        return;
                    }
                    SoundPlayer.StartSafetyMessage();
                    break;

                case 3:
                    // RefreshData is called first, so the weights below are read fresh from the
                    // simulator.
                    var payload = FSUIPC.FSUIPCConnection.PayloadServices;
                    payload.RefreshData();

                    bool useKilograms = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Kilograms);

                    string pax = string.IsNullOrWhiteSpace(FlightPlan.Data.FltPln_Pax) ? "—" : FlightPlan.Data.FltPln_Pax;

                    var sb = new StringBuilder();

                    if (!useKilograms)
                    {
                        // ZFW is payload plus empty weight, and underload is maximum gross minus
                        // gross. With payload 30,000, empty 90,000, gross 150,000 and max 170,000,
                        // the sheet shows ZFW 120,000 and underload 20,000. A gross above the
                        // maximum gives a negative underload.
                        double zfwLbs = payload.PayloadWeightLbs + payload.EmptyWeightLbs;
                        double underLbs = payload.MaxGrossWeightLbs - payload.GrossWeightLbs;
                        sb.AppendLine("ALL WEIGHTS IN POUNDS");
                        sb.AppendLine();
                        sb.AppendLine(Row("TOTAL PAYLOAD", N0(payload.PayloadWeightLbs), "PAX", pax));
                        sb.AppendLine(Row("DRY WEIGHT", N0(payload.EmptyWeightLbs)));
                        sb.AppendLine(Row("GROSS WEIGHT", N0(payload.GrossWeightLbs), "MAX", N0(payload.MaxGrossWeightLbs)));
                        sb.AppendLine(Row("ZFW", N0(zfwLbs)));
                        sb.AppendLine(Row("FUEL WEIGHT", N0(payload.FuelWeightLbs), "MAX", N0(payload.FuelCapacityLbs)));
                        sb.AppendLine(Row("UNDERLOAD", N0(underLbs)));
                        sb.AppendLine();
                    }
                    else
                    {
                        double zfwKgs = payload.PayloadWeightKgs + payload.EmptyWeightKgs;
                        double underKgs = payload.MaxGrossWeightKgs - payload.GrossWeightKgs;
                        sb.AppendLine("ALL WEIGHTS IN KILOGRAMS");
                        sb.AppendLine();
                        sb.AppendLine(Row("TOTAL PAYLOAD", N0(payload.PayloadWeightKgs), "PAX", pax));
                        sb.AppendLine(Row("DRY WEIGHT", N0(payload.EmptyWeightKgs)));
                        sb.AppendLine(Row("GROSS WEIGHT", N0(payload.GrossWeightKgs), "MAX", N0(payload.MaxGrossWeightKgs)));
                        sb.AppendLine(Row("ZFW", N0(zfwKgs)));
                        sb.AppendLine(Row("FUEL WEIGHT", N0(payload.FuelWeightKgs), "MAX", N0(payload.FuelCapacityKgs)));
                        sb.AppendLine(Row("UNDERLOAD", N0(underKgs)));
                        sb.AppendLine();
                    }

                    // The notes box uses Consolas, so the padded columns from Row line up.
                    txtNotes.Document.Blocks.Clear();
                    txtNotes.Document.Blocks.Add(new Paragraph(new Run(sb.ToString())));
                    break;
            }
        }

        /// <summary>
        /// Fourth action button: the jetway, nose-right steering, boarding or deboarding, or
        /// online-network information with CTAF frequencies written to the notes.
        /// </summary>
        private async void btnFour_Click(object sender, RoutedEventArgs e)
        {
            if (!FSUIPCConnection.IsOpen || !FlightData.Flags.isFlightStarted)
            {
                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS\nYou must start your flight via the FSFO Flight Plan page", Brushes.Orange);
                return;
            }

            switch (buttonsLoaded)
            {
                case 0:
                    if (MainWindow.ground1_or_Air0.Value == 0)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be on the ground to toggle the Jetway", Brushes.Orange);
                        return;
                    }

                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Gsx))
                    {
                        // The PREFLIGHT segment connects the jetway; every other segment
                        // disconnects it.
                        if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                            GSX_Ground_Services.Jetway_Connect(false);
                        else
                            GSX_Ground_Services.Jetway_DisConnect(false);
                    }
                    else
                    {
                        if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                            MSFS_Ground_Services.Jetway_Connect(false);
                        else
                            MSFS_Ground_Services.Jetway_DisConnect(false);
                    }
                    SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nMoving Jetway.", Brushes.PaleGreen);
                    break;

                case 1:
                    if (PushBack_Services.IsRunning)
                        PushBack_Services.requestedPushbackValue = (int)PushbackState.Right;
                    else
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nNo Pushback detected.", Brushes.Orange);
                    break;

                case 2:
                    if (MainWindow.ground1_or_Air0.Value == 0)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be on the ground to start Boarding", Brushes.Orange);
                        return;
                    }

                    if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.GenOpts_Gsx))
                    {
                        // In PREFLIGHT the button boards and in any other segment it deboards.
                        // With GenOpts_Gsx on, each request goes ahead only when the matching FSDT
                        // state LVar reads 1.
                        if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                        {
                            var gsxBoard = FSUIPCConnection.ReadLVar("FSDT_GSX_BOARDING_STATE");
                            if (gsxBoard == 1)
                            {
                                GSX_Ground_Services.Boarding();
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nGSX boarding started.", Brushes.PaleGreen);
                            }
                            else
                            {
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nGSX boarding is unavailable or already started.", Brushes.Orange);
                            }
                        }
                        else
                        {
                            var gsxDeboard = FSUIPCConnection.ReadLVar("FSDT_GSX_DEBOARDING_STATE");
                            if (gsxDeboard == 1)
                            {
                                GSX_Ground_Services.Deboarding();
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nGSX deboarding started.", Brushes.PaleGreen);
                            }
                            else
                            {
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nGSX deboarding is unavailable or already started.", Brushes.Orange);
                            }
                        }
                    }
                    else
                    {
                        // Without that setting, fsfoBoardingState decides: boarding starts only
                        // from 0 and deboarding only from 2.
                        if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT")
                        {
                            if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Complete)
                            {
                                MSFS_Ground_Services.Boarding();
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nFSFO boarding started.", Brushes.PaleGreen);
                            }
                            else
                            {
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nFSFO boarding is unavailable or already started.", Brushes.PaleGreen);
                            }
                        }
                        else
                        {
                            if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Loaded)
                            {
                                MSFS_Ground_Services.Deboarding();
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nFSFO deboarding startedd.", Brushes.PaleGreen);
                            }
                            else
                            {
                                SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nFSFO deboarding is unavailable or already started.", Brushes.Orange);
                            }
                        }
                    }
                    break;
                case 3:

                    {
                        // The two lookups are awaited one after the other, departure first, and
                        // their texts are appended with no separator between them.
                        string depCode = (FlightPlan.Data.Fltpln_DepIcoa ?? "").Trim().ToUpperInvariant();
                        string arr = (FlightPlan.Data.FltPln_ArvIcoa ?? "").Trim().ToUpperInvariant();

                        var sb = new StringBuilder();

                        if (!string.IsNullOrEmpty(depCode))
                            sb.Append(await FlightPlan.GetAllVatsimInfoAsync(depCode, true));

                        if (!string.IsNullOrEmpty(arr))
                            sb.Append(await FlightPlan.GetAllVatsimInfoAsync(arr, false));

                        var route = Radios.CurrentRoute;

                        // A CTAF line is added only when the route lists a primary CTAF for that
                        // airport, and it is formatted like the other frequencies.
                        if (route?.Departure != null)
                        {
                            var depCtaf = route.Departure.PrimaryCtaf;
                            if (!string.IsNullOrWhiteSpace(depCtaf))
                            {
                                sb.AppendLine();
                                sb.AppendLine($"DEP {route.Departure.Icao} CTAF: {FormatFreqForDisplay(depCtaf)}");
                            }
                        }

                        if (route?.Arrival != null)
                        {
                            var arrCtaf = route.Arrival.PrimaryCtaf;
                            if (!string.IsNullOrWhiteSpace(arrCtaf))
                            {
                                sb.AppendLine();
                                sb.AppendLine($"ARR {route.Arrival.Icao} CTAF: {FormatFreqForDisplay(arrCtaf)}");
                            }
                        }

                        txtNotes.Document.Blocks.Clear();
                        txtNotes.Document.Blocks.Add(new Paragraph(new Run(sb.ToString())));
                    }
                    break;
            }
        }

        /// <summary>
        /// Fifth action button, which has no shared connection and flight check. Bank 0 needs only
        /// FSUIPC, bank 1 checks its own conditions, and banks 2 and 3 need neither.
        /// </summary>
        private async void btnFive_Click(object sender, RoutedEventArgs e)
        {
            switch (buttonsLoaded)
            {
                case 0:
                    if (!FSUIPCConnection.IsOpen)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS", Brushes.Orange);
                        return;
                    }
                    // The LVar is toggled: 0 becomes 1, and any other value becomes 0.
                    double state = FSUIPCConnection.ReadLVar("FSDT_GSX_SET_REMOTECONTROL");
                    if (state == 0)
                    {
                        FsuipcMgt.SetLvar("FSDT_GSX_SET_REMOTECONTROL", 1, 0);
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nHiding GSX Menu", Brushes.Orange);
                    }
                    else
                    {
                        FsuipcMgt.SetLvar("FSDT_GSX_SET_REMOTECONTROL", 0, 0);
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nGSX Menu Available", Brushes.PaleGreen);
                    }
                    break;

                case 1:
                    // Stopping a pushback needs the ground, a connection and a running pushback.
                    if (MainWindow.ground1_or_Air0.Value == 0 || !FSUIPCConnection.IsOpen || !PushBack_Services.IsRunning)
                    {
                        SetFormattedLineInRichTextBox(CurrentInstance.rtbAlerts, "\nYou must be connected to MSFS\nYou must be on the ground\nYou must start the pushback sequence",
                            Brushes.Orange);
                        return;
                    }

                    // pushBackAbort counts presses. The first press, which makes it 1, awaits
                    // StopAndDisconnectAsync; the second and later presses call CancelPushback.
                    // This page only ever increments the counter.
                    FlightData.CurrentInfo.pushBackAbort += 1;

                    if (FlightData.CurrentInfo.pushBackAbort < 2)
                    {
                        await PushBack_Services.StopAndDisconnectAsync(CancellationToken.None);
                    }
                    else
                    {
                        PushBack_Services.CancelPushback();
                    }
                    break;

                case 2:

                    // Only one cabin comms window is opened; while
                    // CabinCommsWindow.CurrentInstance is set, further clicks do nothing.
                    if (CabinCommsWindow.CurrentInstance is null)
                    {
                        var owner = System.Windows.Application.Current?.MainWindow;
                        var win = new CabinCommsWindow
                        {
                            Owner = owner,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner,
                            ShowActivated = true,
                            Topmost = true
                        };
                        // Topmost is on while the window is shown and is then turned off, so the
                        // window opens in front of the main window without staying above other
                        // windows.
                        win.Show();
                        win.Topmost = false;
                        win.Activate();
                        win.Focus();
                    }
                    break;
                case 3:
                    // Clears the notes box. The notes backup is replaced only on the next
                    // Unloaded.
                    txtNotes.Document.Blocks.Clear();
                    break;
            }
        }

        /// <summary>
        /// Opens a new checklist window centered on the main window on every click; unlike the
        /// cabin window, existing windows are not checked first.
        /// </summary>
        private void btnShowChecklistPanel_Click(object sender, RoutedEventArgs e)
        {
            var owner = System.Windows.Application.Current.MainWindow;
            var win = new CheckListPanel
            {
                Owner = owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowActivated = true,
                Topmost = true
            };
            win.Show();
            win.Topmost = false;
            win.Activate();
            win.Focus();
        }

        /// <summary>
        /// Writes a header line for one airport, followed by one indented line per non-empty
        /// frequency group in the order center, approach, tower, ground, clearance, ATIS.
        /// </summary>
        private static void AppendAirportFreqs(StringBuilder sb, string label, Radios.AirportRadios radios)
        {
            if (radios == null) return;

            sb.AppendLine($"{label} {radios.Icao} Frequencies:");
            AppendFreqList(sb, "Center", radios.Center);
            AppendFreqList(sb, "Approach", radios.Approach);
            AppendFreqList(sb, "Tower", radios.Tower);
            AppendFreqList(sb, "Ground", radios.Ground);
            AppendFreqList(sb, "Clearance", radios.Clearance);
            AppendFreqList(sb, "ATIS", radios.Atis);
        }

        /// <summary>
        /// Adds one labeled, comma-separated line of formatted frequencies. Only six-character
        /// entries are kept, and the line is skipped when none remain. For example, Tower with
        /// "118300", "" and "1183" gives "  Tower: 118.300".
        /// </summary>
        private static void AppendFreqList(StringBuilder sb, string label, List<string> freqs)
        {
            if (freqs == null || freqs.Count == 0)
                return;

            var pretty = freqs
                .Where(f => !string.IsNullOrWhiteSpace(f) && f.Length == 6)
                .Select(FormatFreqForDisplay)
                .ToArray();

            if (pretty.Length == 0)
                return;

            sb.AppendLine($"  {label}: {string.Join(", ", pretty)}");
        }

        /// <summary>
        /// Inserts a point after the third character of a six-character frequency string, so
        /// "121900" becomes "121.900". Any other input, including null, is returned unchanged.
        /// </summary>
        private static string FormatFreqForDisplay(string sixDigits)
        {
            if (string.IsNullOrWhiteSpace(sixDigits) || sixDigits.Length != 6)
                return sixDigits;

            var mhz = sixDigits.Substring(0, 3);
            var dec = sixDigits.Substring(3, 3);
            return $"{mhz}.{dec}";
        }

        /// <summary>
        /// Builds one fixed-width loadsheet line. The left label is padded to 22 characters and its
        /// value right-aligned in 10. When a right label is given, four spaces follow, then that
        /// label left-aligned in 5 and its value right-aligned in 8. Row("GROSS WEIGHT", "150,000",
        /// "MAX", "170,000") gives a 49-character line.
        /// </summary>
        private static string Row(string leftLabel, string leftValue, string rightLabel = null, string rightValue = null)
        {
            var left = $"{(leftLabel ?? "")}".PadRight(22) + $"{(leftValue ?? "")}".PadLeft(10);
            if (!string.IsNullOrEmpty(rightLabel))
                return string.Format(CultureInfo.InvariantCulture, "{0}    {1,-5}{2,8}", left, rightLabel, rightValue ?? "");
            return left;
        }

        /// <summary>
        /// Formats with thousands separators and no decimals in the invariant culture, so 150000.6
        /// shows as "150,001".
        /// </summary>
        private static string N0(double v) => v.ToString("N0", CultureInfo.InvariantCulture);
    }
}
