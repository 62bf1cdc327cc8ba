/*
 * Hosts the main window: a navigation bar, a frame that shows one page at a time, and the
 * simulator link that drives the status texts at the bottom. The constructor loads user settings,
 * the pilot log database and input devices. The Loaded handler then applies the look, may check
 * for news and updates, starts the auto-connect timer if it is enabled, downloads the flight plan
 * and radio frequencies, and may open the flight plan page. A connection opens from the Connect
 * button or from the 500 ms helper timer; once open, the helper stops and a 100 ms timer runs
 * SimTimer_Tick, which reads offset groups on a fast, slow or rare cadence and then updates
 * scoring, flight phase and the UI. Most shared state lives in static flags under FlightData and
 * in UsersConfigs.CurrentUserSettings. MSFSVariableServices has to start after
 * FSUIPCConnection.Open succeeds and stop before FSUIPCConnection.Close.
 */
using FSFO_V6.Classes;
using FSFO_V6.Controls;
using FSFO_V6.Helpers;
using FSUIPC;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;

namespace FSFO_V6;

public partial class MainWindow : Window
{
	/// <summary>
	/// Sets the window's always-on-top state in two ways: through the WPF Topmost property and
	/// directly through Win32 SetWindowPos. The Win32 call changes the z-order at once without
	/// moving, resizing or activating the window.
	/// </summary>
	private static class ZOrder
	{
		private const uint SWP_NOSIZE = 0x0001;
		private const uint SWP_NOMOVE = 0x0002;
		private const uint SWP_NOACTIVATE = 0x0010;
		private const uint SWP_SHOWWINDOW = 0x0040;

		/// <summary>
		/// These are the standard Win32 insert-after handles for SetWindowPos: -1 places the window
		/// above all non-topmost windows and -2 removes it from the topmost band.
		/// </summary>
		public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
		public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		/// <summary>
		/// When the window has no native handle yet, nothing changes, not even Topmost. This is the
		/// case in the constructor before the window is shown, so the Loaded, ContentRendered and
		/// Activated handlers do the real work.
		/// </summary>
		public static void ApplyTopMost(Window w, bool topMost)
		{
			var hwnd = new System.Windows.Interop.WindowInteropHelper(w).Handle;
			if (hwnd == IntPtr.Zero) return;

			w.Topmost = topMost;
			SetWindowPos(hwnd, topMost ? HWND_TOPMOST : HWND_NOTOPMOST, 0, 0, 0, 0,
						 SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_SHOWWINDOW);
		}
	}
	/// <summary>
	/// Counts sim ticks while "PUSHBACK" or "AI ACTIVE" blinks. flash / 10 % 2 flips every 10
	/// ticks, so at 100 ms per tick the colour changes about once a second: for example, 0–9 give
	/// magenta and 10–19 give white.
	/// </summary>
	private int flash;

	/// <summary>
	/// The 100 ms sim timer. It is null when stopped; StartFsfoTimer uses the null check to avoid
	/// creating a second timer.
	/// </summary>
	private DispatcherTimer? _timer;
	/// <summary>
	/// The 500 ms auto-connect retry timer. StopHelperTimer stops it but keeps the instance.
	/// </summary>
	private DispatcherTimer _HelperTimer;

	private const double NavItemW = 90d;
	private const double NavItemH = 90d;
	private const double NavItemVMargin = 12d;

	/// <summary>
	/// Reentry guard for SimTimer_Tick: 1 while a tick runs, 0 otherwise. It is swapped with
	/// Interlocked so an overlapping tick sees 1 and returns.
	/// </summary>
	private int _tickBusy;
	/// <summary>
	/// These group names have to match the group strings in the Offset declarations below, because
	/// FSUIPCConnection.Process refreshes offsets by group name.
	/// </summary>
	private const string G_FAST = "G_FAST";
	private const string G_SLOW = "G_SLOW";
	private const string G_RARE = "G_RARE";
	/// <summary>
	/// Counts sim ticks; the tick handler uses it to decide which offset groups to refresh.
	/// </summary>
	private int _tick;

	private DateTime _lastBlink = DateTime.MinValue;
	private readonly TimeSpan _blinkInterval = TimeSpan.FromMilliseconds(700);
	/// <summary>
	/// Text of the last exception logged by SimTimer_Tick. The same error thrown on every tick is
	/// written to the FSUIPC log only once, until a different error appears.
	/// </summary>
	private string fsuipcError = string.Empty;

	/// <summary>
	/// Settings have to load before anything that reads CurrentUserSettings. Any exception in this
	/// sequence goes to the ENVIRONMENT log instead of stopping startup, so the window can still
	/// open with only part of its setup done.
	/// </summary>
	public MainWindow()
	{
		try
		{
			InitializeComponent();
			UsersConfigs.LoadUserSettings();
			Utility.SetFsfoEnvironment();
			Database.CreatePilotsLogDb();
			Controllers.LoadJoystickMappings();
			Controllers.InstantiateInputDevices();

			var ShowOnTop = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_AppOnTop);

			// re-apply when needed
			Loaded += (_, __) => ReapplyTopMost();
			// Each of these events re-reads Interface_AppOnTop. A change made on the settings page
			// therefore takes effect the next time the window renders, activates or is restored;
			// minimising is skipped.
			ContentRendered += (_, __) => ReapplyTopMost();
			Activated += (_, __) => ReapplyTopMost();
			StateChanged += (_, __) => { if (WindowState != WindowState.Minimized) ReapplyTopMost(); };

			// initial apply
			ZOrder.ApplyTopMost(this, ShowOnTop);

			// loads activation
			Activation.LoadFromFile();

			// load app version
			string? currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// Shows the assembly version until SetConnectionOn or SetConnectionOff replaces this
			// text.
			txtInfo.Text = currentVersion;

			// hook loaded & closed
			Loaded += MainWindow_Loaded;
			// Added after the topmost Loaded handler, so the window's z-order is set before the
			// async load work starts.
			Closed += MainWindow_Closed;
		}
		catch (Exception ex)
		{
			Logs.CurrentFsfoLog.ENVIRONMENT += $"MainWindow Failed: {ex}\r\n";
		}
	}

	/// <summary>
	/// Static so the static toggle below can remember the state to restore, whether Normal or
	/// Maximized, across calls.
	/// </summary>
	private static WindowState _lastNonMinState = WindowState.Normal;

	/// <summary>
	/// Static so code without a reference to the window can minimise or restore it; it acts on
	/// Application.Current.MainWindow and does nothing if there is none. Restoring goes back to the
	/// saved state and activates the window. Minimising first saves the current state, for example
	/// Maximized, so a later toggle restores it maximised.
	/// </summary>
	public static void ToggleMainWindowMinimize()
	{
		var mainWindow = Application.Current?.MainWindow;
		if (mainWindow == null) return;

		if (mainWindow.WindowState == WindowState.Minimized)
		{
			mainWindow.WindowState = _lastNonMinState;
			mainWindow.Activate();
		}
		else
		{
			_lastNonMinState = mainWindow.WindowState == WindowState.Minimized
				? WindowState.Normal
				: mainWindow.WindowState;

			mainWindow.WindowState = WindowState.Minimized;
		}
	}

	private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		// DragMove throws if the left button is not down, hence the state check; this lets the
		// borderless window be dragged from any area without its own handler.
		if (e.ButtonState == MouseButtonState.Pressed) DragMove();
	}
	/// <summary>
	/// Shows a page in the frame and hides the nav bar and background image. Home_Click and
	/// Page_MouseDoubleClick undo this. Navigation errors are logged rather than thrown.
	/// </summary>
	private void LoadPage(System.Windows.Controls.Page page)
	{
		try
		{
			MainFrame.Navigate(page);
			NavBar.Visibility = System.Windows.Visibility.Collapsed;
			BackgroundImage.Visibility = System.Windows.Visibility.Collapsed;
		}
		catch (Exception ex)
		{
			Logs.CurrentFsfoLog.ENVIRONMENT += $"LoadPage Failed: {ex}\r\n";
		}
	}
	/// <summary>
	/// Saves the window position and settings, which include any news version stored during this
	/// session, writes the log and stops both timers.
	/// </summary>
	private void MainWindow_Closed(object sender, EventArgs e)
	{
		Utility.SaveWindowLocation(this);
		UsersConfigs.SaveUserSettings();
		Logs.WriteLog();
		StopTimer();
		StopHelperTimer();
	}
	/// <summary>
	/// Turns speech recognition off when isVoiceActive is true and on otherwise. The engine comes
	/// from Input_SpeechRecognitionEng: any value starting with "Mic" uses Microsoft_Speech, and
	/// the three Vosk names are compared without regard to case. Any other value only swaps the
	/// icon. Turning on is refused while the engine is being trained, and it stops silently, with
	/// the icon unchanged, when GetMicInputs reports zero inputs.
	/// </summary>
	public void SetVoice()
	{
		if (FlightData.Flags.isVoiceActive)
		{
			imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicOff.png", UriKind.Relative));

			if (UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng.StartsWith("Mic"))
				Microsoft_Speech.StopListening();
			else if (string.Equals(UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng, "Vosk_English", StringComparison.OrdinalIgnoreCase))
				Vosk_Speech_English.StopListening();
			else if (string.Equals(UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng, "Vosk_French", StringComparison.OrdinalIgnoreCase))
				Vosk_Speech_French.StopListening();
			else if (string.Equals(UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng, "Vosk_German", StringComparison.OrdinalIgnoreCase))
				Vosk_Speech_German.StopListening();
		}
		else
		{
			if (FlightData.Flags.isSpeechBeingTrained)
			{
				Utility.InfoMessage("Speech recognition cannot be used while the speech engine is being trained.", "FSFO Info");
				return;
			}

			if (Microsoft_Speech.GetMicInputs() == 0)
				return;

			// The icon switches to "on" before the preflight checks; each failed check below
			// resets it and the flag to "off".
			imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicOn.png", UriKind.Relative));

			if (UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng.StartsWith("Mic"))
			{
				// preflight checks before starting the recognizer
				if (Microsoft_Speech.GetEnglishRecognizer() == null)
				{
					// A missing English recognizer blocks starting. The reason goes to the SPEECH
					// log and a warning box, and the voice state is set back to off.
					FlightData.Flags.isVoiceActive = false;
					imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicOff.png", UriKind.Relative));

					string msg = "No English speech recognizer is installed.\n\n" +
								 "Install an English speech pack in Windows: Settings > Time & Language > Speech.";
					Logs.CurrentFsfoLog.SPEECH += msg + Environment.NewLine;
					MessageBox.Show(msg, "FSFO Speech", MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}

				if (Microsoft_Speech.GetDefaultMicName() == null)
				{
					// A missing default microphone is handled the same way as a missing
					// recognizer: flag and icon reset, logged and shown.
					FlightData.Flags.isVoiceActive = false;
					imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicOff.png", UriKind.Relative));

					string msg = "No Input Device Detected.\n\n";
					Logs.CurrentFsfoLog.SPEECH += msg + Environment.NewLine;
					MessageBox.Show(msg, "FSFO Speech", MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}

				// Reached only when both preflight checks pass.
				Microsoft_Speech.StartListening();
			}
			else if (string.Equals(UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng, "Vosk_English", StringComparison.OrdinalIgnoreCase))
				Vosk_Speech_English.StartListening();
			else if (string.Equals(UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng, "Vosk_French", StringComparison.OrdinalIgnoreCase))
				Vosk_Speech_French.StartListening();
			else if (string.Equals(UsersConfigs.CurrentUserSettings.Input_SpeechRecognitionEng, "Vosk_German", StringComparison.OrdinalIgnoreCase))
				Vosk_Speech_German.StartListening();
		}
	}

	/// <summary>
	/// Walks up the visual tree from the clicked element and returns true if it or any ancestor is
	/// a TextBox, Button, ComboBox or GroupBox. A double-click inside those controls then keeps its
	/// normal meaning.
	/// </summary>
	private bool IsIgnoredControl(DependencyObject source)
	{
		while (source != null)
		{
			if (source is TextBox || source is System.Windows.Controls.Button ||
				source is System.Windows.Controls.ComboBox || source is System.Windows.Controls.GroupBox)
			{
				return true;
			}

			source = VisualTreeHelper.GetParent(source);
		}

		return false;
	}

	/// <summary>
	/// A double-click on empty page area returns to the home view, but only when
	/// Interface_HideHomeButtons is set. In that mode btnHome is collapsed on load, so this gesture
	/// takes its place.
	/// </summary>
	private void Page_MouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		if (!Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_HideHomeButtons))
			return;

		if (e.OriginalSource is DependencyObject source && IsIgnoredControl(source))
			return;

		// Clears the frame and shows the nav bar and background again, the same as Home_Click.
		MainFrame.Content = null;
		NavBar.Visibility = System.Windows.Visibility.Visible;
		BackgroundImage.Visibility = System.Windows.Visibility.Visible;
	}

	#region Keyboard Functions
	/// <summary>
	/// Runs on every sim tick. isByPassBtnPressed is true while both Ctrl and Alt are held and
	/// false as soon as either is released. While isBypassBtnCurrentlyDown is true, the flag is
	/// left untouched.
	/// </summary>
	private void CheckForBypassKey()
	{
		// 0x11 and 0x12 are the Win32 virtual-key codes for Ctrl and Alt; a set high bit (0x8000)
		// in GetAsyncKeyState means the key is down right now.
		bool ctrlDown = (GetAsyncKeyState(0x11) & 0x8000) != 0;
		bool altDown = (GetAsyncKeyState(0x12) & 0x8000) != 0;

		if (FlightData.Flags.isBypassBtnCurrentlyDown)
			return;
		if (ctrlDown && altDown && !FlightData.Flags.isByPassBtnPressed)
			FlightData.Flags.isByPassBtnPressed = true;
		else if (!ctrlDown || !altDown)
			FlightData.Flags.isByPassBtnPressed = false;
	}
	[System.Runtime.InteropServices.DllImport("user32.dll")]
	private static extern short GetAsyncKeyState(int vKey);

	#endregion

	#region AutoLogin & Load User Settings
	/// <summary>
	/// Tries four parses in order: the current culture, the invariant culture, the invariant
	/// culture after turning commas into dots, and the current culture after turning dots into
	/// commas. The first success wins. For example, with an en-US culture "0.85" succeeds on the
	/// first attempt and gives 0.85. Null, empty or blank input returns false with value 0.
	/// </summary>
	private static bool TryParseAnyDouble(string s, out double value)
	{
		value = 0;
		if (string.IsNullOrWhiteSpace(s)) return false;

		// Try current UI culture first
		if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
			return true;

		// Then invariant (dot)
		if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
			return true;

		// Finally, accept ',' vs '.' mix (e.g., "0,8" with invariant)
		if (double.TryParse(s.Replace(',', '.'), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
			return true;

		// Or "0.8" with current culture that expects ','
		if (double.TryParse(s.Replace('.', ','), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
			return true;

		return false;
	}
	/// <summary>
	/// Runs the startup stages in separate try blocks, so a failure in UI prefs, simulator
	/// services, flight plan or frequencies does not skip the later stages. The awaits free the UI
	/// thread, and the code after each await runs back on it, so controls can be set directly. As
	/// an async void handler, nothing awaits it, and uncaught errors are contained only by these
	/// try blocks.
	/// </summary>
	private async void MainWindow_Loaded(object sender, RoutedEventArgs e)
	{
		// --- UI prefs ---
		try
		{
			// Opacity is clamped to 0..1: "1.5" gives 1, "-0.2" gives 0, and an unparsable value
			// leaves the XAML default.
			if (TryParseAnyDouble(UsersConfigs.CurrentUserSettings.Interface_Opacity, out var op))
				this.Opacity = Math.Max(0, Math.Min(1, op));

			if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_RemLastLoc))
			{
				Utility.RestoreWindowLocation(this);
			}

			// Applied again here because the window now has a handle, which the constructor call
			// did not.
			ZOrder.ApplyTopMost(this, Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_AppOnTop));

			if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Input_StartSpeechRecOnStart))
				SetVoice();

			// With home buttons hidden, Page_MouseDoubleClick is the way back to the home view.
			if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_HideHomeButtons))
				btnHome.Visibility = System.Windows.Visibility.Collapsed;

			int borderThickness = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_BorderThickness);
			MainBorder.BorderThickness = new System.Windows.Thickness(borderThickness);
			int padding = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_Padding);
			MainBorder.Padding = new System.Windows.Thickness(padding);

			// Interface_BorderColor sets the border's Background. Only the four listed names
			// change it; any other value keeps the XAML default.
			if (!string.IsNullOrEmpty(UsersConfigs.CurrentUserSettings.Interface_BorderColor))
			{
				switch (UsersConfigs.CurrentUserSettings.Interface_BorderColor)
				{
					case "BLACK":
						MainBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(38, 47, 56));
						break;
					case "WHITE":
						MainBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
						break;
					case "GRAY":
						MainBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(119, 136, 153));
						break;
					case "BLUE":
						MainBorder.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(176, 196, 222));
						break;
				}
			}
			// Interface_BorderBrush sets the outline colour, with the same four names; any other
			// value keeps the default.
			if (!string.IsNullOrEmpty(UsersConfigs.CurrentUserSettings.Interface_BorderBrush))
			{
				switch (UsersConfigs.CurrentUserSettings.Interface_BorderBrush)
				{
					case "BLACK":
						MainBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
						break;
					case "WHITE":
						MainBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
						break;
					case "GRAY":
						MainBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 128, 128));
						break;
					case "BLUE":
						MainBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(176, 196, 222));
						break;
				}
			}

			// Apply background image (.png) from the resources folder
			if (!string.IsNullOrEmpty(UsersConfigs.CurrentUserSettings.Interface_BackGround))
			{
				// For example, a setting of "Sunset" loads resFolder\Backgrounds\Sunset.png. A
				// missing file falls back to the built-in image and logs it.
				string bgFile = UsersConfigs.CurrentUserSettings.Interface_BackGround + ".png";
				string bgPath = System.IO.Path.Combine(Utility.resFolder, "Backgrounds", bgFile);

				if (System.IO.File.Exists(bgPath))
				{
					BackgroundImage.Source = new BitmapImage(new Uri(bgPath, UriKind.Absolute));
				}
				else
				{
					// fall back to the built-in background
					BackgroundImage.Source = new BitmapImage(new Uri("Pictures/backGrnd_Main.png", UriKind.Relative));
					Logs.CurrentFsfoLog.ENVIRONMENT += $"Background img missing, using default";
				}
			}

			// The first-run window opens when no SimBrief ID is stored ("-1") and no NewUser
			// window is open already. Show is modeless, so loading continues behind it.
			var hasUserWindow = Application.Current.Windows.OfType<NewUser>().Any();
			if (UsersConfigs.CurrentUserSettings.Simbrf_Id == "-1" && !hasUserWindow)
			{
				var myWindow = new NewUser { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner, ShowInTaskbar = false };
				myWindow.Show();
			}

			// The news check and the update check run one after the other and both are awaited, so
			// the flight plan download waits for them.
			if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_CheckForNews))
				await CheckAndShowNewsAsync();

			if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_ChkForUpdates))
				await CheckForUpdatesAsync(false);
		}
		catch (Exception ex)
		{
			Logs.CurrentFsfoLog.ENVIRONMENT += "MAIN WINDOW LOAD ERROR: " + ex + Environment.NewLine;
		}

		// --- MSFS start & Simbrief ---
		try
		{
			// Auto-connect starts the helper timer, which retries FSUIPCConnection.Open every 500
			// ms until the simulator answers.
			if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_AutoConnect))
				StartHelperTimer();

			FsuipcMgt.InitMSFSServices();
		}
		catch (Exception ex)
		{
			// Only the message is logged, without a stack trace.
			Logs.CurrentFsfoLog.WASM += "Init MSFS Services Error: " + ex.Message;
		}

		// --- Simbrief flight plan ---
		try
		{
			// The fetch has to finish before SetFligtPlnData copies the data into FlightPlan.Data.
			// Either failing shows the expired-plan/ID warning and logs the full exception.
			await FlightPlan.SimBriefService.FetchSimBriefDataAsync();
			FlightPlan.SetFligtPlnData();
		}
		catch (Exception ex)
		{
			Utility.WarnMessage(
				"FSFO could not download your flight plan; please check to ensure the plan hasn't expired and/or your simbrief ID is correct.",
				"FSFO Warning");
			Logs.CurrentFsfoLog.FLIGHTPLAN += ex + Environment.NewLine;
		}

		// --- VATSIM CTAF/Freqs (one-time at startup) ---
		try
		{
			// Both ICAOs are trimmed and both have to be present, or the frequency lookup is
			// skipped without a log entry.
			string depIcao = FlightPlan.Data.Fltpln_DepIcoa?.Trim();
			string arrIcao = FlightPlan.Data.FltPln_ArvIcoa?.Trim();

			if (!string.IsNullOrWhiteSpace(depIcao) && !string.IsNullOrWhiteSpace(arrIcao))
			{
				var route = await Radios.GetRouteRadiosAsync(depIcao, arrIcao);

				if (route != null)
				{
					// Store globally for later use.
					Radios.CurrentRoute = route;

					// Either CTAF is enough for the "downloaded" message. Both missing still keeps
					// the route in Radios.CurrentRoute but logs that no CTAF/TWR was found.
					string depCtaf = route.Departure?.PrimaryCtaf;
					string arrCtaf = route.Arrival?.PrimaryCtaf;

					if (!string.IsNullOrWhiteSpace(depCtaf) || !string.IsNullOrWhiteSpace(arrCtaf))
					{
						Logs.CurrentFsfoLog.FLIGHTPLAN +=
							$"VATSIM Frequencies downloaded. DEP {depIcao} CTAF={depCtaf}, ARR {arrIcao} CTAF={arrCtaf}" + Environment.NewLine;
					}
					else
					{
						Logs.CurrentFsfoLog.FLIGHTPLAN +=
							$"VATSIM Frequencies downloaded, but no CTAF/TWR found for DEP {depIcao} or ARR {arrIcao}." + Environment.NewLine;
					}
				}
				else
				{
					Logs.CurrentFsfoLog.FLIGHTPLAN +=
						$"VATSIM Frequencies failed (route == null)" + Environment.NewLine;
				}
			}
		}
		catch (Exception ex)
		{
			// A frequency failure is only logged; the flight plan and the rest of startup are not
			// affected.
			Logs.CurrentFsfoLog.FLIGHTPLAN += $"VATSIM Frequencies download failed (ignored): {ex}" + Environment.NewLine;
		}

		// --- Auto open flight plan page if configured ---
		if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_StartOnFltPlnPg))
		{
			// Runs last, after every await above, so the flight plan page opens with the
			// downloaded data in place.
			LoadPage(new Page_FlightPlan());
		}
	}


	public void ShowAnnouncement(string text)
	{
		// Null text becomes an empty string. ScrollToHome shows the start of long text.
		AnnouncementText.Text = text ?? string.Empty;
		AnnouncementBar.Visibility = System.Windows.Visibility.Visible;
		AnnouncementText.ScrollToHome();
	}
	/// <summary>
	/// Same effect as clicking the bar: hidden and emptied.
	/// </summary>
	public void HideAnnouncement()
	{
		AnnouncementBar.Visibility = System.Windows.Visibility.Collapsed;
		AnnouncementText.Clear();
	}

	// Click the bar to dismiss (and clear)
	private void AnnouncementBar_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		// Marked handled so the click does not also reach the window's drag handler underneath.
		AnnouncementText.Clear();
		AnnouncementBar.Visibility = System.Windows.Visibility.Collapsed;
		e.Handled = true;
	}

	/// <summary>
	/// Downloads one XML file whose root holds &lt;update&gt;, &lt;news&gt; and optional
	/// &lt;color&gt; elements. The bar shows only when the server number is greater than the stored
	/// Interface_NewsVersion and the text is not blank. The server number is then stored, so each
	/// announcement appears once per user. For example, server 12 and stored 11 show the text and
	/// store "12"; on the next launch 12 &gt; 12 is false and the bar stays hidden. Any network or
	/// parse error is swallowed and leaves the bar unchanged.
	/// </summary>
	private async Task CheckAndShowNewsAsync()
	{
		try
		{
			using var client = new HttpClient();
			client.Timeout = TimeSpan.FromSeconds(10);

			// single file contains <news> and <update>
			string xml = await client.GetStringAsync("http://app-site.example/FSFO_V6/News.xml");
			var root = XDocument.Parse(xml).Root;

			var up = root?.Element("update");
			var newsEl = root?.Element("news");
			var colorEl = root?.Element("color");

			// version on server
			string updateStr = up?.Value ?? "0";

			// optional news text
			string newsText = newsEl?.Value?.Trim() ?? string.Empty;

			// optional color: "red" | "blue" | "green" | "#RRGGBB"
			string colorName = (colorEl?.Value ?? string.Empty).Trim();
			int serverVers = Utility.CheckStringForInt(updateStr);

			// show only on new version & non-empty text
			int localVer = Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Interface_NewsVersion);
			if (serverVers > localVer && !string.IsNullOrWhiteSpace(newsText))
			{
				AnnouncementText.Text = newsText;

				// optional colorized text
				if (!string.IsNullOrEmpty(colorName))
				{
					// "red", "blue" and "green" map to fixed hex colours. Anything else goes to
					// ColorConverter, which accepts #RRGGBB and WPF named colours; an unknown
					// string keeps the current foreground.
					SolidColorBrush brush = null;
					switch (colorName.ToLowerInvariant())
					{
						case "red":
							brush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#E65C5C"));
							break;
						case "blue":
							brush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#0EA5E9"));
							break;
						case "green":
							brush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#6BD26B"));
							break;
						default:
							// allow #RRGGBB or system color names
							try
							{
								var obj = ColorConverter.ConvertFromString(colorName);
								if (obj is System.Windows.Media.Color col)
								{
									brush = new SolidColorBrush(col);
								}
							}
							catch { /* ignore bad color strings */ }
							break;
					}

					if (brush != null)
					{
						// Freezing makes the brush read-only.
						brush.Freeze();
						AnnouncementText.Foreground = brush;
					}
				}

				AnnouncementBar.Visibility = Visibility.Visible;

				// remember the news version so it only shows once per user
				UsersConfigs.CurrentUserSettings.Interface_NewsVersion = serverVers.ToString();
			}
			else
			{
				AnnouncementBar.Visibility = Visibility.Collapsed;
				AnnouncementText.Clear();
			}
		}
		catch
		{
			// swallow network/parse ignore
		}
	}
	/// <summary>
	/// Compares the server version with the assembly version. The msg argument controls only
	/// whether an "up-to-date" box appears: the Loaded handler passes false, so the startup check
	/// stays quiet unless an update exists or an error occurs. If the user accepts, the zip
	/// downloads in the background and this method returns before the download finishes.
	/// </summary>
	public async Task CheckForUpdatesAsync(bool msg)
	{
		try
		{
			var doc = new XmlDocument();
			using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				doc.LoadXml(await http.GetStringAsync("https://app-site.example/FSFO_V6/Update.xml"));

			// The null-forgiving reads throw when either node is missing. The outer catch turns
			// that into an "Error checking for updates" box.
			string serverVersionObj = doc.SelectSingleNode("/FSFO/version")!.InnerText;
			string downloadUrl = doc.SelectSingleNode("/FSFO/url")!.InnerText;

			// An unparsable server version ends the check silently.
			if (!Version.TryParse(serverVersionObj, out var serverVersion))
				return;

			Version currentVersion;
			try { currentVersion = new Version(Assembly.GetExecutingAssembly().GetName().Version.ToString()); }
			catch { currentVersion = new Version("0.0.0.0"); }

			if (serverVersion <= currentVersion)
			{
				txtAcftModel.Text = $"{currentVersion} (Up-to-date)";
				txtAcftModel.Foreground = System.Windows.Media.Brushes.PaleGreen;

				if (msg)
					Utility.InfoMessage($"{currentVersion} (Up-to-date)", "FSFO Info");

				return;
			}

			txtAcftModel.Text = $"{currentVersion} (Update Avail)";
			txtAcftModel.Foreground = System.Windows.Media.Brushes.Orange;

			bool updates = System.Windows.MessageBox.Show(
				$"A new version ({serverVersion}) is available.\nDownload now?",
				"Update Available",
				System.Windows.MessageBoxButton.YesNo,
				System.Windows.MessageBoxImage.Information
			) == System.Windows.MessageBoxResult.Yes;

			if (!updates)
				return;
			
			// SpecialFolder.Personal is the user's Documents folder; the zip goes to
			// Documents\FSFO_Downloads.
			string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			string downloadsFolder = System.IO.Path.Combine(myDocuments, "FSFO_Downloads");

			if (!Directory.Exists(downloadsFolder))
				Directory.CreateDirectory(downloadsFolder);

			string fileName = "FSFO_V6.zip";
			string localPath = System.IO.Path.Combine(downloadsFolder, fileName);

			// Removes a zip left by an earlier download so the new file does not clash; a failed
			// delete is ignored.
			try { if (System.IO.File.Exists(localPath)) System.IO.File.Delete(localPath); }
			catch { }

			// WebClient uses events: DownloadFileAsync returns at once, and progress and
			// completion arrive through the two handlers below.
			var client = new WebClient();

			client.DownloadProgressChanged += (sender, e) =>
			{
				this.Dispatcher.Invoke(() =>
				{
					// The colour alternates with even and odd percentages, so the status text
					// flickers while the download advances.
					txtAcftModel.Foreground =
						(e.ProgressPercentage % 2 == 0) ? System.Windows.Media.Brushes.White : System.Windows.Media.Brushes.Orange;

					txtAcftModel.Text = $"Downloading {e.ProgressPercentage}%";
				});
			};

			client.DownloadFileCompleted += (sender, e) =>
			{
				// The client is disposed in its own completion handler, after the download has
				// ended either way.
				try { client.Dispose(); } catch { }

				this.Dispatcher.Invoke(() =>
				{
					// An error or a cancellation shows the reason and leaves the file as it is.
					if (e.Error != null || e.Cancelled)
					{
						txtAcftModel.Text = "Download failed.";
						txtAcftModel.Foreground = System.Windows.Media.Brushes.Orange;

						System.Windows.MessageBox.Show(
							"Download failed:\n" + (e.Error != null ? e.Error.Message : "Cancelled"),
							"Update Error",
							System.Windows.MessageBoxButton.OK,
							System.Windows.MessageBoxImage.Error
						);
						return;
					}

					txtAcftModel.Text = "Download complete.";
					txtAcftModel.Foreground = System.Windows.Media.Brushes.PaleGreen;

					var install = System.Windows.MessageBox.Show(
						$"Download complete, would you like to open the download folder and close FSFO now?{Environment.NewLine}{Environment.NewLine}To Install, do the following:{Environment.NewLine}{Environment.NewLine}1) Ensure FSFO is closed.{Environment.NewLine}2) Right-Click FSFO_V6.zip and select Extract All.{Environment.NewLine}3) Right-Click FSFO_V6.exe and select Run As Adminstrator{Environment.NewLine}4) Follow the instructions and enjoy FSFO!",
						"Install Update",
						System.Windows.MessageBoxButton.YesNo,
						System.Windows.MessageBoxImage.Question
					) == System.Windows.MessageBoxResult.Yes;

					// On Yes the folder opens and the app exits: Shutdown is requested and
					// Environment.Exit(0) ends the process immediately. The user unpacks the zip
					// with the app closed.
					if (install)
					{
						// open Documents\FSFO_Downloads so they can manually install/close the app
						try
						{
							System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
							{
								FileName = "explorer.exe",
								Arguments = "\"" + downloadsFolder + "\"",
								UseShellExecute = true
							});
						}
						catch { /* ignore */ }

						System.Windows.Application.Current.Shutdown();
						Environment.Exit(0);
						return;
					}

					// user clicked No: leave the zip in Documents\FSFO_Downloads and show the folder
					try
					{
						// On No the folder still opens, but the app keeps running and the status
						// line points to where the zip was saved.
						System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
						{
							FileName = "explorer.exe",
							Arguments = "\"" + downloadsFolder + "\"",
							UseShellExecute = true
						});
					}
					catch { /* ignore */ }

					txtAcftModel.Text = "Update saved to Documents\\FSFO_Downloads.";
					txtAcftModel.Foreground = System.Windows.Media.Brushes.Orange;
				});
			};

			try
			{
				// Errors raised while starting the download are caught here; errors during the
				// transfer arrive through DownloadFileCompleted instead.
				txtAcftModel.Text = "Starting download...";
				client.DownloadFileAsync(new Uri(downloadUrl), localPath);
			}
			catch (Exception ex)
			{
				txtAcftModel.Text = "Download error.";
				txtAcftModel.Foreground = System.Windows.Media.Brushes.Orange;

				System.Windows.MessageBox.Show(
					"Error starting download:\n" + ex.Message,
					"Download Error",
					System.Windows.MessageBoxButton.OK,
					System.Windows.MessageBoxImage.Error
				);
			}

			return;
		}
		catch (Exception ex)
		{
			// Covers network, XML and missing-node failures. The message box also appears for the
			// quiet startup check.
			System.Windows.MessageBox.Show(
				$"Error checking for updates:\n{ex.Message}",
				"Update Error",
				System.Windows.MessageBoxButton.OK,
				System.Windows.MessageBoxImage.Error
			);
			return;
		}
	}
	#endregion

	#region Fsuipc Methods
	/// <summary>
	/// Toggles the link. Closing stops the sim timer first so no tick reads from a closing
	/// connection, then stops MSFSVariableServices, then closes and resets the UI. Opening reports
	/// only FSUIPCException; any other exception from Open reaches the caller. The success path is
	/// the same sequence as in HelperTimer_Tick.
	/// </summary>
	public void OpenFsuipConnection()
	{
		if (FSUIPCConnection.IsOpen)
		{
			StopTimer();
			// MSFS: STOP SERVICE THREAD BEFORE CLOSING THE CONNECTION
			MSFSVariableServices.Stop();
			FSUIPCConnection.Close();
			SetConnectionOff();
		}
		else
		{
			try
			{
				FSUIPCConnection.Open();
			}
			catch (FSUIPCException ex)
			{
				Logs.CurrentFsfoLog.FSUIPC += $"[Connection Failed] {ex.Message}\n";
				Utility.WarnMessage($"[Connection Failed] {ex.Message}", "FSFO Warning");
			}

			if (FSUIPCConnection.IsOpen)
			{
				// A manual connect also ends the auto-connect retries.
				StopHelperTimer();
				StartFsfoTimer();
				// MSFS: START SERVICE THREAD AFTER THE CONNECTION IS OPEN
				MSFSVariableServices.Start();
				FsuipcMgt.ProcessFsuipcStrings();
				SetConnectionOn();
			}
		}
	}

	/// <summary>
	/// Sets the connected look. txtAcftModel shows the FSUIPC version until SetBottomTextBoxes
	/// replaces it with the aircraft profile once a flight has started. The connection test,
	/// aircraft check and nav data load run after the UI is set, and the version check runs only if
	/// Interface_ChkForFsuipc is set.
	/// </summary>
	private void SetConnectionOn()
	{
		txtAcftModel.FontWeight = FontWeights.Bold;
		txtAcftModel.Foreground = System.Windows.Media.Brushes.PaleGreen;
		txtFlightPhase.FontWeight = FontWeights.Bold;
		txtFlightPhase.Foreground = System.Windows.Media.Brushes.PaleGreen;
		txtFlightPhase.Text = "Connected";
		txtInfo.FontWeight = FontWeights.Bold;
		txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen;
		imgConnection.Source = new BitmapImage(new Uri("Pictures/btn_Connected.png", UriKind.Relative));
		txtAcftModel.Text = FSUIPCConnection.FSUIPCVersion.ToString();

		FsuipcMgt.ConnectionTest();
		Activation.AircraftTest();
		RAAS.LoadNavData();

		if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_ChkForFsuipc))
			Utility.ChkFsuipcVersion();
	}

	/// <summary>
	/// Clearing isFlightStarted makes the next connection begin with no active flight, so scoring
	/// and the bottom texts stay idle until a flight is started again.
	/// </summary>
	private void SetConnectionOff()
	{
		txtAcftModel.FontWeight = FontWeights.Normal;
		txtAcftModel.Text = "Aircraft Profile";
		txtAcftModel.Foreground = System.Windows.Media.Brushes.White;
		txtFlightPhase.FontWeight = FontWeights.Normal;
		txtFlightPhase.Text = "Flight Phase";
		txtFlightPhase.Foreground = System.Windows.Media.Brushes.White;
		txtInfo.FontWeight = FontWeights.Normal;
		txtInfo.Text = "Aircraft Profile";
		txtInfo.Foreground = System.Windows.Media.Brushes.White;
		FlightData.Flags.isFlightStarted = false;
		imgConnection.Source = new BitmapImage(new Uri("Pictures/btn_Disconnected.png", UriKind.Relative));
	}

	/// <summary>
	/// Texts the PMDG_B737 co-pilot steps keep for the transponder: the alternate read from the
	/// MCDU and the squawk code to set. Both are empty until something sets them.
	/// </summary>
	public static class aircraftHelp
	{
		public static class Frequencies
		{
			public static string Squawk { get; set; } = string.Empty;
			public static class Alternate
			{
				public static string Text { get; set; } = string.Empty;
			}
		}
	}

	#region FSUIPC Offsets

	//FAST SimConnect MSFS Data
	public static Offset<byte> glideSlopeAlive = new Offset<byte>("G_FAST", 0xC4C);
	/// <summary>
	/// Each Offset registers with FSUIPC under its group name when this class loads, and its Value
	/// changes only when that group is processed. The generic type sets how many bytes are read: 1
	/// for byte/sbyte, 2 for short/ushort, 4 for int/float, 8 for double. SimTimer_Tick processes
	/// G_FAST on every tick.
	/// </summary>
	public static Offset<byte> autoBrakesActive = new Offset<byte>("G_FAST", 0xC46);
	public static Offset<byte> acftFlapHandleIndex = new Offset<byte>("G_FAST", 0xBFC);
	public static Offset<byte> stallWarning = new Offset<byte>("G_FAST", 0x36C);
	public static Offset<byte> overSpdWarning = new Offset<byte>("G_FAST", 0x36D);
	public static Offset<byte> flapSpdExceeded = new Offset<byte>("G_FAST", 0xB4E);
	public static Offset<byte> lndgGearSpdExceeded = new Offset<byte>("G_FAST", 0xB4F);
	public static Offset<byte> onAnyRunway = new Offset<byte>("G_FAST", 0x272);
	public static Offset<byte> inClouds = new Offset<byte>("G_FAST", 0x273);
	public static Offset<sbyte> glideSlopeNeedle = new Offset<sbyte>("G_FAST", 0xC49);
	public static Offset<ushort> altimeterPressure = new Offset<ushort>("G_FAST", 0x330);
	public static Offset<ushort> transponder = new Offset<ushort>("G_FAST", 0x354);
	public static Offset<short> acftLeftBrake = new Offset<short>("G_FAST", 0xBC4);
	public static Offset<short> acftRightBrake = new Offset<short>("G_FAST", 0xBC6);
	public static Offset<short> pauseRead = new Offset<short>("G_FAST", 0x264);
	public static Offset<short> slewMode = new Offset<short>("G_FAST", 0x5DC);
	public static Offset<short> ground1_or_Air0 = new Offset<short>("G_FAST", 0x366);
	public static Offset<short> acftGforce = new Offset<short>("G_FAST", 0x11BA);
	public static Offset<short> acftElevatorCtrl = new Offset<short>("G_FAST", 0xBB2);
	public static Offset<int> radarAltimeter = new Offset<int>("G_FAST", 0x31E4);
	public static Offset<int> acftAltitude = new Offset<int>("G_FAST", 0x590);
	public static Offset<int> grndAltitude = new Offset<int>("G_FAST", 0x20);
	public static Offset<int> acftIndAirSpd = new Offset<int>("G_FAST", 0x2BC);
	public static Offset<int> acftVerticalSpd = new Offset<int>("G_FAST", 0x2C8);
	public static Offset<int> acftBank = new Offset<int>("G_FAST", 0x57C);
	public static Offset<int> acftPitch = new Offset<int>("G_FAST", 0x578);
	public static Offset<int> comm1radio = new Offset<int>("G_FAST", 0x5C4);
	public static Offset<int> comm1radioStby = new Offset<int>("G_FAST", 0x5CC);
	public static Offset<int> headingValue = new Offset<int>("G_FAST", 0x7CC);
	public static Offset<int> airspeedValue = new Offset<int>("G_FAST", 0x7E2);
	public static Offset<int> acftSpoilerPosn = new Offset<int>("G_FAST", 0xBD0);
	public static Offset<short> acftParkingBrake = new Offset<short>("G_FAST", 0xBC8);

	//SLOW SimConnect MSFS Data
	public static Offset<byte> acftParkBrakeIndicator = new Offset<byte>("G_SLOW", 0x28D);
	/// <summary>
	/// SimTimer_Tick processes G_SLOW on every fifth tick.
	/// </summary>
	public static Offset<byte> antiSkid = new Offset<byte>("G_SLOW", 0xBFD);
	public static Offset<byte> autoBrakes = new Offset<byte>("G_SLOW", 0x2F80);
	public static Offset<byte> pitotHeat = new Offset<byte>("G_SLOW", 0x29C);
	public static Offset<byte> wingAntiIce = new Offset<byte>("G_SLOW", 0x337D);
	public static Offset<byte> seatBeltSign = new Offset<byte>("G_SLOW", 0x341D);
	public static Offset<byte> smokingSign = new Offset<byte>("G_SLOW", 0x341C);
	public static Offset<byte> transponderState = new Offset<byte>("G_SLOW", 0xB46);
	public static Offset<byte> doors = new Offset<byte>("G_SLOW", 0x3367);
	public static Offset<ushort> nav1Freq = new Offset<ushort>("G_SLOW", 0x350);
	public static Offset<ushort> nav2Freq = new Offset<ushort>("G_SLOW", 0x352);
	public static Offset<short> engAntiIce = new Offset<short>("G_SLOW", 0x8B2);
	public static Offset<short> structuralIcePct = new Offset<short>("G_SLOW", 0x348);
	public static Offset<short> acftAileronCtrl = new Offset<short>("G_SLOW", 0xBB6);
	public static Offset<short> acftRuderCtrl = new Offset<short>("G_SLOW", 0xBBA);
	public static Offset<short> Eng1_Throttle = new Offset<short>("G_SLOW", 0x88C);
	public static Offset<short> Eng2_Throttle = new Offset<short>("G_SLOW", 0x924);
	public static Offset<short> Eng3_Throttle = new Offset<short>("G_SLOW", 0x9CA);
	public static Offset<short> Eng4_Throttle = new Offset<short>("G_SLOW", 0xA54);
	public static Offset<int> nav1Crse = new Offset<int>("G_SLOW", 0xC4E);
	public static Offset<int> nav2Crse = new Offset<int>("G_SLOW", 0xC5E);
	public static Offset<int> acftLndgGear = new Offset<int>("G_SLOW", 0xBE8);
	public static Offset<int> acftSpoilerArmed = new Offset<int>("G_SLOW", 0xBCC);
	public static Offset<int> generatorEng1 = new Offset<int>("G_SLOW", 0x3B78);
	public static Offset<int> generatorEng2 = new Offset<int>("G_SLOW", 0x3AB8);
	public static Offset<int> generatorEng3 = new Offset<int>("G_SLOW", 0x39F8);
	public static Offset<int> generatorEng4 = new Offset<int>("G_SLOW", 0x3938);
	public static Offset<int> flightDirector = new Offset<int>("G_SLOW", 0x2EE0);
	public static Offset<int> altitudeValue = new Offset<int>("G_SLOW", 0x7D4);
	public static Offset<int> approachHold = new Offset<int>("G_SLOW", 0x800);
	public static Offset<int> headingHold = new Offset<int>("G_SLOW", 0x7C8);
	public static Offset<int> nav1Hold = new Offset<int>("G_SLOW", 0x7C4);
	public static Offset<int> altitudeHold = new Offset<int>("G_SLOW", 0x7D0);
	public static Offset<int> speedHold = new Offset<int>("G_SLOW", 0x7DC);
	public static Offset<int> autoThrottle = new Offset<int>("G_SLOW", 0x810);
	public static Offset<int> yawDamper = new Offset<int>("G_SLOW", 0x808);
	public static Offset<int> verticalSpdHold = new Offset<int>("G_SLOW", 0x7EC);
	public static Offset<int> autoPilotMaster = new Offset<int>("G_SLOW", 0x7BC);
	public static Offset<int> avionicsMaster = new Offset<int>("G_SLOW", 0x2E80);
	public static Offset<int> pushBackStatus = new Offset<int>("G_SLOW", 0x31F0);
	public static Offset<int> pushBackDirection = new Offset<int>("G_SLOW", 0x31F4);
	public static Offset<int> comm2radio = new Offset<int>("G_SLOW", 0x5C8);
	public static Offset<int> EngFuelFlow = new Offset<int>("G_SLOW", 0x1270);
	public static Offset<double> acftLat = new Offset<double>("G_SLOW", 0x6010);
	public static Offset<double> acftLon = new Offset<double>("G_SLOW", 0x6018);
	public static Offset<double> acftCompassHdg = new Offset<double>("G_SLOW", 0x2CC);
	public static Offset<double> acftGrndSpdUncalc = new Offset<double>("G_SLOW", 0x6030);
	public static Offset<byte> apuActiveFlag = new Offset<byte>("G_SLOW", 0xB52);
	public static Offset<byte> apuGenerator = new Offset<byte>("G_SLOW", 0xB51);
	public static Offset<byte> extPwrOn = new Offset<byte>("G_SLOW", 0x7AB);
	public static Offset<byte> extPwrAvail = new Offset<byte>("G_SLOW", 0x7AA);
	public static Offset<byte> masterBattery = new Offset<byte>("G_SLOW", 0x281C);
	/// <summary>
	/// The explicit length of 2 reads two bytes into an FsBitArray, giving 16 individually
	/// addressable bits.
	/// </summary>
	public static Offset<FsBitArray> acftLights = new Offset<FsBitArray>("G_SLOW", 0xD0C, 2);

	//RARE SimConnect MSFS Data
	public static Offset<byte> gearRetractable = new Offset<byte>("G_RARE", 0x60C);
	/// <summary>
	/// SimTimer_Tick processes G_RARE on every tenth tick.
	/// </summary>
	public static Offset<byte> timeOfDay = new Offset<byte>("G_RARE", 0x115E);
	public static Offset<int> flapsAvailable = new Offset<int>("G_RARE", 0x778);
	public static Offset<int> SpoilerAvailable = new Offset<int>("G_RARE", 0x78C);
	public static Offset<int> precipState = new Offset<int>("G_RARE", 0x2E00);
	public static Offset<int> Weight_acftFuel = new Offset<int>("G_RARE", 0x126C);
	public static Offset<int> Weight_acftEmpty = new Offset<int>("G_RARE", 0x1330);
	public static Offset<int> Weight_MaxGross = new Offset<int>("G_RARE", 0x1334);
	public static Offset<int> Weight_TotalFuelCapacity = new Offset<int>("G_RARE", 0x1240);
	public static Offset<int> payloadStationCount = new Offset<int>("G_RARE", 0x13FC);
	public static Offset<short> acftTotalFlapPosn = new Offset<short>("G_RARE", 0x3BF8);
	public static Offset<short> outSideAirTemp = new Offset<short>("G_RARE", 0xE8C);
	public static Offset<short> totalAcftEngines = new Offset<short>("G_RARE", 0xAEC);
	public static Offset<short> engType1Jet5Turbo = new Offset<short>("G_RARE", 0x609);
	public static Offset<short> eng1CombustionFlag = new Offset<short>("G_RARE", 0x894);
	public static Offset<short> eng2CombustionFlag = new Offset<short>("G_RARE", 0x92C);
	public static Offset<short> eng3CombustionFlag = new Offset<short>("G_RARE", 0x9C4);
	public static Offset<short> eng4CombustionFlag = new Offset<short>("G_RARE", 0xA5C);
	public static Offset<short> eng1Starter = new Offset<short>("G_RARE", 0x892);
	public static Offset<short> eng2Starter = new Offset<short>("G_RARE", 0x92A);
	public static Offset<short> eng3Starter = new Offset<short>("G_RARE", 0x9C2);
	public static Offset<short> eng4Starter = new Offset<short>("G_RARE", 0xA5A);
	public static Offset<double> Weight_TotalWeight = new Offset<double>("G_RARE", 0x30C0);
	public static Offset<double> outSidePressureQNH = new Offset<double>("G_RARE", 0x34A0);
	public static Offset<double> Eng1_FuelControl = new Offset<double>("G_RARE", 0x3AF0);
	public static Offset<double> Eng2_FuelControl = new Offset<double>("G_RARE", 0x3A30);
	public static Offset<double> Eng3_FuelControl = new Offset<double>("G_RARE", 0x3970);
	public static Offset<double> Eng4_FuelControl = new Offset<double>("G_RARE", 0x38B0);
	public static Offset<double> eng1N1 = new Offset<double>("G_RARE", 0x2000);
	public static Offset<double> eng2N1 = new Offset<double>("G_RARE", 0x2110);
	public static Offset<double> eng3N1 = new Offset<double>("G_RARE", 0x2210);
	public static Offset<double> eng4N1 = new Offset<double>("G_RARE", 0x2300);
	public static Offset<double> eng1N2 = new Offset<double>("G_RARE", 0x2008);
	public static Offset<double> eng2N2 = new Offset<double>("G_RARE", 0x2118);
	public static Offset<double> eng3N2 = new Offset<double>("G_RARE", 0x2208);
	public static Offset<double> eng4N2 = new Offset<double>("G_RARE", 0x2308);
	public static Offset<float> apuPct = new Offset<float>("G_RARE", 0x0B54);

	//TFC Traffic Data
	public static Offset<short> aiTrafficGround = new Offset<short>("TFC", 0x2A2);
	/// <summary>
	/// The TFC and G_ILS groups are not in the list SimTimer_Tick builds, so these values change
	/// only when those group names are processed explicitly.
	/// </summary>
	public static Offset<short> aiTrafficAir = new Offset<short>("TFC", 0x2A4);

	//ILS Methods
	public static Offset<ushort> nav1StbyFreq = new Offset<ushort>("G_ILS", 0x311E);
	public static Offset<ushort> nav2StbyFreq = new Offset<ushort>("G_ILS", 0x3120);

	#endregion

	/// <summary>
	/// Each tick shows "Connecting..." and tries to open the link. While the simulator is not
	/// running, Open throws and the error is ignored, so the next tick retries. On success this
	/// timer stops itself and the same start sequence as a manual connect runs: sim timer, variable
	/// services, FSUIPC strings, connected UI.
	/// </summary>
	private void HelperTimer_Tick(object? sender, EventArgs e)
	{
		try
		{
			// try to open; failures are expected until the sim is running
			try
			{
				txtFlightPhase.Text = "Connecting...";
				txtFlightPhase.Foreground = System.Windows.Media.Brushes.Orange;
				FSUIPCConnection.Open();
			}
			catch { }

			//Start connection if sim has been launched
			if (FSUIPCConnection.IsOpen)
			{
				StopHelperTimer();
				StartFsfoTimer();

				// MSFS: START SERVICE THREAD AFTER THE CONNECTION IS OPEN
				MSFSVariableServices.Start();
				FsuipcMgt.ProcessFsuipcStrings();
				SetConnectionOn();
			}
		}
		catch { }
	}

	#region Fsuipc Timer Events

	/// <summary>
	/// Main 100 ms loop. It refreshes offsets, derives data, polls controllers, updates the UI,
	/// records pause/slew use, times out the intercom and advances the flight phase. Any exception
	/// is logged once per distinct message and the loop continues on the next tick.
	/// </summary>
	private void SimTimer_Tick(object? sender, EventArgs e)
	{
		if (Interlocked.Exchange(ref _tickBusy, 1) == 1) return;

		try
		{
			// cadence counter
			_tick++;
			// Wrapping before the maximum keeps the counter from overflowing into negative values,
			// which would break the modulo checks.
			if (_tick == int.MaxValue) _tick = 0;

			// At 100 ms per tick: tick 3 reads FAST only, tick 5 reads FAST and SLOW, tick 10
			// reads all three. So SLOW refreshes every 500 ms and RARE every second.
			var areas = new List<string>(3) { G_FAST };
			if (_tick % 5 == 0) areas.Add(G_SLOW);
			if (_tick % 10 == 0) areas.Add(G_RARE);

			// Has to come before ProcessFsuipcData so the derived values use this tick's reads.
			FSUIPCConnection.Process(areas);

			FsuipcMgt.ProcessFsuipcData();

			// Controllers
			SafePollControllers();

			// UI
			SetTopRowImages();
			// Runs before SetBottomTextBoxes, which reads isSayIntentionActive for the "AI ACTIVE"
			// state.
			CrewActions.CheckForSayIntentions();
			SetBottomTextBoxes();

			// hotkeys
			CheckForBypassKey();


			// pilot detections
			if (pauseRead.Value > 0 && PilotScore.Criteria.isPausedUsed == 0)
				PilotScore.Criteria.isPausedUsed = 1;

			// Pause and slew use are set to 1 the first time they are seen and never cleared here,
			// so one use marks the whole flight.
			if (slewMode.Value > 0 && PilotScore.Criteria.isSlewUsed == 0)
				PilotScore.Criteria.isSlewUsed = 1;

			//if the intercom is called timeout after however long
			if (Intercom.isWaitingForAnswer == true)
			{
				// Counts ticks while an intercom call waits; over 150 ticks, about 15 seconds, the
				// call is reset.
				Intercom.timeWaitingForAnswer++;

				if(Intercom.timeWaitingForAnswer > 150)
				{
					Intercom.General.ResetCall();
				}
			}

			// one-time setup
			if (!FlightData.Flags.isInitialSysSet)
			{
				// Runs on the first tick after connecting; the flag keeps it from repeating.
				AcftSystemStatus.ConfigChanges.SetSystemsForMonitor();
				FlightData.Flags.isInitialSysSet = true;
			}

			// active ops
			if (!FlightData.Flags.isFsfoPaused && FlightData.Flags.isFlightStarted && pauseRead.Value == 0 && slewMode.Value == 0)
			{
				// Active operations run only when the app is not paused, a flight has started, and
				// the simulator is neither paused nor slewing.
				PilotScore.ActiveMontior();
				AcftSystemStatus.ConfigChanges.Monitor();

				// Touchdown is detected as being on the ground while in CLIMB, AIRBORNE or FINAL.
				// The segment moves to ROLLOUT at once, so landing values are recorded and scored
				// only once per landing. Absolute values are stored, so a −180 fpm descent logs as
				// 180.
				if (ground1_or_Air0.Value == 1)
				{
					// LANDED
					if (FlightData.CurrentInfo.flightSegment is "CLIMB" or "AIRBORNE" or "FINAL")
					{
						FlightData.CurrentInfo.flightSegment = "ROLLOUT";
						LogBook.Data.landingVspd = Math.Abs(FsuipcMgt.CalculatedData.acftVerticalSpd);
						LogBook.Data.landingGforce = Math.Abs(FsuipcMgt.CalculatedData.acftGForce);
						LogBook.Data.landingSpeed = Math.Abs(FsuipcMgt.CalculatedData.acftIndicatedAirSpd);
						PilotScore.Landing.ScoreLanding();
						PilotScore.Landing.ScoreFuelMgt();
					}

					Ground_Actions.Actions();

					// The post-flight report opens once, after SHUTDOWN with phase 12 completed;
					// isPostFltRptOpened keeps it from reopening on later ticks.
					if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_AutoOpenPostFlt) &&
						FlightData.CurrentInfo.flightSegment == "SHUTDOWN" &&
						FlightData.Flags.isPhaseCompleted12 &&
						!FlightData.Flags.isPostFltRptOpened)
					{
						FlightData.Flags.isPostFltRptOpened = true;
						LoadPage(new Page_PostFltRpt());
					}
				}
				else if (ground1_or_Air0.Value == 0)
				{
					// AIRBORNE
					if (FlightData.CurrentInfo.flightSegment == "TO ROLL")
						FlightData.CurrentInfo.flightSegment = "CLIMB";
					else if (FlightData.CurrentInfo.flightSegment == "PREFLIGHT" || FlightData.CurrentInfo.flightSegment == "TAXI-OUT")
						FlightData.CurrentInfo.flightSegment = "AIRBORNE";

					// In the air, TO ROLL becomes CLIMB, and PREFLIGHT or TAXI-OUT becomes
					// AIRBORNE; other segments stay as they are here.
					Air_Actions.Actions();
				}
			}
		}
		catch (Exception fsu_ex)
		{
			// Comparing the full text means a repeating error writes to the log once, not ten
			// times a second.
			if (fsu_ex.ToString() != fsuipcError)
			{
				Logs.CurrentFsfoLog.FSUIPC += fsu_ex + Environment.NewLine;
				fsuipcError = fsu_ex.ToString();
			}
		}
		finally
		{
			// Released in finally so an exception cannot leave the guard set and block every later
			// tick.
			Interlocked.Exchange(ref _tickBusy, 0);
		}
	}
	#endregion
	#endregion

	#region UI & Bottom Row (set bottom textboxes) & Top Row (set top row images) Methods

	/// <summary>
	/// Reads the setting on every call, so a changed Interface_AppOnTop takes effect at the next
	/// render, activation or restore.
	/// </summary>
	private void ReapplyTopMost()
	{
		ZOrder.ApplyTopMost(
			this,
			Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_AppOnTop)
		);
	}

	/// <summary>
	/// Icons loaded once so the pause icon can be compared and assigned by reference on every tick.
	/// </summary>
	private readonly BitmapImage _pausePlayImage = new BitmapImage(new Uri("Pictures/btn_Play.png", UriKind.Relative));
	private readonly BitmapImage _pauseImage = new BitmapImage(new Uri("Pictures/btn_Pause.png", UriKind.Relative));
	private readonly BitmapImage _micPauseImage = new BitmapImage(new Uri("Pictures/btn_MicPause.png", UriKind.Relative));
	private readonly BitmapImage _micOnImage = new BitmapImage(new Uri("Pictures/btn_MicOn.png", UriKind.Relative));
	private readonly BitmapImage _isConnectedImage = new BitmapImage(new Uri("Pictures/btn_Connected.png", UriKind.Relative));
	private readonly BitmapImage _isNotConnectedImage = new BitmapImage(new Uri("Pictures/btn_Disconnected.png", UriKind.Relative));
	/// <summary>
	/// Refreshes the three status icons on each tick. The voice icon changes only while voice is
	/// active. Muted shows the pause icon. In open-mic mode, holding the push-to-talk button shows
	/// pause and releasing it shows on. In push-to-talk mode it is the reverse: held shows on,
	/// released shows pause.
	/// </summary>
	private void SetTopRowImages()
	{
		if (FSUIPCConnection.IsOpen)
		{
			if (imgConnection.Source != _isConnectedImage)
				imgConnection.Source = new BitmapImage(new Uri("Pictures/btn_Connected.png", UriKind.Relative));
		}
		else
		{
			if (imgConnection.Source != _isNotConnectedImage)
				imgConnection.Source = new BitmapImage(new Uri("Pictures/btn_Disconnected.png", UriKind.Relative));
		}

		if (FlightData.Flags.isFsfoPaused)
		{
			if (imgPause.Source != _pausePlayImage)
				imgPause.Source = _pausePlayImage;
		}
		else
		{
			if (imgPause.Source != _pauseImage)
				imgPause.Source = _pauseImage;
		}

		if (FlightData.Flags.isVoiceActive)
		{
			if (FlightData.Flags.isMuted)
			{
				if (imgVoice.Source != _micPauseImage)
					imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicPause.png", UriKind.Relative));
			}
			else
			{
				if (Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Input_OpenMic))
				{
					if (FlightData.Flags.isPttBtnPressed)
					{
						if (imgVoice.Source != _micPauseImage)
							imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicPause.png", UriKind.Relative));
					}
					else
					{
						if (imgVoice.Source != _micOnImage)
							imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicOn.png", UriKind.Relative));
					}
				}
				else
				{
					if (FlightData.Flags.isPttBtnPressed)
					{
						if (imgVoice.Source != _micOnImage)
							imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicOn.png", UriKind.Relative));
					}
					else
					{
						if (imgVoice.Source != _micPauseImage)
							imgVoice.Source = new BitmapImage(new Uri("Pictures/btn_MicPause.png", UriKind.Relative));
					}
				}
			}
		}
	}
	/// <summary>
	/// Polls all joysticks and keyboards against the button mappings. Two specific DirectX result
	/// codes trigger an unacquire and reacquire of every device, each in its own try so one failing
	/// device does not block the rest. ToArray iterates over a snapshot. Other errors are logged,
	/// and nothing propagates, so the sim tick goes on.
	/// </summary>
	private void SafePollControllers()
	{
		try
		{
			Controllers.ControllerInputListener.PollInputs(
				Controllers.activeJoysticks,
				Controllers.activeKeyboards,
				Controllers.joystickMappings,
				Controllers.PttBtn, Controllers.MuteBtn, Controllers.BypassBtn,
				Controllers.PauseBtn, Controllers.MinBtn, Controllers.ActionBtn
			);
		}
		catch (SharpDX.SharpDXException dx)
		{
			if (dx.HResult == unchecked((int)0x88780096) ||
				dx.HResult == unchecked((int)0x8878000C))
			{
				// reacquire on next tick
				foreach (var j in Controllers.activeJoysticks.ToArray())
				{
					try { j.Unacquire(); j.Acquire(); } catch { }
				}
				foreach (var k in Controllers.activeKeyboards.ToArray())
				{
					try { k.Unacquire(); k.Acquire(); } catch { }
				}
			}
			else
			{
				// other DirectX errors are logged
				Logs.CurrentFsfoLog.CONTROLLERS += $"PollInputs EX: {dx}" + Environment.NewLine;
			}
		}
		catch (Exception ex)
		{
			Logs.CurrentFsfoLog.CONTROLLERS += $"PollInputs EX: {ex}" + Environment.NewLine;
		}
	}

	/// <summary>
	/// Does nothing until a flight has started. txtAcftModel shows the loaded profile, orange when
	/// it is "DEFAULT" and green otherwise. txtFlightPhase shows the segment: magenta for TO ROLL
	/// and ROLLOUT, orange for CLIMB and FINAL, green otherwise. txtInfo follows a priority order:
	/// pushback, AI active, ground state by segment, cabin service in the air, then the sim clock
	/// in the air.
	/// </summary>
	private void SetBottomTextBoxes()
	{
		if (!FlightData.Flags.isFlightStarted)
			return;

		// show the loaded aircraft profile
		if (txtAcftModel.Text != FlightData.CurrentInfo.acftProfileLoaded)
		{
			txtAcftModel.Text = FlightData.CurrentInfo.acftProfileLoaded;

			if (FlightData.CurrentInfo.acftProfileLoaded == "DEFAULT")
				txtAcftModel.Foreground = System.Windows.Media.Brushes.Orange;
			else
				txtAcftModel.Foreground = System.Windows.Media.Brushes.PaleGreen;
		}
		if (txtFlightPhase.Text != FlightData.CurrentInfo.flightSegment)
		{
			txtFlightPhase.Text = FlightData.CurrentInfo.flightSegment;
			txtFlightPhase.Foreground = System.Windows.Media.Brushes.PaleGreen;

			if (FlightData.CurrentInfo.flightSegment == "TO ROLL" || FlightData.CurrentInfo.flightSegment == "ROLLOUT")
			{
				txtFlightPhase.Foreground = System.Windows.Media.Brushes.Magenta;
				txtInfo.Foreground = System.Windows.Media.Brushes.Magenta;
			}
			else if (FlightData.CurrentInfo.flightSegment == "CLIMB" || FlightData.CurrentInfo.flightSegment == "FINAL")
			{
				txtFlightPhase.Foreground = System.Windows.Media.Brushes.Orange;
				txtInfo.Foreground = System.Windows.Media.Brushes.Orange;
			}
		}
		// Pushback and AI activity take over txtInfo and blink, whatever the segment or ground
		// state.
		if (Pushback.PushBack_Services.IsRunning)
		{
			txtInfo.Text = "PUSHBACK";
			txtInfo.Foreground = (flash++ / 10 % 2 == 0) ? System.Windows.Media.Brushes.Magenta : System.Windows.Media.Brushes.White;
		}
		else if (FlightData.CurrentInfo.isSayIntentionActive)
		{
			txtInfo.Text = "AI ACTIVE";
			txtInfo.Foreground = (flash++ / 10 % 2 == 0) ? System.Windows.Media.Brushes.Magenta : System.Windows.Media.Brushes.White;
		}
		else if (ground1_or_Air0.Value == 1)
		{
			switch (FlightData.CurrentInfo.flightSegment)
			{
				case "PREFLIGHT":

					// flight not started yet
					if (!FlightData.Flags.isFlightStarted)
					{
						txtInfo.Text = "START FLIGHT";
						txtInfo.Foreground = System.Windows.Media.Brushes.Magenta;
						break;
					}

					// Before engines running: show Cargo/PAX boarding states
					if (eng1CombustionFlag.Value == 0 &&
						eng2CombustionFlag.Value == 0 &&
						eng3CombustionFlag.Value == 0 &&
						eng4CombustionFlag.Value == 0)
					{
						// cargo path
						if (FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase))
						{
							// A flight counts as cargo when FltPln_Cargo starts with "Y" in any
							// case; otherwise passenger states are shown. Both only apply while
							// all four combustion flags are zero.
							switch (FlightData.CurrentInfo.fsfoCargoState)
							{
								case BoardingState.Complete:
									if (txtInfo.Text != $"CARGO FLIGHT") { txtInfo.Text = $"CARGO FLIGHT"; txtInfo.Foreground = System.Windows.Media.Brushes.SkyBlue; }
									break;
								case BoardingState.Boarding:
								case BoardingState.GsxBoarding:
									SetBoardingInfoBrush(System.Windows.Media.Brushes.Orange);
									// Updated on every tick during boarding, so the percentage
									// follows payloadLoaded live.
									txtInfo.Text = $"{FlightData.CurrentInfo.payloadLoaded}% Loaded";
									break;
								case BoardingState.Loaded:
									if (txtInfo.Text != $"CARGO LOADED") { txtInfo.Text = $"CARGO LOADED"; txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen; }
									break;
							}
						}
						else
						{
							// pax path
							switch (FlightData.CurrentInfo.fsfoBoardingState)
							{
								case BoardingState.Complete:
									if (txtInfo.Text != $"RDY FOR BOARDING") { txtInfo.Text = $"RDY FOR BOARDING"; txtInfo.Foreground = System.Windows.Media.Brushes.SkyBlue; }
									break;
								case BoardingState.Boarding:
								case BoardingState.GsxBoarding:
									SetBoardingInfoBrush(System.Windows.Media.Brushes.Orange);
									txtInfo.Text = $"{FlightData.CurrentInfo.paxBoarded}/{FlightPlan.Data.FltPln_Pax} PAXS";
									break;
								case BoardingState.Loaded:
									if (txtInfo.Text != "ACFT LOADED") { txtInfo.Text = $"ACFT LOADED"; txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen; }
									break;
							}
						}
					}
					else
					{
						// engines running / post-engine ground (still preflight segment)
						if (!Ground_Actions.isEngStarted &&
							txtInfo.Text != "STARTING ENGS")
						{
							// Once any engine shows combustion, the text switches to "STARTING
							// ENGS" until Ground_Actions reports the engines started, then
							// "ENGINES STABLE".
							txtInfo.Text = "STARTING ENGS";
							txtInfo.Foreground = System.Windows.Media.Brushes.Orange;
						}
						else if (Ground_Actions.isEngStarted &&
								 txtInfo.Text != "ENGINES STABLE")
						{
							txtInfo.Text = "ENGINES STABLE";
							txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen;
						}
					}
					break;


				case "TO ROLL":
				case "ROLLOUT":
				case "TAXI-IN":
				case "TAXI-OUT":
					// Colour follows ground speed against Sops_GrndSpdWarnMph. With a limit of 30:
					// 24 is green; 27 is first set green, then orange because it is at least 25;
					// 30 or more is magenta. The later checks override the earlier ones.
					txtInfo.Text = $"{FsuipcMgt.CalculatedData.acftGrndSpd:F0} MPH";
					if (FsuipcMgt.CalculatedData.acftGrndSpd < Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_GrndSpdWarnMph))
						txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen;
					if (FsuipcMgt.CalculatedData.acftGrndSpd >= Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_GrndSpdWarnMph) - 5)
						txtInfo.Foreground = System.Windows.Media.Brushes.Orange;
					if (FsuipcMgt.CalculatedData.acftGrndSpd >= Utility.CheckStringForInt(UsersConfigs.CurrentUserSettings.Sops_GrndSpdWarnMph))
						txtInfo.Foreground = System.Windows.Media.Brushes.Magenta;
					break;

				case "SHUTDOWN":
					// Unloading progress is shown only for the flow that matches the flight type,
					// so a cargo flight ignores passenger deboarding states and the reverse.
					bool isCargoFlt = FlightPlan.Data.FltPln_Cargo.StartsWith("Y", StringComparison.OrdinalIgnoreCase);
					bool isCargoUnload = isCargoFlt && (FlightData.CurrentInfo.fsfoCargoState == BoardingState.Deboarding ||
														FlightData.CurrentInfo.fsfoCargoState == BoardingState.GsxDeboarding);
					bool isPaxDeBoarding = !isCargoFlt && (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Deboarding ||
														   FlightData.CurrentInfo.fsfoBoardingState == BoardingState.GsxDeboarding);

					if (isCargoUnload)
					{
						SetDeboardingInfoBrush(System.Windows.Media.Brushes.Orange);
						txtInfo.Text = $"{FlightData.CurrentInfo.payloadUnLoaded}% UNLOADED";
					}
					else if (isPaxDeBoarding)
					{
						SetDeboardingInfoBrush(System.Windows.Media.Brushes.Orange);
						txtInfo.Text = $"{FlightData.CurrentInfo.paxDeBoarded}/{FlightData.CurrentInfo.paxBoarded} PAXS";
					}

					// completion is independent of cargo vs. pax flow
					if (FlightData.CurrentInfo.fsfoBoardingState == BoardingState.Complete &&
						FlightData.CurrentInfo.fsfoCargoState == BoardingState.Complete &&
						txtInfo.Text != "FLT COMPLETED")
					{
						// Checked after the progress texts, so it replaces them once both states
						// are Complete.
						txtInfo.Text = "FLT COMPLETED";
						txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen;
					}
					break;

			}
		}
		else if (ground1_or_Air0.Value == 0 && CabinServiceManager.ServiceInProgress)
		{
			// While cabin service runs in the air, its percentage replaces the clock.
			txtInfo.Text = $"{CabinServiceManager.pctSvcCompleted:F0}% SERVED";
			if (txtInfo.Foreground != System.Windows.Media.Brushes.Orange)
				txtInfo.Foreground = System.Windows.Media.Brushes.Orange;
		}
		else if (ground1_or_Air0.Value == 0)
		{
			// In the air with no service running, txtInfo shows the simulator's local time.
			txtInfo.Text = FSUIPCConnection.LocalDateTime.ToShortTimeString();

			if (txtInfo.Foreground != System.Windows.Media.Brushes.PaleGreen)
				txtInfo.Foreground = System.Windows.Media.Brushes.PaleGreen;
		}
	}

	#endregion

	#region Main Nav Bar Control Events
	private void Home_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// Returns to the home view; any exception is ignored.
			MainFrame.Content = null;
			NavBar.Visibility = System.Windows.Visibility.Visible;
			BackgroundImage.Visibility = System.Windows.Visibility.Visible;
		}
		catch (Exception)
		{
		}
	}

	private void Voice_Click(object sender, RoutedEventArgs e)
	{
		SetVoice();
	}

	private void Connect_Click(object sender, RoutedEventArgs e)
	{
		OpenFsuipConnection();
	}

	private void Pause_Click(object sender, RoutedEventArgs e)
	{
		// Pauses only this app's active monitoring, not the simulator. While isFsfoPaused is set,
		// SimTimer_Tick skips scoring, monitoring and phase changes but still refreshes data and
		// the UI.
		if (FlightData.Flags.isFsfoPaused == false)
		{
			FlightData.Flags.isFsfoPaused = true;
			imgPause.Source = new BitmapImage(new Uri("Pictures/btn_Play.png", UriKind.Relative));
		}
		else
		{
			FlightData.Flags.isFsfoPaused = false;
			imgPause.Source = new BitmapImage(new Uri("Pictures/btn_Pause.png", UriKind.Relative));
		}
	}

	private void MinimizeButton_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			WindowState = WindowState.Minimized;
		}
		catch (Exception ex)
		{
			System.Windows.MessageBox.Show(ex.ToString());
		}
	}

	private void MaximizeButton_Click(object sender, RoutedEventArgs e)
	{
		// Toggles between maximized and normal; a minimized window becomes maximized.
		WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
	}
	private void CloseButton_Click(object sender, RoutedEventArgs e)
	{
		// With Interface_VerifyExit on, closing needs a Yes; either way Close leads to
		// MainWindow_Closed, which saves settings and stops the timers.
		var verifyClose = Utility.CheckStringForBool(UsersConfigs.CurrentUserSettings.Interface_VerifyExit);

		if (verifyClose)
		{
			if (System.Windows.MessageBox.Show("Are you sure you want to exit?", "FSFO", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				Close();
			}
		}
		else
		{
			Close();
		}
	}

	/// <summary>
	/// Does nothing if a sim timer already exists. Background priority lets input and rendering run
	/// before each tick. Called on the UI thread, so CurrentDispatcher is the window's dispatcher.
	/// </summary>
	private void StartFsfoTimer()
	{
		if (_timer != null)
		{
			return;
		}

		_timer = new DispatcherTimer(
			DispatcherPriority.Background,
			Dispatcher.CurrentDispatcher
		)
		{
			Interval = TimeSpan.FromMilliseconds(100)
		};

		_timer.Tick += SimTimer_Tick;
		_timer.Start();
	}
	/// <summary>
	/// Creates a new timer only when none exists or the current one is stopped, so repeated calls
	/// never run two helper loops at once.
	/// </summary>
	private void StartHelperTimer()
	{
		if (_HelperTimer == null || !_HelperTimer.IsEnabled)
		{
			_HelperTimer = new DispatcherTimer();
			_HelperTimer.Interval = TimeSpan.FromMilliseconds(500);
			_HelperTimer.Tick += HelperTimer_Tick;
			_HelperTimer.Start();
		}
	}
	/// <summary>
	/// Unhooks and nulls the timer so a later StartFsfoTimer creates a fresh one.
	/// </summary>
	private void StopTimer()
	{
		if (_timer == null)
			return;

		_timer.Stop();
		_timer.Tick -= SimTimer_Tick;
		_timer = null;
	}
	private void StopHelperTimer()
	{
		// Only stops the timer; StartHelperTimer replaces a stopped instance the next time it
		// runs.
		if (_HelperTimer != null && _HelperTimer.IsEnabled)
		{
			_HelperTimer.Stop();
		}
	}

	private void FlowChecklist_Click(object sender, RoutedEventArgs e)
	{
		// Each nav button creates a new page instance, so a page does not keep its state between
		// visits.
		LoadPage(new Page_CheckLstFlows());
	}
	private void FlightPlan_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_FlightPlan());
	}
	private void PerformanceData_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_Performance_Departure());
	}
	private void btnOperations_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_Operations());
	}
	private void Weather_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_Weather());
	}
	private void PostFlightRpt_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_PostFltRpt());
	}
	private void Recorder_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_SoundRecorder());
	}
	private void AirportInfo_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_AirportInfo());
	}
	private void btnWeb_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_WebBrowser());
	}
	private void Edit_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_Editor());
	}
	private void LogBook_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_LogBook());
	}
	private void Settings_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_UserSettings());
	}
	#endregion

	#region Main Btn Nav event
	private void Help_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// UseShellExecute hands the address to Windows, which opens it in the default browser.
			var psi = new ProcessStartInfo("https://app-site.example/wiki/index.php/Main_Page")
			{
				UseShellExecute = true  // let Windows launch the browser
			};

			Process.Start(psi);
		}
		catch (Exception ex)
		{
			System.Windows.MessageBox.Show(
				"Failed to open the user guide website:\n" + ex.Message,
				"Error",
				MessageBoxButton.OK,
				MessageBoxImage.Error
			);
		}
	}

	private void StartChecklist_Click(object sender, RoutedEventArgs e)
	{
		// Opens the same first-run setup window that MainWindow_Loaded shows when no SimBrief ID
		// is stored.
		var myWindow = new NewUser
		{
			Owner = this,
			WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
			ShowInTaskbar = false
		};

		myWindow.Show();
	}
	private void TroubleTicket_Click(object sender, RoutedEventArgs e)
	{
		LoadPage(new Page_TroubleTicket());
	}

	private void OpenUserFolder_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// Opening a folder path through the shell shows it in Explorer; a failure shows a
			// message box.
			Process.Start(new ProcessStartInfo
			{
				FileName = Utility.userBaseDir,
				UseShellExecute = true
			});
		}
		catch (Exception ex)
		{
			System.Windows.MessageBox.Show("Could not open data folder.\n" + ex.Message,
							 "Error",
							 MessageBoxButton.OK,
							 MessageBoxImage.Error);
		}
	}
	#endregion

	#region --- Utility helpers ---
	/// <summary>
	/// Assigns the brush only when it differs, so per-tick updates do not set Foreground again to
	/// the same brush.
	/// </summary>
	private void SetBoardingInfoBrush(System.Windows.Media.Brush brush) { if (txtInfo.Foreground != brush) txtInfo.Foreground = brush; }
	private void SetDeboardingInfoBrush(System.Windows.Media.Brush brush) { if (txtInfo.Foreground != brush) txtInfo.Foreground = brush; }
	#endregion

}
