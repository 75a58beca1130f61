/*
 * Runs a shipped SQL script once into a private in-memory SQLite database, when the singleton is
 * first touched, and answers read-only queries over it. It can list the manufacturers that have
 * models for an output type, the models of one manufacturer, one profile by id, and the preset
 * text for a profile and content type. Every query goes through Command, which binds named
 * parameters. Profile rows are mapped by ReadProfiles from one shared column list. Images are read
 * from an Images folder beside the script.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using DPSUtils;

namespace DPSApp2
{
    /// <summary>
    /// The profile database: makers, models and their presets, built in memory from the shipped
    /// ProfileData/Profiles.sql. Output types are 1 built-in, 2 external and 3 headphones; content
    /// types 1 music and 2 movies.
    /// </summary>
    class ProfileDb2Manager
    {
        private static readonly string kDataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileData");
        private const string kProfileColumns = "SELECT id, model, description, image FROM profiles";
        /// <summary>
        /// Built by the static initializer, so a missing or bad Profiles.sql throws
        /// TypeInitializationException at the first use of the class, and every later use throws
        /// again.
        /// </summary>
        private static readonly ProfileDb2Manager instance = new ProfileDb2Manager();

        private readonly SQLiteConnection fDbConnection;

        private ProfileDb2Manager()
        {
            // Each connection to :memory: gets its own database, so this one connection must stay
            // open for the life of the process; closing it would lose all the data.
            fDbConnection = new SQLiteConnection("Data Source=:memory:");
            fDbConnection.Open();
            // ExecuteNonQuery runs each statement of the script in turn, creating and filling the
            // tables.
            using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(kDataDir, "Profiles.sql")), fDbConnection))
                cmd.ExecuteNonQuery();
        }

        public static ProfileDb2Manager Instance
        {
            get { return instance; }
        }

        public List<Manufacturer> ManufacturersForOutputType(int outputType)
        {
            List<Manufacturer> makers = new List<Manufacturer>();
            // DISTINCT is needed because the join yields one row per matching profile. Without it,
            // a maker with three headphone models would be listed three times.
            using (SQLiteCommand cmd = Command("SELECT DISTINCT m.id, m.name FROM manufacturers m JOIN profiles p ON p.mfr_id = m.id " +
                "WHERE p.output_type = @type ORDER BY m.name", "@type", outputType))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    makers.Add(new Manufacturer { ManufacturerId = Convert.ToInt32(reader[0]), ManufacturerName = (string)reader[1] });
            }
            return makers;
        }

        public List<ProfileInfo> ModelsForOutputAndMfr(int outputType, int mfrId)
        {
            using (SQLiteCommand cmd = Command(kProfileColumns + " WHERE output_type = @type AND mfr_id = @mfr ORDER BY model",
                "@type", outputType, "@mfr", mfrId))
                return ReadProfiles(cmd);
        }

        public ProfileInfo ProfileForId(int profileId)
        {
            using (SQLiteCommand cmd = Command(kProfileColumns + " WHERE id = @id", "@id", profileId))
            {
                List<ProfileInfo> profiles = ReadProfiles(cmd);
                // An unknown id gives null, which ProfileManager skips; if ids repeated, only the
                // first row would be used.
                return profiles.Count > 0 ? profiles[0] : null;
            }
        }

        // The preset text handed to the driver; null when the profile has none for that content.
        public string ProfileDataForIdContentType(int profileId, int contentType)
        {
            using (SQLiteCommand cmd = Command("SELECT data FROM presets WHERE profile_id = @id AND content_type = @content",
                "@id", profileId, "@content", contentType))
                return cmd.ExecuteScalar() as string;
        }

        public Image ImageForName(string imageName)
        {
            // Image.FromFile keeps the file locked while the image lives, and throws when the file
            // is missing.
            return Image.FromFile(Path.Combine(kDataDir, "Images", imageName));
        }

        private SQLiteCommand Command(string sql, params object[] namesAndValues)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, fDbConnection);
            // Arguments come in name and value pairs, so their count must be even: Command(sql,
            // "@type", 3, "@mfr", 7) binds @type to 3 and @mfr to 7.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1]);
            return cmd;
        }

        private static List<ProfileInfo> ReadProfiles(SQLiteCommand cmd)
        {
            List<ProfileInfo> profiles = new List<ProfileInfo>();
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The direct string casts require model, description and image to be non-NULL
                    // in every row.
                    profiles.Add(new ProfileInfo
                    {
                        ProfileId = Convert.ToInt32(reader[0]),
                        ModelName = (string)reader[1],
                        Description = (string)reader[2],
                        ImageName = (string)reader[3]
                    });
                }
            }
            return profiles;
        }
    }
}
