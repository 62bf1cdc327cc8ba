/*
 * Stores the push-to-talk, mute, bypass, pause, minimize and action bindings in controllers.dat,
 * one semicolon-separated line per device GUID, and turns live joystick and keyboard input into
 * flags on FlightData. On the setup screen, ListenForKeyboardPress or
 * ListenForControllerButtonPress captures an input, stores it in the static button fields and
 * rewrites the file through WriteControllerData. At run time, LoadJoystickMappings and
 * InstantiateInputDevices read the same file into joystickMappings, the button fields,
 * activeJoysticks and activeKeyboards. Those must be filled before they are handed to
 * ControllerInputListener.PollInputs. PollInputs compares each reading with the state kept from
 * its previous call, so it acts only on press and release edges. The action binding can start a
 * checklist flow through StartAction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using static FSFO_V6.Classes.CheckListAndFlows;
using SharpDX.DirectInput;
using Key = SharpDX.DirectInput.Key;
using Keyboard = SharpDX.DirectInput.Keyboard;
namespace FSFO_V6.Classes
{
    /// <summary>
    /// Provides helper methods and data structures to manage joystick, gamepad, keyboard, and yoke inputs.
    /// Includes device initialization, mapping loading/saving, polling functions, and response to input events.
    /// </summary>
    internal class Controllers
    {
        #region ***VARIABLES***
        /// <summary>
        /// user32's virtual-key to scan-code map. Type 4 keeps the 0xE0 prefix of an extended key
        /// in the high byte.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// The active joystick device detected on initialization.
        /// </summary>
        public static Joystick joystick;

        /// <summary>
        /// Primary DirectInput object for enumerating and acquiring input devices.
        /// </summary>
        private static DirectInput directInput = new DirectInput();

        /// <summary>
        /// List of joystick button mappings loaded from controllers.dat.
        /// Each tuple contains (Guid, PTT key, MUTE key, BYPASS key, PAUSE key, MIN key, ACTION key).
        /// </summary>
        public static List<(Guid ControllerGuid, string PttBtn, string MuteBtn, string BypassBtn, string PauseBtn, string MinBtn, string ActionBtn)> joystickMappings;

        /// <summary>
        /// Indicates if keyboard input is in use rather than a DirectInput device.
        /// </summary>
        public static bool useKeyboard = false;

        // Key assignments for keyboard fallback control
        public static string PttBtn = "";
        /// <summary>
        /// These six fields are shared by several methods. The capture and clear methods overwrite
        /// one of them. LoadJoystickMappings fills all six from the last file line whose eighth
        /// field starts with Key. They are later passed to PollInputs as the keyboard bindings.
        /// </summary>
        public static string MuteBtn = "";
        public static string BypassBtn = "";
        public static string PauseBtn = "";
        public static string MinBtn = "";
        public static string ActionBtn = "";

        /// <summary>
        /// List of all active keyboard devices instantiated.
        /// </summary>
        public static List<Keyboard> activeKeyboards = new();

        /// <summary>
        /// List of all active joystick/gamepad/yoke/wheel devices instantiated.
        /// </summary>
        public static List<Joystick> activeJoysticks;

        /// <summary>
        /// Indicates if at least one valid controller or keyboard was found.
        /// </summary>
        public static bool _isControllerFound = false;
        #endregion

        #region ***CONTROLLER METHODS***

        /// <summary>
        /// Load joystick mappings from controllers.dat.
        /// Parses each line to retrieve Controller Guid & Input values, and logs result status.
        /// </summary>

        public static void LoadJoystickMappings()
        {
            // Any read or parse failure is appended to the controller log rather than thrown, so a
            // caller never sees an exception from this method.
            try
            {
                var controllerFilePath = Path.Combine(Utility.userDataFolder, "controllers.dat");
                // When the file is missing, the method returns before joystickMappings is
                // assigned, so the list keeps whatever it held before, which may be null.
                if (!File.Exists(controllerFilePath))
                {
                    Logs.CurrentFsfoLog.CONTROLLERS += "LOADJOYSTICKMAPPINGS - Configuration file not found.\n";
                    return;
                }

                // Read all lines and log the raw contents
                var lines = File.ReadAllLines(controllerFilePath);
                
                // The raw file text is logged before parsing, so the log shows exactly what was
                // read, including lines that are rejected below.
                Logs.CurrentFsfoLog.CONTROLLERS += string.Join(Environment.NewLine, lines) + Environment.NewLine;

                // Initialize the joystick mappings list
                joystickMappings = new List<(Guid, string, string, string, string, string, string)>();

                // Process each line for joystick mappings
                foreach (var line in lines)
                {
                    // Empty entries are kept, so an unbound action stays an empty string in its
                    // fixed position. For example, guid;Buttons3;;;;;;Joy yields eight parts, with
                    // PTT as Buttons3 and the other actions blank.
                    var parts = line.Split(';');

                    // Assign joystick mappings (GUIDs)
                    if (parts.Length >= 7 && Guid.TryParse(parts[0].Trim(), out var joystickGuid))
                    {
                        // Every line with a parsable GUID and at least seven fields becomes a
                        // mapping, keyboard lines included, because the input type in the eighth
                        // field is not checked here.
                        joystickMappings.Add((
                            joystickGuid,
                            parts[1].Trim(),
                            parts[2].Trim(),
                            parts[3].Trim(),
                            parts[4].Trim(),
                            parts[5].Trim(),
                            parts[6].Trim()));                
                    }
                     
                    // Assign keyboard mapping if a valid format is found.
                    if (parts.Length >= 8 && parts[7].StartsWith("Key"))
                    {
                        // A line whose type starts with Key also overwrites all six keyboard
                        // fields. When several such lines exist, the last one read wins.
                        Controllers.PttBtn = parts[1].Trim();
                        Controllers.MuteBtn = parts[2].Trim();
                        Controllers.BypassBtn = parts[3].Trim();
                        Controllers.PauseBtn = parts[4].Trim();
                        Controllers.MinBtn = parts[5].Trim();
                        Controllers.ActionBtn = parts[6].Trim();
                    }
                }

                // Log the validation results of mappings
                if (joystickMappings.Count == 0)
                {
                    // An empty list is still a usable state: PollInputs then skips every joystick
                    // because no mapping matches.
                    Logs.CurrentFsfoLog.CONTROLLERS += "LOADJOYSTICKMAPPINGS - No valid joystick mappings found in the configuration file.\n";
                    
                }
                else
                {
                    Logs.CurrentFsfoLog.CONTROLLERS += "LOADJOYSTICKMAPPINGS - Valid joystick mappings found in the configuration file.\n";
                   
                }


            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the stack trace in the log, unlike the shorter ex.Message
                // that the other methods record.
                Logs.CurrentFsfoLog.CONTROLLERS += "LOADJOYSTICKMAPPINGS - " + ex.ToString() + Environment.NewLine;
            }
        }

        /// <summary>
        /// Scan for  input devices (joysticks/gamepads/yokes/wheels and keyboards) and add them to activeJoysticks and activeKeyboards.
        /// </summary>
        public static void InstantiateInputDevices()
        {
            // Both lists and the found flag are rebuilt on every call, so after a rescan they
            // reflect only the devices opened by this scan.
            activeJoysticks = new List<Joystick>();
            activeKeyboards = new List<Keyboard>();
            _isControllerFound = false;
            try
            {
                // Enumerate all attached devices.
                var devices = directInput.GetDevices(DeviceClass.All, DeviceEnumerationFlags.AttachedOnly);
                // AttachedOnly limits the scan to devices that are plugged in now, so a saved GUID
                // for an unplugged device finds no match below.
                Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Found {devices.Count} devices.\n";

                // Load the GUIDs from controllers.dat
                var savedGuids = new List<Guid>();
                // The GUIDs are read again here instead of being taken from joystickMappings, so a
                // line with fewer than seven fields still selects a device. If the file is missing
                // or unreadable, the method logs the error and returns with both lists empty.
                try
                {
                    var lines = File.ReadAllLines(Path.Combine(Utility.userDataFolder, "controllers.dat"));
                    foreach (var line in lines)
                    {
                        // Only the first field of each line matters here; the bindings themselves
                        // are ignored by this method.
                        var parts = line.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length > 0 && Guid.TryParse(parts[0], out var savedGuid))
                        {
                            savedGuids.Add(savedGuid);
                        }
                    }

                    Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Loaded {savedGuids.Count} GUIDs from controllers.dat.\n";
                }
                catch (Exception ex)
                {
                    Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Error reading controllers.dat: {ex.Message}\n";
                    return;
                }

                // Loop over the GUIDs from controllers.dat and find the matching devices
                foreach (var savedGuid in savedGuids)
                {
                    // Each GUID gets its own try block, so one device that fails to open does not
                    // stop the remaining ones from being acquired.
                    try
                    {
                        // Find the device with the matching GUID
                        var matchingDevice = devices.FirstOrDefault(d =>
                        {
                            // The predicate logs every device it inspects. The log therefore lists
                            // the enumerated devices once per saved GUID, up to the first match.
                            Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Checking device: {d.InstanceName}, GUID: {d.InstanceGuid}, Type: {d.Type}\n";
                            return d.InstanceGuid == savedGuid;
                        });

                        // A saved GUID without a matching attached device is skipped, and the
                        // other devices are still processed.
                        if (matchingDevice == null)
                        {
                            Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - No matching device found for GUID: {savedGuid}\n";
                            continue;
                        }

                        // Initialize Joystick or Gamepad
                        if (matchingDevice.Type == DeviceType.Joystick ||
                             matchingDevice.Type == DeviceType.Gamepad ||
                             matchingDevice.Type == DeviceType.FirstPerson ||
                             matchingDevice.Type == DeviceType.ControlDevice ||
                           matchingDevice.Type == DeviceType.Driving ||
                             matchingDevice.Type == DeviceType.Supplemental ||
                             matchingDevice.Type == DeviceType.Device ||
                           matchingDevice.Type == DeviceType.Flight)
                        {
                            // Every game-style device type, including the generic Device and
                            // Supplemental types, is opened as a Joystick, and the shared joystick
                            // field ends up pointing to the last one opened. The 128-entry buffer
                            // is set before Acquire, as DirectInput requires. It holds the events
                            // that PollInputs later drains with GetBufferedData.
                            joystick = new Joystick(directInput, savedGuid);
                            joystick.Properties.BufferSize = 128;
                            joystick.Acquire();
                            activeJoysticks.Add(joystick);
                            // Only joystick-type devices set this flag, so a setup with only a
                            // keyboard leaves it false.
                            _isControllerFound = true;
                            Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Joystick/Gamepad initialized: {savedGuid}\n";
                        }
                        // Initialize Keyboard
                        else if (matchingDevice.Type == DeviceType.Keyboard)
                        {
                            // This Keyboard constructor takes no GUID, so it opens the system
                            // keyboard whichever keyboard GUID matched.
                            var keyboard = new Keyboard(directInput);
                            keyboard.Properties.BufferSize = 128;
                            // Acquisition failure is caught here, so the loop simply moves on to
                            // the next saved GUID.
                            try
                            {
                                keyboard.Acquire();
                                activeKeyboards.Add(keyboard);
                                Logs.CurrentFsfoLog.CONTROLLERS += "INSTANTIATEINPUTDEVICES - Keyboard acquired successfully.\n";
                            }
                            catch (Exception ex)
                            {
                                Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Error acquiring keyboard: {ex.Message}\n";
                            }
               
                        }
                        else
                        {
                            // Devices of other types, such as a mouse, are only logged and are not
                            // added to either list.
                            Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Unsupported device type for GUID: {savedGuid}, Type: {matchingDevice.Type}\n";
                        }
                    }
                    catch (Exception ex)
                    {
                        // A Joystick constructor or Acquire failure, for example when another
                        // program holds the device exclusively, lands here and affects only this
                        // GUID.
                        Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Failed to initialize device {savedGuid}: {ex.Message}\n";
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers enumeration failures, in which case both lists stay
                // empty.
                Logs.CurrentFsfoLog.CONTROLLERS += $"INSTANTIATEINPUTDEVICES - Error initializing devices: {ex.Message}\n";
            }
        }

        /// <summary>
        /// Retrieve all connected game controller device names and fill the combo box with them.
        /// </summary>
        /// <param name="cb">ComboBox receiving the device names.</param>
        /// <param name="token">CancellationToken for the enumeration.</param>
        public static async Task GetControllerNames(ComboBox cb, CancellationToken token)
        {

            // Errors are reported through GlobalResponse and the log rather than rethrown. This
            // includes the cancellation raised when the token is already canceled before the work
            // starts.
            try
            {



                // Enumeration runs on the thread pool, so the UI stays responsive while
                // DirectInput scans devices. The token only prevents the work from starting; once
                // GetDevices is running it is not checked.
                var names = await Task.Run(() =>
                {
                    // A separate DirectInput instance, disposed when the lambda ends, is used so
                    // that the shared directInput field is not touched from a pool thread.
                    using var directInput = new DirectInput();

                    // AllDevices also lists game controllers that are installed but not attached,
                    // unlike the AttachedOnly scan in InstantiateInputDevices.
                    var devices = directInput.GetDevices(DeviceClass.GameControl, DeviceEnumerationFlags.AllDevices);
                    // Blank names are dropped and identical names collapse into one entry. For
                    // example, names A, A and B give the list A, B, so two devices of the same
                    // model appear once.
                    var found = devices
                                .Select(d => d.InstanceName)
                                .Where(s => !string.IsNullOrWhiteSpace(s))
                                .Distinct()
                              .ToList(); 


                    return found;
                }, token).ConfigureAwait(false);

                // After ConfigureAwait(false) the code may run off the UI thread, so the ComboBox
                // is updated through its own Dispatcher. The first item is selected only when
                // nothing was selected before.
                await cb.Dispatcher.InvokeAsync(() =>
                {
                    cb.ItemsSource = names;
                    if (cb.Items.Count > 0 && cb.SelectedIndex < 0)
                        cb.SelectedIndex = 0;
                }, DispatcherPriority.Background);

                // This line runs after the dispatcher call has finished, so the logged count
                // matches the list that was bound.
                Logs.CurrentFsfoLog.CONTROLLERS += $"GETCONTROLLERNAMES - Found {names.Count}  Controllers.\n";
            }
            catch (Exception ex)
            {
                await GlobalResponse.respond.ECHO(
                        $"GETCONTROLLERNAMES: Error, {ex.Message} {ex.StackTrace} ", null, true
                        );
                Logs.CurrentFsfoLog.CONTROLLERS += $"GETCONTROLLERNAMES - Error: {ex.Message} {ex.StackTrace}" + Environment.NewLine;
            }
        }


        /// <summary>
        /// Fills the combo box with the game controller names followed by Keyboard, for callers
        /// that run on a worker thread and wait for the result; see GetControllerNames. The page
        /// captures keys rather than buttons for an entry starting with "Key".
        /// </summary>
        public static void PopulateComboControllerNames(ComboBox cb)
        {
            GetControllerNames(cb, CancellationToken.None).GetAwaiter().GetResult();
            cb.Dispatcher.Invoke(() => cb.ItemsSource = cb.Items.Cast<string>().Append("Keyboard").ToList());
        }

        /// <summary>
        /// Puts the instance GUID of the game controller named controllerName into the text box,
        /// or clears it when no controller has that name. The scan matches GetControllerNames, so
        /// every name offered in the combo box can be found here. For Keyboard it is the GUID of
        /// the attached keyboard, the device type InstantiateInputDevices opens as a keyboard.
        /// </summary>
        public static void GetDeviceGuid(string controllerName, TextBox txtControllerGuid)
        {
            try
            {
                using var directInput = new DirectInput();
                var device = controllerName == "Keyboard"
                    ? directInput.GetDevices(DeviceClass.All, DeviceEnumerationFlags.AttachedOnly).FirstOrDefault(d => d.Type == DeviceType.Keyboard)
                    : directInput.GetDevices(DeviceClass.GameControl, DeviceEnumerationFlags.AllDevices)
                                        .FirstOrDefault(d => d.InstanceName == controllerName);
                txtControllerGuid.Text = device != null ? device.InstanceGuid.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                Logs.CurrentFsfoLog.CONTROLLERS += $"GETDEVICEGUID - Error: {ex.Message}" + Environment.NewLine;
            }
        }

        /// <summary>
        /// Verify if the controller name is present in the connected devices.
        /// </summary>
        /// <param name="controllerName">The device name to verify.</param>
        /// <returns>True if the controller is detected; false otherwise.</returns>
        public static async Task<bool> IsControllerConnectedAsync(string controllerName)
        {
            // A new DirectInput is created per call and disposed when the method returns. Only
            // GetDevices runs on the pool.
            using var directInput = new DirectInput();
            var devices = await Task.Run(() => directInput.GetDevices(DeviceClass.GameControl, DeviceEnumerationFlags.AllDevices));
            // The name comparison is exact and case-sensitive. It also counts installed devices
            // that are not attached, because the enumeration uses AllDevices.
            var found = devices.Any(device => device.InstanceName == controllerName);
           
            return found;
        }

        /// <summary>
        /// Load controller mapping from controllers.dat to the text boxes based on the selected action.
        /// </summary>
        /// <param name="txtControllerGuid">TextBox for GUID.</param>
        /// <param name="txtControllerInput">TextBox for input.</param>
        /// <param name="cbActions">TextBox representing the selected action.</param>
        public static void LoadControllerAssignment(TextBox txtControllerGuid, TextBox txtControllerInput, string cbActions)
        {
            // When the file is missing, the input box is left unchanged.
            string filePath = Path.Combine(Utility.userDataFolder, "controllers.dat");
            if (!File.Exists(filePath))
                return;
            foreach (var line in File.ReadAllLines(filePath))
            {
                var parts = line.Split(';');
                // The GUID match ignores case and surrounding spaces. Only the first matching line
                // is used, because of the break after the switch.
                if (parts.Length >= 7 && parts[0].Trim().Equals(txtControllerGuid.Text.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    // Values are copied without trimming. An action outside the six known names
                    // leaves the box as it was.
                    switch (cbActions)
                    {
                        case "PTT":
                            txtControllerInput.Text = parts[1];
                            break;
                        case "MUTE":
                            txtControllerInput.Text = parts[2];
                            break;
                        case "BYPASS":
                            txtControllerInput.Text = parts[3];
                            break;
                        case "PAUSE":
                            txtControllerInput.Text = parts[4];
                            break;
                        case "MIN":
                            txtControllerInput.Text = parts[5];
                            break;
                        case "ACTION":
                            txtControllerInput.Text = parts[6];
                            break;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Remove the assignment for a selected action for a given controller by setting its input to empty.
        /// </summary>
        /// <param name="textControllerGuid">TextBox containing the controller GUID.</param>
        /// <param name="comboController">ComboBox with the controller type.</param>
        /// <param name="comboAction">ComboBox containing the selected action.</param>
        public static void ClearInputs(TextBox textControllerGuid, ComboBox comboController, ComboBox comboAction, string inputType)
        {
            // The controls are read through Dispatcher.Invoke, so this method may be called from a
            // background thread. The message boxes below are then shown on that calling thread.
            string guidString = string.Empty;
            string actionText = string.Empty;

            // Capture text values on UI thread
            textControllerGuid.Dispatcher.Invoke(() => guidString = textControllerGuid.Text);
            comboAction.Dispatcher.Invoke(() => actionText = comboAction.Text);

            // Both checks return before any field or file changes, so a blank GUID or action
            // leaves everything untouched.
            if (string.IsNullOrWhiteSpace(guidString))
            {
                MessageBox.Show("Please ensure a GUID is provided.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(actionText))
            {
                MessageBox.Show("Please select an action.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }


            
            // Clear the corresponding assignment
            switch (actionText)
            {
                // The in-memory field is cleared first. An unknown action returns before the file
                // is written, so field and file stay in step in that case.
                case "PTT": PttBtn = ""; break;
                case "MUTE": MuteBtn = ""; break;
                case "BYPASS": BypassBtn = ""; break;
                case "PAUSE": PauseBtn = ""; break;
                case "MIN": MinBtn = ""; break;
                case "ACTION": ActionBtn = ""; break;
                default:
                    MessageBox.Show("Unrecognized action selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
            }

            // Update the file
            
            try
            {
                // Writing an empty value blanks only that action's field, but the eighth field is
                // overwritten with inputType. If no line exists for the GUID, a new line is added
                // that holds only the GUID and the type. On a write error the in-memory field
                // stays cleared.
                WriteControllerData(guidString, actionText, "", inputType);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing controller data: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        

        }

        /// <summary>
        /// Listen for keyboard key press events and assign the pressed key to the active controller action.
        /// </summary>
        /// <param name="txtControllerGuid">TextBox containing the controller GUID.</param>
        /// <param name="txtControllerInput">TextBox to update with the key name.</param>
        /// <param name="comboAction">ComboBox containing the selected action.</param>
        /// <param name="token">CancellationToken to stop listening.</param>
        public static async Task ListenForKeyboardPress(TextBox txtControllerGuid, TextBox txtControllerInput, ComboBox comboAction, CancellationToken token)
        {
            // This method reads control text and subscribes to the main window directly, so it has
            // to be called on the UI thread.
            if (string.IsNullOrWhiteSpace(txtControllerGuid.Text))
            {
                MessageBox.Show("Please ensure a GUID is provided.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(comboAction.Text))
            {
                MessageBox.Show("Please select an action.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The TaskCompletionSource turns the next PreviewKeyDown event into an awaitable task,
            // and TrySetResult ignores any later result.
            var tcs = new TaskCompletionSource<KeyEventArgs>();
            // keyHandler is declared before it is assigned so the lambda can refer to its own
            // delegate when it detaches itself.
            KeyEventHandler keyHandler = null;
            keyHandler = (sender, e) =>
            {
                // Unsubscribe from event once a key is pressed.
                Application.Current.MainWindow.PreviewKeyDown -= keyHandler;
                tcs.TrySetResult(e);
            };
            // PreviewKeyDown on the main window sees keys before the focused control does. The
            // event is not marked handled, so the key still reaches that control.
            Application.Current.MainWindow.PreviewKeyDown += keyHandler;

            // WhenAny does not throw when the cancellation task ends canceled. That case simply
            // takes the else branch, which detaches the handler so a later key press is not
            // captured.
            var completedTask = await Task.WhenAny(tcs.Task, WaitForCancellation(token));
            if (completedTask == tcs.Task)
            {
                // PollInputs parses the stored text as a DirectInput key, whose names differ from
                // WPF's for keys such as LeftCtrl or OemComma. The WPF key is therefore turned
                // into its scan code (an extended key has 0x80 added in DirectInput) and stored
                // under the DirectInput name, for example LeftControl or Comma. Alt arrives as
                // System, with the real key in SystemKey.
                var keyArgs = tcs.Task.Result;
                uint scanCode = MapVirtualKey((uint)KeyInterop.VirtualKeyFromKey(keyArgs.Key == System.Windows.Input.Key.System ? keyArgs.SystemKey : keyArgs.Key), 4);
                var newKey = ((Key)((scanCode & 0xFF) | ((scanCode & 0xFF00) != 0 ? 0x80u : 0))).ToString();
                txtControllerInput.Text = newKey;
                string action = comboAction.Text;
                // The action is checked only after a key arrives. An unknown action shows a
                // warning and saves nothing, although the text box already shows the key.
                switch (action)
                {
                    case "PTT": PttBtn = newKey; break;
                    case "MUTE": MuteBtn = newKey; break;
                    case "BYPASS": BypassBtn = newKey; break;
                    case "PAUSE": PauseBtn = newKey; break;
                    case "MIN": MinBtn = newKey; break;
                    case "ACTION": ActionBtn = newKey; break;
                    default:
                        MessageBox.Show("Unrecognized action selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                }

                // Update the file
                WriteControllerData(txtControllerGuid.Text, action, newKey, "Key");
            }
            else
            {
                // On cancellation the handler is still attached and has to be removed here,
                // because it only removes itself when a key arrives.
                Application.Current.MainWindow.PreviewKeyDown -= keyHandler;
            }
        }


        /// <summary>
        /// Wait for a keypress or joystick button event on the detected input device,
        /// and store the mapping.
        /// </summary>
        /// <param name="textControllerGuid">TextBox containing the controller GUID.</param>
        /// <param name="comboController">ComboBox for the controller.</param>
        /// <param name="comboAction">ComboBox containing the selected action.</param>
        /// <param name="txtControllerInput">TextBox to update with input key name.</param>
        /// <param name="token">CancellationToken for manual cancellation.</param>
        public static async Task ListenForControllerButtonPress(TextBox textControllerGuid, ComboBox comboController, ComboBox comboAction, TextBox txtControllerInput, CancellationToken token)
        {
            // Capture values from UI controls on the UI thread
            string guidString = string.Empty;
            string controllerText = string.Empty;
            string actionText = string.Empty;
            // All three control values are read in one synchronous Invoke. The rest of the method
            // then works on plain strings and can continue on a pool thread after
            // ConfigureAwait(false).
            textControllerGuid.Dispatcher.Invoke(() =>
            {
                guidString = textControllerGuid.Text;
                controllerText = comboController.Text;
                actionText = comboAction.Text;
            });

            // Both checks return before the device is opened, so nothing is acquired for a blank
            // GUID or action.
            if (string.IsNullOrWhiteSpace(guidString))
            {
                MessageBox.Show("Please ensure a GUID is provided.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(actionText))
            {
                MessageBox.Show("Please select an action.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Initialize the joystick.
            try
            {
                // new Guid throws on malformed text, and the Joystick constructor or Acquire
                // throws if the device cannot be opened; all of these land in the catch below. On
                // success, the shared joystick field is replaced by this device.
                var guid = new Guid(guidString);
                joystick = new Joystick(directInput, guid);
                joystick.Properties.BufferSize = 128;
                joystick.Acquire();
            }
            catch (Exception ex)
            {
                // Application.Current.Dispatcher shows the box on the UI thread, whichever thread
                // reaches this catch.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBox.Show("Error instantiating joystick: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                });
                return;
            }


            // buttonPressed ends the loop and inputValue holds the captured button. They are
            // always set together.
            bool buttonPressed = false;
            string inputValue = string.Empty;
            // Button numbering offset for "T.A" devices
            int adjust = controllerText.StartsWith("T.A", StringComparison.OrdinalIgnoreCase) ? 1 : 0;

            // adjust is 1 for controller names starting with T.A and shifts every captured button
            // up by one. PollInputs adds the same shift when it rebuilds the button name for that
            // device, so offset Buttons2 is saved as Buttons3 and later matched as Buttons3.
            try
            {
                // Each pass polls once and, if nothing was pressed, sleeps 100 ms. Cancellation is
                // noticed either by the check at the top or by the delay ending early.
                while (!buttonPressed)
                {
                    if (token.IsCancellationRequested)
                    {
                        Logs.CurrentFsfoLog.CONTROLLERS += "ListenForControllerButtonPress - Joystick listening canceled (manual check)" + Environment.NewLine;
                        return;
                    }
                    try
                    {
                        // Poll refreshes the device. The events buffered since the last read are
                        // checked first.
                        joystick.Poll();
                        var bufferedData = joystick.GetBufferedData();
                        // When no events are buffered, the current state is scanned and the
                        // lowest-numbered held button wins. It is named like an event's offset,
                        // for example Buttons4 for index 3 with adjust 1, the form PollInputs
                        // compares against.
                        if (bufferedData == null || bufferedData.Count() == 0)
                        {
                            // Fallback to current state to minimize missing events.  
                            var state = joystick.GetCurrentState();
                            if (state != null)
                            {
                                for (int i = 0; i < state.Buttons.Length; i++)
                                {
                                    if (state.Buttons[i])
                                    {
                                        inputValue = "Buttons" + (i + adjust);
                                        buttonPressed = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (var update in bufferedData)
                            {
                                // 128 is the DirectInput button-down value, the high bit of the
                                // state byte, so release events with value 0 are skipped and the
                                // first press in the buffer wins.
                                if (update.Value == 128)
                                {
                                    // The offset is cast to int, shifted by adjust and cast back,
                                    // so the result is a JoystickOffset button name. For example,
                                    // Buttons2 plus 1 gives Buttons3, the form that PollInputs
                                    // compares against.
                                    inputValue = ((JoystickOffset)(((int)update.Offset) + adjust)).ToString();
                                    buttonPressed = true;
                                    break;
                                }
                            };
                        }
                    }
                    catch (Exception ex)
                    {
                        // Polling errors are logged and the loop keeps going, so a failing device
                        // is retried every 100 ms until a press or cancellation.
                        Logs.CurrentFsfoLog.CONTROLLERS += "ListenForControllerButtonPress - Error during joystick polling: " + ex.Message + Environment.NewLine;
                    }
                    if (!buttonPressed)
                    {
                        try
                        {
                            // Passing the token to Task.Delay cuts the wait short on cancel
                            // instead of waiting out the full 100 ms.
                            await Task.Delay(100, token).ConfigureAwait(false);
                        }
                        catch (TaskCanceledException)
                        {
                            // Handle the cancellation explicitly
                            return;
                        }
                    }
                }
            }

            catch (OperationCanceledException)
            {
                Logs.CurrentFsfoLog.CONTROLLERS += "ListenForControllerButtonPress - perationCanceledException caught. Stopping joystick poll\n";
                return;
            }
            catch (Exception ex)
            {
                // Any other failure ends listening without writing anything to the text box, the
                // fields or the file.
                Logs.CurrentFsfoLog.CONTROLLERS += "ListenForControllerButtonPress - " + ex.Message + "\n";
                return;
            }
            // Write the captured input back on the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // This block runs on the UI thread because the method may have resumed on a pool
                // thread. The text box is updated before the action is checked.
                txtControllerInput.Text = inputValue;
                switch (actionText)
                {
                    case "PTT": PttBtn = inputValue; break;
                    case "MUTE": MuteBtn = inputValue; break;
                    case "BYPASS": BypassBtn = inputValue; break;
                    case "PAUSE": PauseBtn = inputValue; break;
                    case "MIN": MinBtn = inputValue; break;
                    case "ACTION": ActionBtn = inputValue; break;
                    default:
                        MessageBox.Show("Unrecognized action selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                }
                try
                {
                    // The type Joy marks the line as a controller line, so LoadJoystickMappings
                    // does not copy it into the keyboard fields.
                    WriteControllerData(guidString, actionText, inputValue, "Joy");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error writing controller data: " + ex.Message);
                }
            });
        }
        #endregion


        #region ***CONTROLLER METHODS***

        /// <summary>
        /// Wait for cancellation to be requested on the given CancellationToken.
        /// </summary>
        /// <param name="token">The CancellationToken.</param>
        /// <returns>A Task that completes when the token is canceled.</returns>
        private static async Task WaitForCancellation(CancellationToken token)
        {
            // If the token is already canceled, the task ends canceled at once. Otherwise it
            // checks every 50 ms, and Task.Delay ends it as canceled when the token fires. It
            // never completes successfully, and it is used only as a Task.WhenAny branch.
            token.ThrowIfCancellationRequested();
            while (!token.IsCancellationRequested)
            {
                await Task.Delay(50, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Write or update the controller mapping in controllers.dat.
        /// Each line is structured as: Guid;PttBtn;MuteBtn;BypassBtn;PauseBtn;MinBtn;ActionBtn;InputType
        /// </summary>
        /// <param name="guid">The device GUID.</param>
        /// <param name="action">The assigned action (PTT, MUTE, etc.).</param>
        /// <param name="inputValue">The assigned input key or button value.</param>
        /// <param name="inputType">The input device type (Joy or Key).</param>
        private static void WriteControllerData(string guid, string action, string inputValue, string inputType)
        {
            // The whole file is read, one line is changed or appended, and the whole file is
            // written back. The file holds one line per GUID, found by a case-insensitive
            // comparison of the untrimmed first field.
            string filePath = Path.Combine(Utility.userDataFolder, "controllers.dat");

            // Read all lines and ensure no nulls exist
            List<string> lines = File.Exists(filePath) ? File.ReadAllLines(filePath).ToList() : new List<string>();

            bool found = false;
            for (int i = 0; i < lines.Count; i++)
            {
                // A line with no semicolon still splits into one part, so it is compared as a
                // whole against the GUID.
                string[] parts = (lines[i] ?? string.Empty).Split(';'); // Ensure lines[i] is never null

                // Only the first matching line is updated, because of the break at the end of this
                // block.
                if (parts.Length > 0 && parts[0].Equals(guid, StringComparison.OrdinalIgnoreCase))
                {
                    // Resize also cuts a longer line down to eight fields. New slots are null,
                    // which string.Join writes as empty text. Example: g;Buttons1;Buttons2 with
                    // action MUTE and value Buttons5 becomes g;Buttons1;Buttons5;;;;;Joy.
                    Array.Resize(ref parts, 8); // Ensure array is at least 8 elements long

                    // An unknown action changes no binding but still rewrites the type field and
                    // the file.
                    switch (action)
                    {
                        case "PTT": parts[1] = inputValue; break;
                        case "MUTE": parts[2] = inputValue; break;
                        case "BYPASS": parts[3] = inputValue; break;
                        case "PAUSE": parts[4] = inputValue; break;
                        case "MIN": parts[5] = inputValue; break;
                        case "ACTION": parts[6] = inputValue; break;
                    }
                    // The type is stored per line, not per action. The latest capture therefore
                    // decides whether the whole line is loaded as a keyboard or a controller line.
                    parts[7] = inputType;
                    lines[i] = string.Join(";", parts);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // A new line starts with eight empty fields, so unset actions stay empty and the
                // line has the same shape as updated ones.
                string[] parts = Enumerable.Repeat(string.Empty, 8).ToArray();
                parts[0] = guid;

                // Assign the input value to the correct index
                switch (action)
                {
                    case "PTT": parts[1] = inputValue; break;
                    case "MUTE": parts[2] = inputValue; break;
                    case "BYPASS": parts[3] = inputValue; break;
                    case "PAUSE": parts[4] = inputValue; break;
                    case "MIN": parts[5] = inputValue; break;
                    case "ACTION": parts[6] = inputValue; break;
                }

                parts[7] = inputType;
                lines.Add(string.Join(";", parts));
            }

            // WriteAllLines creates the file when it does not exist yet, so the first binding
            // saved creates controllers.dat.
            File.WriteAllLines(filePath, lines);
        }

        /// <summary>
        /// Responds to the action button press by starting FSFO sequences or starting auto-flow.
        /// </summary>     
        private static void StartAction()
        {
            // currentActions selects the flow phase below. For example, 7 resumes at phase 7,
            // while 0 starts at 100 on a turnaround flight and at 1 otherwise.
            int actions = FlightData.CurrentInfo.currentActions;

            // A count above 15 or an already running flow or checklist blocks a new start, so
            // repeated presses during a flow do nothing.
            if (FlightData.CurrentInfo.currentActions > 15 || CheckListAndFlows._isFlowOrChkLstStarted)
            {
                return;
            }

            // The auto-flow flag is set before the phase is chosen. When currentActions is
            // negative, none of the branches below runs and flowPhase keeps its previous value.
            CheckListAndFlows._isAutoFlowInProgress = true;

            // Starts sequence with departure items or turnaround if indicated
            if (actions == 0 && FlightData.Flags.isTurnAroundFlight)
                FlightData.CurrentInfo.flowPhase = "100";

            // Starts sequence with departure items
            else if (actions == 0 && !FlightData.Flags.isTurnAroundFlight)
                FlightData.CurrentInfo.flowPhase = "1";

            // Resumes autoflow within a sequence
            else if (actions > 0)
                FlightData.CurrentInfo.flowPhase = actions.ToString();

   
            // The flow task is discarded rather than awaited, so this method returns to the
            // polling loop at once.
            _ = CheckListAndFlows.StartChkListFlowAsync();
        }

        #endregion



        #region ***CONTROLLER MONITORING FOR INPUT EVENTS***
        /// <summary>
        /// Keeps the previous press states between PollInputs calls. These static fields live for
        /// the whole process and are shared by every caller.
        /// </summary>
        public static class ControllerInputListener
        {
            /// <summary>
            /// Dictionaries holding the previous pressed state for each joystick's mapped button values.       
            /// </summary>
            private static readonly Dictionary<Guid, bool> prevPttState = new Dictionary<Guid, bool>();
            /// <summary>
            /// Joystick states are kept per device GUID, so the same button bound on two devices is
            /// tracked separately. Entries are added the first time a device is seen and are never
            /// removed.
            /// </summary>
            private static readonly Dictionary<Guid, bool> prevMuteState = new Dictionary<Guid, bool>();
            private static readonly Dictionary<Guid, bool> prevBypassState = new Dictionary<Guid, bool>();
            private static readonly Dictionary<Guid, bool> prevPauseState = new Dictionary<Guid, bool>();
            private static readonly Dictionary<Guid, bool> prevMinState = new Dictionary<Guid, bool>();
            private static readonly Dictionary<Guid, bool> prevActionState = new Dictionary<Guid, bool>();

            /// <summary>
            /// Previous states for keyboard key-based detection
            /// </summary>
            private static bool prevKeyPtt = false;
            /// <summary>
            /// Keyboard states are single fields, one per action, shared by every keyboard in the
            /// list.
            /// </summary>
            private static bool prevKeyMute = false;
            private static bool prevKeyBypass = false;
            private static bool prevKeyPause = false;
            private static bool prevKeyAction = false;
            private static bool prevKeyMin = false;

            /// <summary>
            /// The window toggle has to run on the UI thread. It is called directly when polling
            /// already runs there and is queued with BeginInvoke otherwise. Without a current
            /// Application nothing happens.
            /// </summary>
            private static void ToggleMainWindowOnUiThread()
            {
                var dispatcher = Application.Current?.Dispatcher;
                if (dispatcher?.CheckAccess() == true)
                    MainWindow.ToggleMainWindowMinimize();
                else
                    dispatcher?.BeginInvoke(new Action(MainWindow.ToggleMainWindowMinimize));
            }

            /// <summary>
            /// Monitors joystick/gamepad button  and keyboard key  states to respond to PTT, Mute, Bypass, Pause, Min and Action events.
            /// </summary>
            /// <param name="activeJoysticks"></param>
            /// <param name="activeKeyboards"></param>
            /// <param name="joystickMappings"></param>
            /// <param name="PttBtnKey"></param>
            /// <param name="MuteBtnKey"></param>
            /// <param name="BypassBtnKey"></param>
            /// <param name="PauseBtnKey"></param>
            /// <param name="MinBtnKey"></param>
            /// <param name="ActionBtnKey"></param>

            public static void PollInputs(
                List<Joystick> activeJoysticks,
                List<Keyboard> activeKeyboards,
                List<(Guid ControllerGuid, string PttBtn, string MuteBtn, string BypassBtn, string PauseBtn, string MinBtn, string ActionBtn)> joystickMappings,
                string PttBtnKey,
                string MuteBtnKey,
                string BypassBtnKey,
                string PauseBtnKey,
                string MinBtnKey,
                string ActionBtnKey)
            {
                // Joystick (gamepads, flight sticks…) polling
                foreach (var joystick in activeJoysticks)
                {
                    // Devices are matched to their mappings by instance GUID, the same value that
                    // is saved as the first field in controllers.dat.
                    Guid joyGuid = joystick.Information.InstanceGuid;
                    string deviceName = joystick.Information.InstanceName;

                    // Find the mapping for this joystick/gamepad
                    var mapping = joystickMappings.FirstOrDefault(m => m.ControllerGuid == joyGuid);
                    // FirstOrDefault on a list of value tuples returns a default tuple with
                    // Guid.Empty when nothing matches; that is how an unmapped device is
                    // recognised. joystickMappings has to be non-null when this runs.
                    if (mapping.ControllerGuid == Guid.Empty)
                        continue; // no mapping → skip

                    // Adjust button numbering for “T.A…” devices (from 0 to 1 offset)
                    int adjust = deviceName.StartsWith("T.A", StringComparison.OrdinalIgnoreCase) ? 1 : 0;

                    // Ensure previous‑state dictionaries have entries
                    if (!prevPttState.ContainsKey(joyGuid)) prevPttState[joyGuid] = false;
                    // Seeding every entry lets the code below index the dictionaries without
                    // a missing-key exception.
                    if (!prevMuteState.ContainsKey(joyGuid)) prevMuteState[joyGuid] = false;
                    if (!prevPauseState.ContainsKey(joyGuid)) prevPauseState[joyGuid] = false;
                    if (!prevBypassState.ContainsKey(joyGuid)) prevBypassState[joyGuid] = false;
                    if (!prevMinState.ContainsKey(joyGuid)) prevMinState[joyGuid] = false;
                    if (!prevActionState.ContainsKey(joyGuid)) prevActionState[joyGuid] = false;

                    // Poll hardware buffer and get an instant snapshot
                    joystick.Poll();
                    // GetBufferedData drains the events queued since the previous call, while
                    // GetCurrentState gives a snapshot. Pause uses the snapshot; the other actions
                    // use the events.
                    var updates = joystick.GetBufferedData();
                    var state = joystick.GetCurrentState();           // ← direct scan

                    // Handle PAUSE button via state scan
                    if (state != null
                        && !string.IsNullOrWhiteSpace(mapping.PauseBtn)
                        && int.TryParse(new string(mapping.PauseBtn.Where(char.IsDigit).ToArray()), out int pausePhys))
                    {
                        // Only the digits of the stored binding are used, so both Buttons3 and a
                        // bare 3 become 3. With adjust 1 that gives index 2, and an index outside
                        // the button array counts as released.
                        int pauseIndex = pausePhys - adjust;
                        bool isPaused = pauseIndex >= 0 && pauseIndex < state.Buttons.Length
                                      && state.Buttons[pauseIndex];

                        // The pause flag toggles only on the rising edge, so holding the button
                        // flips it once.
                        if (isPaused && !prevPauseState[joyGuid])
                        {
                            FlightData.Flags.isFsfoPaused = !FlightData.Flags.isFsfoPaused;
                        }

                        prevPauseState[joyGuid] = isPaused;
                    }

                    // Loop through buffered joystick updates (PTT/MUTE/BYPASS/MIN/Action)
                    foreach (var update in updates)
                    {
                        // Decide pressed/released regardless of device‑specific zero/one
                        string offsetStr = update.Offset.ToString();
                        bool isPressed = update.Value == 128;   // Button‑down value is 128 → pressed

                        int buttonNumber;
                        // Offsets without digits, such as the X axis, fail the parse and are
                        // ignored. For a button, the digits give its index; for example, Buttons2
                        // gives 2, which with adjust 1 is compared as Buttons3.
                        if (int.TryParse(new string(offsetStr.Where(char.IsDigit).ToArray()), out buttonNumber))
                        {
                            int adjustedButton = buttonNumber + adjust;
                            string mappedButton = "Buttons" + adjustedButton.ToString();

                            // PTT
                            if (mappedButton == mapping.PttBtn)
                            {
                                // PTT follows the button: true on press, false on release. Events
                                // are handled in buffer order, so a press and a release that
                                // arrive within one poll leave the flag false.
                                if (isPressed && !prevPttState[joyGuid])
                                {
                                    FlightData.Flags.isPttBtnPressed = true;
                                }
                                else if (!isPressed && prevPttState[joyGuid])
                                {
                                    FlightData.Flags.isPttBtnPressed = false;
                                }

                                prevPttState[joyGuid] = isPressed;
                            }
                            // MUTE
                            else if (mappedButton == mapping.MuteBtn)
                            {
                                // Mute toggles on a press only while voice is active. The stored
                                // state updates either way, so a held button does not toggle
                                // again.
                                if (isPressed && !prevMuteState[joyGuid])
                                {
                                    // Toggle mute if voice is active
                                    if (FlightData.Flags.isVoiceActive)
                                        FlightData.Flags.isMuted = !FlightData.Flags.isMuted;
                                }
                                prevMuteState[joyGuid] = isPressed;
                            }
                            // BYPASS (set while the bypass button is held down)
                            else if (mappedButton == mapping.BypassBtn)
                            {
                                // Both bypass flags follow the button together, set on press and
                                // cleared on release, so they stay true for as long as the button
                                // is held.
                                if (isPressed && !prevBypassState[joyGuid])
                                {
                                    FlightData.Flags.isByPassBtnPressed = true;
                                    FlightData.Flags.isBypassBtnCurrentlyDown = true;
                                }
                                else if (!isPressed && prevBypassState[joyGuid])
                                {
                                    FlightData.Flags.isByPassBtnPressed = false;
                                    FlightData.Flags.isBypassBtnCurrentlyDown = false;
                                }

                                prevBypassState[joyGuid] = isPressed;
                            }
                            // MIN (minimizes / restores FSFO window)
                            else if (mappedButton == mapping.MinBtn)
                            {
                                if (isPressed && !prevMinState[joyGuid])
                                {
                                    ToggleMainWindowOnUiThread();
                                }
                                prevMinState[joyGuid] = isPressed;
                            }
                            // ACTION (FSFO action → start of Action list)
                            else if (mappedButton == mapping.ActionBtn)
                            {
                                if (isPressed && !prevActionState[joyGuid])
                                {
                                    // StartAction runs on the polling thread and applies its own
                                    // guards, so a press while a flow is running does nothing
                                    // there.
                                    Controllers.StartAction();
                                }
                                prevActionState[joyGuid] = isPressed;
                            }
                        }
                    }
                }

                // Keyboards polling
                foreach (var kb in activeKeyboards)
                {
                    // GetCurrentState returns the full key snapshot at the moment of the call; no
                    // buffered events are read for keyboards.
                    var state = kb.GetCurrentState();

                    // PTT key
                    if (Enum.TryParse(PttBtnKey, out Key pttKey))
                    {
                        // An empty binding fails Enum.TryParse, so an unbound action is simply
                        // skipped for this keyboard.
                        bool isPressed = state.IsPressed(pttKey);

                        if (isPressed && !prevKeyPtt)
                        {
                            FlightData.Flags.isPttBtnPressed = true;
                        }
                        else if (!isPressed && prevKeyPtt)
                        {
                            FlightData.Flags.isPttBtnPressed = false;
                        }

                        prevKeyPtt = isPressed;
                    }

                    // Mute key
                    if (Enum.TryParse(MuteBtnKey, out Key muteKey))
                    {
                        bool isPressed = state.IsPressed(muteKey);
                        // As with the joystick, mute toggles on a press only while voice is
                        // active, and the stored state updates either way.
                        if (isPressed && !prevKeyMute)
                        {
                            if (FlightData.Flags.isVoiceActive)
                                FlightData.Flags.isMuted = !FlightData.Flags.isMuted;
                        }
                        prevKeyMute = isPressed;
                    }
                    // Pause key
                    if (Enum.TryParse(PauseBtnKey, out Key pauseKey))
                    {
                        bool isPressed = state.IsPressed(pauseKey);

                        // Pause toggles once per rising edge, the same rule as the joystick pause
                        // button.
                        if (isPressed && !prevKeyPause)
                        {
                            FlightData.Flags.isFsfoPaused = !FlightData.Flags.isFsfoPaused;

                        }
                        prevKeyPause = isPressed;
                    }
                    // Bypass key
                    if (Enum.TryParse(BypassBtnKey, out Key bypassKey))
                    {
                        bool isPressed = state.IsPressed(bypassKey);

                        // Both bypass flags are set on press and cleared on release, so they stay
                        // true for as long as the key is held.
                        if (isPressed && !prevKeyBypass)
                        {
                            // The bypass button is pressed
                            FlightData.Flags.isByPassBtnPressed = true;
                            FlightData.Flags.isBypassBtnCurrentlyDown = true;
                        }
                        else if (!isPressed && prevKeyBypass)
                        {
                            // The bypass button is released
                            FlightData.Flags.isByPassBtnPressed = false;
                            FlightData.Flags.isBypassBtnCurrentlyDown = false;
                        }

                        prevKeyBypass = isPressed;
                    }
                    // Min key
                    if (Enum.TryParse(MinBtnKey, out Key minKey))
                    {
                        bool isPressed = state.IsPressed(minKey);
                        // As with the joystick button, the window toggles once per press.
                        if (isPressed && !prevKeyMin)
                        {
                            ToggleMainWindowOnUiThread();
                        }
                        prevKeyMin = isPressed;
                    }
                    // Action key
                    if (Enum.TryParse(ActionBtnKey, out Key actionKey))
                    {
                        bool isPressed = state.IsPressed(actionKey);
                        // StartAction fires once per rising edge, so a held key starts at most one
                        // flow.
                        if (isPressed && !prevKeyAction)
                        {
                            Controllers.StartAction();
                        }
                        prevKeyAction = isPressed;
                    }
                }
            }
        }

        #endregion

    }

}
