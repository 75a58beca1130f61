using System;

namespace DPSApp2
{
    /// <summary>
    /// Reads the commands of the custom URL scheme dps2://, e.g. dps2://off or dps2://auth?token=T.
    /// </summary>
    public class UrlCommands
    {
        public enum CustomUrlCommand
        {
            kUrlCmdNone,
            kUrlCmdEmpty,
            kUrlCmdLaunch,
            kUrlCmdShowIcon,
            kUrlCmdHideIcon,
            kUrlCmdQuit,
            kUrlCmdOn,
            kUrlCmdOff,
            kUrlCmdHeadphones,
            kUrlCmdBuiltin,
            kUrlCmdDesktop,
            kUrlCmdMusic,
            kUrlCmdMovies,
            kUrlCmdPrefs,
            kUrlCmdAuth,
            kUrlCmdSysSettings
        }

        private const string kScheme = "dps2://";
        private const string kTokenParam = "token=";

        // The word after dps2:// names the command (any case); none is Empty, an unknown one None.
        public CustomUrlCommand GetCmdIdFromString(string url)
        {
            if (!url.StartsWith(kScheme, StringComparison.OrdinalIgnoreCase))
                return CustomUrlCommand.kUrlCmdNone;

            string word = url.Substring(kScheme.Length).Split('?', '/')[0];
            if (word.Length == 0)
                return CustomUrlCommand.kUrlCmdEmpty;

            foreach (CustomUrlCommand cmd in Enum.GetValues(typeof(CustomUrlCommand)))
            {
                // Matching goes by enum names, so renaming a member changes the word it accepts.
                // The words none and empty also match their own members.
                if (String.Equals(cmd.ToString(), "kUrlCmd" + word, StringComparison.OrdinalIgnoreCase))
                    return cmd;
            }
            return CustomUrlCommand.kUrlCmdNone;
        }

        public string GetAuthTokenFromString(string url)
        {
            int start = url.IndexOf(kTokenParam, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
                return "";
            // The first token= anywhere in the URL is used, ignoring case. The token runs to the
            // next & or the end, so ?token=ab&x=1 gives ab. The text is not URL-decoded, and no
            // match gives an empty string.
            return url.Substring(start + kTokenParam.Length).Split('&')[0];
        }
    }
}
