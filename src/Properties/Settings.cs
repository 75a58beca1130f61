using System;
using System.ComponentModel;

namespace DPSApp2.Properties
{
    internal sealed partial class Settings
    {
        public enum OutputTypes
        {
            kHeadphones = 0,
            kBuiltinSpeakers = 1,
            kExternalSpeakers = 2,

            kOutputTypeHeadphones = kHeadphones,
            kOutputTypeBuiltin = kBuiltinSpeakers,
            kOutputTypeExternal = kExternalSpeakers,
            kOutputTypeNotHeadphones = 3
        }

        public enum ContentTypes
        {
            kMusic = 0,
            kMovies = 1,

            kContentTypeMusic = kMusic
        }

        // Mono's data binding follows a value only through a <name>Changed event, not PropertyChanged;
        // the visualizer is bound to VisualizerEnabled.
        public event EventHandler VisualizerEnabledChanged;

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            if (e.PropertyName == "VisualizerEnabled" && VisualizerEnabledChanged != null)
                VisualizerEnabledChanged(this, EventArgs.Empty);
        }

        // Name of the setting that holds the stereo and hear choices of the current output and content.
        private string CurrentOutputContentName()
        {
            string output;
            switch ((OutputTypes)OutputType)
            {
                case OutputTypes.kHeadphones:
                    output = "Headphone";
                    break;
                case OutputTypes.kBuiltinSpeakers:
                    output = "BuiltIn";
                    break;
                default:
                    output = "External";
                    break;
            }
            return output + ((ContentTypes)ContentType == ContentTypes.kMusic ? "Music" : "Movies");
        }

        public bool GetCurrentStereoWideOn()
        {
            return ((OutputContentSettings)this[CurrentOutputContentName()]).StereoWideOn;
        }

        public void SetCurrentStereoWideOn(bool on)
        {
            OutputContentSettings current = (OutputContentSettings)this[CurrentOutputContentName()];
            current.StereoWideOn = on;
            // Assigned back so that the changed object is saved.
            this[CurrentOutputContentName()] = current;
        }

        public bool GetCurrentHeadphoneHearOn()
        {
            return ((OutputContentSettings)this[CurrentOutputContentName()]).HeadphoneHearOn;
        }

        public void SetCurrentHeadphoneHearOn(bool on)
        {
            OutputContentSettings current = (OutputContentSettings)this[CurrentOutputContentName()];
            current.HeadphoneHearOn = on;
            this[CurrentOutputContentName()] = current;
        }
    }

    /// <summary>
    /// Stereo and hear choices kept per output type and content type.
    /// </summary>
    [Serializable]
    public class OutputContentSettings
    {
        public float SpeakerStereoGain { get; set; }
        public bool StereoWideOn { get; set; }
        public bool HeadphoneHearOn { get; set; }
    }
}
