/*
 * Shows checklist phases as buttons, starts a phase when one is clicked and colours every button
 * from the shared completion flags. Clicking a button records the phase and hands the start to
 * CheckListAndFlows, but only if no flow or checklist is already running. Each button's state
 * comes from its FlightData.Flags completion flag and from the last phase started here, and a
 * completed flag takes priority over in progress. Colours come from named resources, and a
 * transparent brush is used when a resource is missing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using FSFO_V6.Classes;

namespace FSFO_V6.Windows
{
  public partial class CheckListPanel : Window
  {
    /// <summary>
    /// Completed outranks InProgress, so a finished phase shows as done even if it was the last one
    /// started.
    /// </summary>
    private enum PhaseState { Idle, InProgress, Completed }

    // Map phase index -> button, built after InitializeComponent
    private Dictionary<int, Button> _phaseButtons;
    /// <summary>
    /// Stays 0 until a phase is started; 0 is not a key, so at first no button shows as in
    /// progress.
    /// </summary>
    private int _currentPhaseIndex;

    public CheckListPanel()
    {
      InitializeComponent();

      // IMPORTANT: do NOT touch named elements (btnX) here.
      // Build dictionary after loading, so all controls are realized.
      Loaded += (s, e) =>
      {
        InitializePhaseButtons();
        RefreshChecklistVisuals();
      };
    }

    private void InitializePhaseButtons()
    {
      // The keys are the phase indices that the click handlers pass in. There is no key 3, so
      // isPhaseCompleted3 never affects any button here.
      _phaseButtons = new Dictionary<int, Button>
            {
                { 1,  btnPreFlight    },
                { 2,  btnBeforeStart  },
                { 4,  btnAfterStart   },
                { 5,  btnTaxi         },
                { 6,  btnTakeoff      },
                { 7,  btnAfterTakeoff },
                { 8,  btnDescent      },
                { 9,  btnApproach     },
                { 10, btnLanding      },
                { 11, btnAfterLanding },
                { 12, btnShutdown     },
            };
    }

    /// <summary>
    /// Start a checklist phase by index (1..12).
    /// Existing FlightData/CheckListAndFlows logic is preserved.
    /// </summary>
    public void BeginChecklistPhase(int phaseIndex)
    {
      // Preserve connection/flight checks
      if (FSUIPC.FSUIPCConnection.IsOpen == false || FlightData.Flags.isFlightStarted == false)
      {
        // The condition holds if either the connection is closed or the flight has not been
        // started.
        Utility.WarnMessage("Please connect to MSFS and Start your Flight via the Flight Planning Page.", "FSFO Warning");
        return;
      }

      // Only start a new checklist if one isn't already running
      if (CheckListAndFlows._isFlowOrChkLstStarted == false)
      {
        // This is stored before the refresh below, so the chosen button turns to in progress at
        // once.
        _currentPhaseIndex = phaseIndex;
        // The index is passed on as text; for example, Taxi's 5 becomes "5".
        FlightData.CurrentInfo.flowPhase = phaseIndex.ToString();
        FlightData.CurrentInfo.isChkLstOnlyRequested = true;

        // Fire-and-forget
        CheckListAndFlows.StartChkListFlowAsync();

        // Initial visual state update
        RefreshChecklistVisuals();
      }
      else
      {
        Utility.InfoMessage("A Flow or Checklist is already in progress", "FSFO Info");
      }
    }

    /// <summary>
    /// Update button visuals to reflect:
    /// - Idle (never run)
    /// - In progress (current phase)
    /// - Completed (flag set)
    /// Uses only your existing FlightData flags.
    /// </summary>
    public void RefreshChecklistVisuals()
    {
      // Returns early until Loaded has built the map, for example if a public caller starts a
      // phase before the window has loaded.
      if (_phaseButtons == null || _phaseButtons.Count == 0)
        return;

      foreach (KeyValuePair<int, Button> kvp in _phaseButtons)
      {
        int phaseIndex = kvp.Key;
        Button btn = kvp.Value;
        if (btn == null) continue;

        // For example, with _currentPhaseIndex at 6, Takeoff shows in progress while
        // isPhaseCompleted6 is false and completed once it is true. Every other button is idle
        // unless its own flag is set.
        PhaseState state = GetPhaseCompleted(phaseIndex)
                             ? PhaseState.Completed
                             : (phaseIndex == _currentPhaseIndex ? PhaseState.InProgress : PhaseState.Idle);

        ApplyEfbState(btn, state);
      }
    }

    /// <summary>
    /// Existing completion flags; returns false if not handled.
    /// </summary>
    private static bool GetPhaseCompleted(int index)
    {
      // Any index outside 1 to 12 counts as not completed.
      switch (index)
      {
        case 1: return FlightData.Flags.isPhaseCompleted1;
        case 2: return FlightData.Flags.isPhaseCompleted2;
        case 3: return FlightData.Flags.isPhaseCompleted3;
        case 4: return FlightData.Flags.isPhaseCompleted4;
        case 5: return FlightData.Flags.isPhaseCompleted5;
        case 6: return FlightData.Flags.isPhaseCompleted6;
        case 7: return FlightData.Flags.isPhaseCompleted7;
        case 8: return FlightData.Flags.isPhaseCompleted8;
        case 9: return FlightData.Flags.isPhaseCompleted9;
        case 10: return FlightData.Flags.isPhaseCompleted10;
        case 11: return FlightData.Flags.isPhaseCompleted11;
        case 12: return FlightData.Flags.isPhaseCompleted12;
        default: return false;
      }
    }

    private Brush SafeBrush(string key, Brush fallback)
    {
      // TryFindResource returns null when the key is not found, and the as cast gives null when
      // the resource is not a Brush, so either case falls back.
      return TryFindResource(key) as Brush ?? fallback;
    }

    private void ApplyEfbState(Button btn, PhaseState state)
    {
      // All six brushes are looked up on every call. When no resources are defined, all of them
      // are transparent and the states differ only in font weight and help text.
      Brush idleBg = SafeBrush("EfbBtnIdleBg", Brushes.Transparent);
      Brush idleBorder = SafeBrush("EfbBtnIdleBorder", Brushes.Transparent);

      Brush progressBg = SafeBrush("EfbBtnProgressBg", Brushes.Transparent);
      Brush progressBorder = SafeBrush("EfbBtnProgressBorder", Brushes.Transparent);

      Brush doneBg = SafeBrush("EfbBtnDoneBg", Brushes.Transparent);
      Brush doneBorder = SafeBrush("EfbBtnDoneBorder", Brushes.Transparent);

      switch (state)
      {
        case PhaseState.InProgress:
          btn.Background = progressBg;
          btn.BorderBrush = progressBorder;
          btn.FontWeight = FontWeights.Bold;
          // The help text exposes the state to UI Automation clients, such as screen readers, as
          // well as through colour.
          AutomationProperties.SetHelpText(btn, "In progress");
          break;

        case PhaseState.Completed:
          btn.Background = doneBg;
          btn.BorderBrush = doneBorder;
          btn.FontWeight = FontWeights.SemiBold;
          AutomationProperties.SetHelpText(btn, "Completed");
          break;

        default:
          btn.Background = idleBg;
          btn.BorderBrush = idleBorder;
          btn.FontWeight = FontWeights.SemiBold;
          AutomationProperties.SetHelpText(btn, "Idle");
          break;
      }
    }

    /// <summary>
    /// The fixed indices here must match the keys in _phaseButtons, or the wrong button will be
    /// highlighted.
    /// </summary>
    private void btnPreFlight_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(1); }
    private void btnBeforeStart_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(2); }
    private void btnAfterStart_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(4); }
    private void btnTaxi_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(5); }
    private void btnTakeoff_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(6); }
    private void btnAfterTakeoff_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(7); }
    private void btnDescent_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(8); }
    private void btnApproach_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(9); }
    private void btnLanding_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(10); }
    private void btnAfterLanding_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(11); }
    private void btnShutdown_Click(object sender, RoutedEventArgs e) { BeginChecklistPhase(12); }

    /// <summary>
    /// Nothing in this class watches the flags, so visuals change only on load, when a phase is
    /// started, or when this button is clicked.
    /// </summary>
    private void btnCRefresh_Click(object sender, RoutedEventArgs e)
    {
      // Just refresh visuals based on existing flags
      RefreshChecklistVisuals();
    }
  }
}
