/*
 * Starts the application and keeps it to one running copy. On startup it first claims a
 * machine-wide named mutex, and a second copy shuts down at once. Otherwise it sends unhandled
 * errors from any thread and from the UI dispatcher to the environment log, sets up the embedded
 * browser engine once and opens the main window if none exists. On exit it shuts the browser
 * engine down, then releases and disposes the mutex. The mutex stays in a static field for the
 * whole process lifetime, because a released mutex would let another copy start.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using CefSharp;
using CefSharp.Wpf;
using FSFO_V6.Classes;

namespace FSFO_V6
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        // ensure single instance
        private static Mutex _singleInstanceMutex;
        /// <summary>
        /// The Global prefix puts the name in the machine-wide namespace, so copies in other user
        /// sessions find the same mutex.
        /// </summary>
        private const string MutexName = @"Global\FSFO_V6_SingleInstance";

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // This check runs before any handler or browser setup, so a second copy exits without
            // touching the browser cache folders that the running copy uses.
            if (!AcquireSingleInstance())
            {
                Shutdown();
                return;
            }

            AppDomain.CurrentDomain.UnhandledException += (s, ex) =>
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"[Unhandled] {ex.ExceptionObject}{System.Environment.NewLine}";
            };

            DispatcherUnhandledException += (s, ex) =>
            {
                Logs.CurrentFsfoLog.ENVIRONMENT += $"[Dispatcher] {ex.Exception}{System.Environment.NewLine}";
                // Marking the exception handled keeps the app running after it is logged. The
                // AppDomain handler above can only log and cannot stop the process from ending.
                ex.Handled = true;
            };

            InitCef();

            if (MainWindow == null)
            {
                var win = new MainWindow();
                MainWindow = win;
                win.Show();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The browser engine is shut down before the mutex is let go, so a new copy cannot
            // start while its subprocesses are still closing.
            try { Cef.Shutdown(); } catch { /* ignore shutdown errors */ }

            // ReleaseMutex throws when the calling thread does not own the mutex, as when it came
            // from OpenExisting, so that error is ignored.
            try { _singleInstanceMutex?.ReleaseMutex(); } catch { }
            _singleInstanceMutex?.Dispose();

            base.OnExit(e);
        }

        private static bool AcquireSingleInstance()
        {
            bool createdNew = false;

            try
            {
                var security = new System.Security.AccessControl.MutexSecurity();
                // Make the mutex usable across user sessions
                var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                security.AddAccessRule(new System.Security.AccessControl.MutexAccessRule(
                    everyone,
                    System.Security.AccessControl.MutexRights.FullControl,
                    System.Security.AccessControl.AccessControlType.Allow));

                // The calling thread gets ownership only if the mutex is created here. createdNew
                // comes back false when another copy already made it.
                _singleInstanceMutex = new Mutex(initiallyOwned: true, name: MutexName, out createdNew, mutexSecurity: security);
            }
            catch (UnauthorizedAccessException)
            {
                // Try opening existing (e.g., when previous instance is running as admin and we’re not) 
                try
                {
                    // If this open succeeds, another copy already holds the name, so startup is
                    // refused.
                    _singleInstanceMutex = Mutex.OpenExisting(MutexName, System.Security.AccessControl.MutexRights.Synchronize);
                    createdNew = false;
                }
                catch
                {
                    createdNew = true; // worst case: can’t tell, allow start
                }
            }

            // True lets OnStartup continue. False makes it call Shutdown.
            return createdNew;
        }

        private static void InitCef()
        {
            try
            {
                // user data root
                string userDataRoot = Utility.userDataFolder;
                // CreateDirectory does nothing when the folder exists and creates any missing
                // parent folders.
                Directory.CreateDirectory(userDataRoot);

                // path to the subprocess helper next to app
                string subExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CefSharp.BrowserSubprocess.exe");

                var cefSettings = new CefSharp.Wpf.CefSettings
                {
                    BrowserSubprocessPath = subExe,

                    // Keep caches under our private folder
                    CachePath = Path.Combine(userDataRoot, "cef_root_cache", "cef_cache"),
                    RootCachePath = Path.Combine(userDataRoot, "cef_root_cache"),
                    LogFile = Path.Combine(userDataRoot, "cef.log"),

                    LogSeverity = LogSeverity.Info,
                    Locale = "en-US",
                    AcceptLanguageList = "en-US",

                    // Lighter runtime
                    ExternalMessagePump = false,         // we run a dispatcher
                    MultiThreadedMessageLoop = true,

                    // Almost-headless rendering: kill GPU + extensions
                    // (BrowserSubprocessPath is NOT a command-line switch)
                    CefCommandLineArgs =
                    {
                        ["disable-gpu"] = "1",
                        ["disable-gpu-compositing"] = "1",
                        ["disable-extensions"] = "1",
                        ["disable-background-networking"] = "1",
                        ["no-default-browser-check"] = "1",
                        ["no-first-run"] = "1"
                    }
                };

                // Ensure CEF tied to this process lifetime
                CefSharp.CefSharpSettings.SubprocessExitIfParentProcessClosed = true;

                // <-- IMPORTANT: exactly one Cef.Initialize for the whole app
                Cef.Initialize(cefSettings, performDependencyCheck: true, browserProcessHandler: null);
            }
            catch (Exception ex)
            {
                // The failure is only logged, so startup still opens the main window even though
                // the browser engine did not start.
                Logs.CurrentFsfoLog.ENVIRONMENT += "CEF init failed: " + ex + System.Environment.NewLine;
            }
        }

    }
}
