/*
 * Names for numbers other classes pass around as ints: the boarding and cargo service states held
 * in FlightData.CurrentInfo, the crew seat a sound is routed to by SoundPlayer.PlaySoundHelper, and
 * the nose direction asked for during a pushback (PushBack_Services.requestedPushbackValue).
 */
namespace FSFO_V6.Classes
{
    /// <summary>
    /// Values of fsfoBoardingState and fsfoCargoState as AcftServices sets them. Constants rather
    /// than an enum, so they compare with the int fields and serve as case labels.
    /// </summary>
    public static class BoardingState
    {
        public const int Complete = 0;      // idle: not yet boarded, or deboarding finished
        public const int Boarding = 1;      // built-in service loading
        public const int Loaded = 2;        // loaded, ready to depart
        public const int Deboarding = 3;    // built-in service unloading
        public const int GsxBoarding = 4;   // GSX loading
        public const int GsxDeboarding = 5; // GSX unloading
    }

    /// <summary>
    /// The member number PlaySoundHelper routes by: 0 co-pilot, 1 captain, 2 cabin crew on the
    /// cabin (PA) device, 4 sound board on the pilot device.
    /// </summary>
    public enum SoundPriority
    {
        CoPilot = 0,
        Captain = 1,
        CabinCrew = 2,
        SoundBoard = 4
    }

    /// <summary>
    /// Nose directions the pushback loop understands: 0 straight, 1 right, 2 left.
    /// </summary>
    public enum PushbackState
    {
        Straight = 0,
        Right = 1,
        Left = 2
    }
}
