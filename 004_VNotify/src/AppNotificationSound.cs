namespace VNotify
{
    /// <summary>
    /// Enum for the sound played when a notification arrives.
    /// </summary>
    public enum AppNotificationSound
    {
        /// <summary>
        /// Use the device's default notification sound.
        /// </summary>
        ClientDefault = 0,

        /// <summary>
        /// Tone from high to low.
        /// </summary>
        ToneHighThenLow = 1,

        /// <summary>
        /// Tone from high to medium.
        /// </summary>
        ToneHighThenMedium = 2,

        /// <summary>
        /// Tone from medium to high.
        /// </summary>
        ToneMediumThenHigh = 3,

        /// <summary>
        /// Magic wave sound.
        /// </summary>
        MagicWave = 4,

        /// <summary>
        /// Single xylophone strike.
        /// </summary>
        XylophoneStrike = 5,

        /// <summary>
        /// First alternative sound.
        /// </summary>
        Nsfw1 = 6,

        /// <summary>
        /// Second alternative sound.
        /// </summary>
        Nsfw2 = 7
    }
}
