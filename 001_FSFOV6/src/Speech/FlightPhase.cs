/*
 * Names the stages of a simulated flight in flight order.
 */
namespace FSFO_V6.Speech
{
    public enum FlightPhase
    {
        /// <summary>
        /// Members count up from zero, so reordering changes their values.
        /// </summary>
        Preflight,
        Taxi,
        Takeoff,
        Climb,
        Cruise,
        Descent,
        Approach,
        Landing,
        Shutdown
    }
}
