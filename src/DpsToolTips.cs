/*
 * Holds the fixed tooltip texts for the main window's buttons and the pages' controls as
 * compile-time constants. Pages hand them to ToolTip.SetToolTip, as HomePage does for its
 * visualizer.
 */
namespace DPSApp2
{
    /// <summary>
    /// Tooltip texts of the pages and the main window.
    /// </summary>
    static class DpsToolTips
    {
        public const string TTipClose = "Close the window (IntelliSpeech keeps running in the system tray)";
        public const string TTipMinimize = "Minimize the window";
        public const string TTipDpsOnOff = "Turn IntelliSpeech processing on or off";
        public const string TTipHeadphones = "Listening through headphones";
        public const string TTipBuiltIn = "Listening through the computer's built-in speakers";
        public const string TTipExternal = "Listening through external speakers";
        public const string TTipHear = "Turn hearing protection on or off";
        public const string TTipStereoWidenOnOff = "Turn stereo widening on or off";
        /// <summary>
        /// The three profile texts pair with the three output types of the settings: headphones,
        /// built-in speakers and external speakers.
        /// </summary>
        public const string TTipProfileHeadphone = "Profile used with headphones";
        public const string TTipProfileBuiltIn = "Profile used with built-in speakers";
        public const string TTipProfileExternal = "Profile used with external speakers";
        /// <summary>
        /// The output-device texts follow the same three-way split as the profile texts above.
        /// </summary>
        public const string TTipOutputHeadphone = "Audio output device used with headphones";
        public const string TTipOutputBuiltIn = "Audio output device used with built-in speakers";
        public const string TTipOutputExternal = "Audio output device used with external speakers";
        public const string TTipToolTips = "Show or hide these tips";
        /// <summary>
        /// HomePage attaches this text to its VisualizerControl.
        /// </summary>
        public const string TTipVisualizer = "Show or hide the visualizer on the Home page";
        public const string TTipChangeSkin = "Choose a skin";
        /// <summary>
        /// A restart is needed because SkinManager loads the skin images and fonts once, in the
        /// constructor of its single instance, and never reloads them.
        /// </summary>
        public const string TTipSetSkin = "Apply the chosen skin (restarts IntelliSpeech)";
        public const string TTipAdjustVolume = "Adjust the system volume when IntelliSpeech starts";
        public const string TTipSysAudioSettings = "Open the system's sound settings";
    }
}
