/*
 * Echoes a status or error line back to the user in the checklist page's alerts box, from any
 * thread. Used where a background job has something to report besides its log entry.
 */
using System.Threading.Tasks;
using System.Windows.Media;
using FSFO_V6.Controls;

namespace FSFO_V6.Classes
{
    public static class GlobalResponse
    {
        public static readonly Responder respond = new Responder();

        public sealed class Responder
        {
            /// <summary>
            /// Shows message in the alerts box in color, or in orange-red for an error and pale
            /// green otherwise when color is null; SetFormattedLineInRichTextBox moves to the UI
            /// thread itself. Does nothing when the checklist page has not been opened.
            /// </summary>
            public Task ECHO(string message, SolidColorBrush color, bool isError)
            {
                var page = Page_CheckLstFlows.CurrentInstance;
                if (page != null)
                    Page_CheckLstFlows.SetFormattedLineInRichTextBox(page.rtbAlerts, "\n" + message,
                        color ?? (isError ? Brushes.OrangeRed : Brushes.PaleGreen));
                return Task.CompletedTask;
            }
        }
    }
}
