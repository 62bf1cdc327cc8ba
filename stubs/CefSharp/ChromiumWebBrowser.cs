/*
 * Stand-in for the CefSharp embedded browser (CefSharp.Wpf). No browser engine is here: the control is
 * a plain WPF control that keeps what the program gives it, so the pages that host it load and run.
 */
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl
    {
    }
}
