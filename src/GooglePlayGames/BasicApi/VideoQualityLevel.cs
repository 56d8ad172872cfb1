namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration containing the different video quality levels.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Video quality level not known.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Video quality level Standard Definition.
        /// </summary>
        SD = 0,

        /// <summary>
        /// Video quality level High Definition.
        /// </summary>
        HD = 1,

        /// <summary>
        /// Video quality level Extra High Definition.
        /// </summary>
        XHD = 2,

        /// <summary>
        /// Video quality level Full High Definition.
        /// </summary>
        FullHD = 3
    }

    /// <summary>
    /// Enumeration containing the different video capture modes.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Video capture mode not known.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Video is captured to a file.
        /// </summary>
        File = 0,

        /// <summary>
        /// Video is captured to a stream.
        /// </summary>
        Stream = 1
    }

    /// <summary>
    /// Enumeration containing the different video capture overlay states.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Capture overlay state not known.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The capture overlay is shown but capture has not started.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Video capture has started.
        /// </summary>
        Started = 2,

        /// <summary>
        /// Video capture has stopped.
        /// </summary>
        Stopped = 3,

        /// <summary>
        /// The capture overlay has been dismissed.
        /// </summary>
        Dismissed = 4
    }
}
