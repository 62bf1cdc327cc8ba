/*
 * Stand-in for the CefSharp embedded browser (CefSharp.Wpf). No browser engine is here: the control is
 * a plain WPF control that keeps what the program gives it, so the pages that host it load and run.
 * It counts as initialised once it is loaded while Cef is initialised. LoadHtml keeps the page's
 * address, and the load ends at the next turn of the dispatcher (FrameLoadEnd for the main frame);
 * StopLoad before then ends it with an Aborted load error, as a stopped navigation does.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl, IWebBrowser
    {
        private static readonly DependencyPropertyKey IsBrowserInitializedKey =
            DependencyProperty.RegisterReadOnly(nameof(IsBrowserInitialized), typeof(bool), typeof(ChromiumWebBrowser),
                new PropertyMetadata(false, (d, e) => ((ChromiumWebBrowser)d).IsBrowserInitializedChanged?.Invoke(d, e)));

        private readonly Browser browser;
        /// <summary>Number of the latest load; a load ends only if no later one has started.</summary>
        private int loadNumber;
        private bool isLoading;

        public ChromiumWebBrowser()
        {
            browser = new Browser(this);
            Loaded += (s, e) =>
            {
                if (Cef.IsInitialized == true)
                    SetValue(IsBrowserInitializedKey, true);
            };
        }

        public bool IsBrowserInitialized => (bool)GetValue(IsBrowserInitializedKey.DependencyProperty);

        /// <summary>The address of the page shown, or set to be shown.</summary>
        public string Address { get; set; }

        /// <summary>Handler asked about popups and the browser's life; pages here open no popups.</summary>
        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        /// <summary>The browser behind the control, or null before it is initialised.</summary>
        public IBrowser GetBrowser() => IsBrowserInitialized ? browser : null;

        internal void LoadPage(string url)
        {
            Address = url;
            int number = ++loadNumber;
            SetLoading(true);
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (number != loadNumber) return;
                FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(browser));
                SetLoading(false);
            }));
        }

        private void StopLoad()
        {
            if (!isLoading) return;
            loadNumber++;
            LoadError?.Invoke(this, new LoadErrorEventArgs(CefErrorCode.Aborted, "ERR_ABORTED"));
            SetLoading(false);
        }

        private void SetLoading(bool loading)
        {
            isLoading = loading;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(loading));
        }

        /// <summary>The browser and its single (main) frame.</summary>
        private sealed class Browser : IBrowser, IFrame
        {
            private readonly ChromiumWebBrowser owner;
            public Browser(ChromiumWebBrowser owner) { this.owner = owner; }
            public bool IsMain => true;
            public void StopLoad() => owner.StopLoad();
        }
    }
}
