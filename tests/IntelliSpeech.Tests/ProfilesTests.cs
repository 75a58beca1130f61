/*
 * Queries ProfileDb2Manager.Instance directly, and ProfileManager through the id lists in
 * Settings.Default, without starting a form. Output types are database numbers here: the expected
 * lists show 1 as laptop speakers, 2 as desktop speakers and 3 as headphones. The preset names
 * show content 1 as music and 2 as movies.
 */
using System.Collections.Generic;
using System.Linq;
using DPSApp2;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class ProfilesTests
    {
        [Fact]
        public void MakersAndModelsAreThoseOfTheOutputType()
        {
            Assert.Equal("Generic/Generic Laptop Speakers, Veltro/Veltro Book 14", MakersAndModels(1));
            Assert.Equal("Generic/Generic Desktop Speakers, Sonora/Sonora S2", MakersAndModels(2));
            Assert.Equal("Generic/Generic Headphones, Sonora/Sonora H100, Veltro/Veltro Buds", MakersAndModels(3));
        }

        [Fact]
        public void ModelHasMusicAndMoviesPresets()
        {
            ProfileDb2Manager db = ProfileDb2Manager.Instance;
            string model = db.ProfileForId(6).ModelName;
            Assert.Contains("preset=" + model + " Music;", db.ProfileDataForIdContentType(6, 1));
            Assert.Contains("preset=" + model + " Movies;", db.ProfileDataForIdContentType(6, 2));
        }

        [Fact]
        public void ChosenProfilesFollowSettingsIds()
        {
            Settings s = Settings.Default;
            int[] head = s.HeadphoneProfileIds, builtIn = s.BuiltinProfileIds, external = s.ExternalProfileIds;
            try
            {
                // The id 99 names no profile and is expected to be skipped. The other names come
                // out in the order of the ids, 7 before 3, not in database order.
                s.HeadphoneProfileIds = new[] { 7, 99, 3 };
                s.BuiltinProfileIds = new[] { 6 };
                s.ExternalProfileIds = new[] { 5, 2 };
                Assert.Equal("Veltro Buds, Generic Headphones", Names(ProfileManager.HeadphoneProfiles()));
                Assert.Equal("Veltro Book 14", Names(ProfileManager.BuiltInProfiles()));
                Assert.Equal("Sonora S2, Generic Desktop Speakers", Names(ProfileManager.ExternalProfiles()));
            }
            finally
            {
                // The saved arrays go back even when an assert fails, since Settings.Default is
                // shared with the other tests.
                s.HeadphoneProfileIds = head;
                s.BuiltinProfileIds = builtIn;
                s.ExternalProfileIds = external;
            }
        }

        static string MakersAndModels(int outputType)
        {
            ProfileDb2Manager db = ProfileDb2Manager.Instance;
            // Each manufacturer of the type is followed by its models, giving "Maker/Model"
            // entries joined by ", ", for example "Sonora/Sonora S2".
            return string.Join(", ", db.ManufacturersForOutputType(outputType).SelectMany(m =>
                db.ModelsForOutputAndMfr(outputType, m.ManufacturerId).Select(p => m.ManufacturerName + "/" + p.ModelName)));
        }

        static string Names(List<ProfileInfo> profiles) => string.Join(", ", profiles.Select(p => p.ModelName));
    }
}
