/*
 * Hosts a Chromium browser page that opens a fixed home address and offers a drop-down of
 * addresses read from URLs.txt in the user data folder. On load it checks that CEF is running,
 * then navigates home at once or waits for the browser control to finish initialising, and then
 * fills the drop-down. Choosing an http or https entry navigates to it. On unload it removes its
 * handlers and stops any page still loading, and a life-span handler refuses every popup window.
 */
using CefSharp;
using CefSharp.Handler;
using CefSharp.Wpf;
using FSFO_V6.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace FSFO_V6.Controls
{
    /// <summary>
    /// Interaction logic for Page_WebBrowser.xaml
    /// </summary>
    public partial class Page_WebBrowser : Page
    {
        public Page_WebBrowser()
        {
            InitializeComponent();
            Loaded += Page_Loaded;
            Unloaded += Page_Unloaded;
        }
        /// <summary>
        /// When true, Page_Unloaded detaches the loading-state and load-error handlers and then
        /// resets it to false.
        /// </summary>
        private bool _eventsWired;
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If CEF is not running, the method returns before PopulateURLs, so the drop-down
                // stays empty.
                if (Cef.IsInitialized != true)
                {
                    MessageBox.Show("Embedded browser couldn’t start. Skipping display.", "Display Unavailable",
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                htmlBrowser.LifeSpanHandler = new BlockPopupsLifeSpanHandler();
                if (!_eventsWired)
                {
                    _eventsWired = true;
                    htmlBrowser.LoadingStateChanged += OnLoadingStateChanged;
                    htmlBrowser.LoadError += OnLoadError;
                }
                string home = "https://homepage.example/";
                // The address is set at once only if the browser already exists; otherwise
                // OnBrowserReadyOnce sets it when IsBrowserInitialized turns true.
                if (htmlBrowser.IsBrowserInitialized)
                    htmlBrowser.Address = home;
                else
                    htmlBrowser.IsBrowserInitializedChanged += OnBrowserReadyOnce;

                PopulateURLs();
            }
            catch (Exception)
            {
                MessageBox.Show("Embedded browser couldn’t start. Skipping display.", "Display Unavailable",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (htmlBrowser == null) return;

                // always safe
                htmlBrowser.IsBrowserInitializedChanged -= OnBrowserReadyOnce;

                // only detach if attached
                if (_eventsWired)
                {
                    _eventsWired = false;
                    htmlBrowser.LoadingStateChanged -= OnLoadingStateChanged;
                    htmlBrowser.LoadError -= OnLoadError;
                }

                htmlBrowser.GetBrowser()?.StopLoad();
            }
            catch { /* ignore */ }
        }

        /// <summary>
        /// Unsubscribes itself on the first change to an initialised browser, so later changes
        /// don't reset the address.
        /// </summary>
        private void OnBrowserReadyOnce(object s, DependencyPropertyChangedEventArgs e)
        {
            if (htmlBrowser.IsBrowserInitialized)
            {
                htmlBrowser.IsBrowserInitializedChanged -= OnBrowserReadyOnce;
                htmlBrowser.Address = "https://homepage.example/";
            }
        }

        private void cbUrls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbUrls.SelectedItem is string s &&
                !string.IsNullOrWhiteSpace(s) &&
                Uri.IsWellFormedUriString(s, UriKind.Absolute))
            {
                var uri = new Uri(s);
                if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    htmlBrowser.Address = s;
            }
        }

        private void PopulateURLs()
        {
            // The home address always comes first, so the list is never empty; a file line with
            // that same address appears twice.
            var urls = new List<string> { "https://homepage.example/" };

            try
            {
                const string fileName = "URLs.txt";
                string filePath = Path.Combine(Utility.userDataFolder, fileName);

                // When the file is missing, a default file is written, but this list still holds
                // only the home address; the written entry appears on the next load.
                if (File.Exists(filePath))
                {
                    foreach (var raw in File.ReadAllLines(filePath))
                    {
                        var line = raw?.Trim();
                        if (string.IsNullOrWhiteSpace(line)) continue;

                        // allow only absolute URIs; skip junk
                        if (Uri.IsWellFormedUriString(line, UriKind.Absolute))
                            urls.Add(line);
                    }
                }
                else
                {
                    // create with default
                    Utility.WriteFile(filePath, "https://www.simbrief.com/home/");
                }
            }
            catch
            {
                // leave defaults
            }

            cbUrls.ItemsSource = urls;
            // Selecting index 0 raises SelectionChanged, which navigates to the home address
            // again.
            if (urls.Count > 0)
                cbUrls.SelectedIndex = 0;
        }

        private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            _ = e.IsLoading;
        }

        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            // Ignore aborted navigations (e.g., user hits Back/Forward while loading)
            if (e.ErrorCode == CefErrorCode.Aborted) return;

            // Switch to UI thread and show a friendly message
            Dispatcher.Invoke(() =>
            {
                // Invoke waits for the UI thread, so the calling thread stays blocked until the
                // user closes this modal box.
                MessageBox.Show(
                    "Problem displaying this content.\n\n" + e.ErrorCode + ": " + e.ErrorText,
                    "Display Issue", MessageBoxButton.OK, MessageBoxImage.Warning);
            });
        }
    }

    /// <summary>
    /// Inherits the default behaviour of every request callback from RequestHandler and only stores
    /// the callback given to its constructor.
    /// </summary>
    internal sealed class FsfoRequestHandler : RequestHandler
    {
        private readonly System.Action<CefTerminationStatus> onTerminated;
        public FsfoRequestHandler(System.Action<CefTerminationStatus> onTerminated) { this.onTerminated = onTerminated; }
    }

    internal sealed class BlockPopupsLifeSpanHandler : ILifeSpanHandler
    {
        public bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser) => false;
        public void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser) { }
        public void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser) { }

        //  block popups: return true => cancel window/popup creation
        public bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame,
            string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition,
            bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo,
            IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
        {
            // The out parameter must be assigned even though no popup browser is created.
            newBrowser = null;
            return true; // cancel popup
        }
    }

}
