/*
 * Turns the profile ids stored in the settings for each output type into profile records from the
 * profile database. It also provides the per-user application data folder, creating it on demand.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DPSApp2
{
    /// <summary>
    /// The per-user data folder and the profiles chosen for each output type.
    /// </summary>
    static class ProfileManager
    {
        public static string ProfilesDir()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorsaren", "DPS2");
            // CreateDirectory does nothing when the folder already exists, so repeated calls are
            // harmless.
            Directory.CreateDirectory(dir);
            // The trailing separator lets callers append a file name directly.
            return dir + Path.DirectorySeparatorChar;
        }

        public static List<ProfileInfo> HeadphoneProfiles()
        {
            return ProfilesForIds(Properties.Settings.Default.HeadphoneProfileIds);
        }

        public static List<ProfileInfo> BuiltInProfiles()
        {
            return ProfilesForIds(Properties.Settings.Default.BuiltinProfileIds);
        }

        public static List<ProfileInfo> ExternalProfiles()
        {
            return ProfilesForIds(Properties.Settings.Default.ExternalProfileIds);
        }

        private static List<ProfileInfo> ProfilesForIds(int[] ids)
        {
            List<ProfileInfo> profiles = new List<ProfileInfo>();
            // Results keep the order of the stored ids. An id the database lacks is dropped, so
            // the list can be shorter than the setting.
            foreach (int id in ids)
            {
                ProfileInfo profile = ProfileDb2Manager.Instance.ProfileForId(id);
                if (profile != null)
                    profiles.Add(profile);
            }
            return profiles;
        }
    }
}
