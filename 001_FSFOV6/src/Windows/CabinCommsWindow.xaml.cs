/*
 * Lets the pilot pick a quick cabin request, call the cabin crew, answer an intercom call and give
 * a yes or no reply. Every handler reads and writes static fields on Intercom, which is the shared
 * state between this window and whatever is driving the call. The combo box sets the request code,
 * Call Cabin uses it, and Yes, No and Answer each act only while the matching waiting flag on
 * Intercom is set. Status text is written through a static helper that is tied to the single open
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FSFO_V6.Helpers;

namespace FSFO_V6.Windows
{
  public partial class CabinCommsWindow : Window
  {
    /// <summary>
    /// Points to the most recently constructed window, so static callers can reach its text box;
    /// null when none is open.
    /// </summary>
    public static CabinCommsWindow? CurrentInstance { get; private set; }

    public CabinCommsWindow()
    {
      InitializeComponent();

      CurrentInstance = this;
      // Cleared only if it still refers to this window, so closing an older window does not null
      // out a newer one that is already open.
      Closed += (s, e) => { if (CurrentInstance == this) CurrentInstance = null; };
    }

    /// <summary>
    /// Callers pass CurrentInstance?.txtMessage, so when no window is open the target is null and
    /// the call quietly does nothing.
    /// </summary>
    public static void SetFormattedLineInTextBox(TextBox textBox, string line, System.Windows.Media.SolidColorBrush color)
    {
      if (CurrentInstance == null || textBox == null) return;

      // Invoke runs the update synchronously on the text box's thread, so background callers block
      // until the text has been written.
      textBox.Dispatcher.Invoke(() =>
      { // Dispatcher.Invoke must be used because UI elements can only be accessed on the thread they were created on (e.g. the UI thread).
        // A null line shows as empty text; the caret is then moved to the end.
        textBox.Text = line ?? string.Empty;
        textBox.Foreground = color;
        textBox.CaretIndex = textBox.Text.Length;
      });
    }

    private async void btnYes_Click(object sender, RoutedEventArgs e)
    {
      // The border drops to zero for one second as press feedback, and the answer is recorded only
      // after that delay.
      btnYes.BorderThickness = new Thickness(0);
      await System.Threading.Tasks.Task.Delay(1000);
      btnYes.BorderThickness = new Thickness(1);

      if (Intercom.isWaitingForAnswer)
      {
        // A yes is stored as 1 and a no as 0. Clearing the waiting flag means a second click
        // reports "No Active Call" instead of answering again.
        Intercom.answerToQuestion = 1;
        Intercom.isWaitingForAnswer = false;
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "Yes Selected", System.Windows.Media.Brushes.PaleGreen);
      }
      else
      {
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "No Active Call", System.Windows.Media.Brushes.Orange);
        btnYes.BorderThickness = new Thickness(1);
      }
    }

    private async void btnNo_Click(object sender, RoutedEventArgs e)
    {
      btnNo.BorderThickness = new Thickness(0);
      await System.Threading.Tasks.Task.Delay(1000);
      btnNo.BorderThickness = new Thickness(1);

      if (Intercom.isWaitingForAnswer)
      {
        Intercom.answerToQuestion = 0;
        Intercom.isWaitingForAnswer = false;
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "No Selected", System.Windows.Media.Brushes.Magenta);
      }
      else
      {
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "No Active Call", System.Windows.Media.Brushes.Orange);
      }
    }

    private async void btnCallCabin_Click(object sender, RoutedEventArgs e)
    {
      btnCallCabin.BorderThickness = new Thickness(0);

      // Zero means no request is selected; the combo box's default case also produces zero.
      if (Intercom.callRequest != 0)
      {
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "Calling cabin crew...", System.Windows.Media.Brushes.Orange);
        // The border stays flat until the call to the cabin crew completes.
        await Intercom.Captain.Call_CabinCrew();
        btnCallCabin.BorderThickness = new Thickness(1);
      }
      else
      {
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "Please select a request", System.Windows.Media.Brushes.Orange);
        btnCallCabin.BorderThickness = new Thickness(1);
      }
    }

    private async void btnAnswer_Click(object sender, RoutedEventArgs e)
    { //"Answer to Call" button
      btnAnswer.BorderThickness = new Thickness(0);
      await System.Threading.Tasks.Task.Delay(1000);
      btnAnswer.BorderThickness = new Thickness(1);

      if (Intercom.isWaitingForIntercomResponse)
      {
        // Sets three flags together, marking that the call was answered from this button and by
        // the pilots, and that the intercom is no longer waiting.
        Intercom.isButtonUsedToAnswer = true;
        Intercom.isWaitingForIntercomResponse = false;
        Intercom.isCommAnswered_Pilots = true;
      }
      else
      {
        SetFormattedLineInTextBox(CabinCommsWindow.CurrentInstance?.txtMessage, "Intercom is not active", System.Windows.Media.Brushes.Orange);
      }
    }
    
    private void cbQuickRequests_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (cbQuickRequests.SelectedItem is ComboBoxItem item)
      {
        string selectedContent = Convert.ToString(item.Content) ?? string.Empty;
        // Items are matched by their displayed text, so a renamed ComboBoxItem in the XAML falls
        // through to 0 unless its case here is renamed too. For example, "Delayed" maps to 5.
        switch (selectedContent)
        {
          case "Prepare cabin for takeoff":
            Intercom.callRequest = 1;
            break;
          case "Prepare cabin for landing":
            Intercom.callRequest = 2;
            break;
          case "Turbulence Ahead":
            Intercom.callRequest = 3;
            break;
          case "Turbulence Cleared":
            Intercom.callRequest = 4;
            break;
          case "Delayed":
            Intercom.callRequest = 5;
            break;
          case "Turbulence Need to use the Bathroom":
            Intercom.callRequest = 6;
            break;
          case "Cup of Coffee":
            Intercom.callRequest = 7;
            break;
          default:
            Intercom.callRequest = 0;
            break;
        }
      }
    }
  }
}
