/*
 * Tests DpsSqlDb against its real database file. Saved credentials must read back unchanged. They
 * must not appear as plain text or plain hex in the reggie2Pt1 table. The machine id must stay the
 * same across calls. The credentials test keeps the stored values and writes them back in finally,
 * so the database is left as found.
 */
using System.Data.SQLite;
using DPSApp2;
using Xunit;

namespace IntelliSpeech.Tests
{
    public class StoredDataTests
    {
        [Fact]
        public void CredentialsRoundTripAndAreStoredEncrypted()
        {
            DpsSqlDb db = DpsSqlDb.Instance;
            // Non-ASCII letters in both values check that the round trip and encoding keep text
            // beyond ASCII intact.
            string email = "zoë@example.com", key = "KEY-1234-ключ", oldEmail, oldKey;
            db.GetCredentials(out oldEmail, out oldKey);
            try
            {
                db.SaveCredentials(email, key);
                string readEmail, readKey;
                db.GetCredentials(out readEmail, out readKey);
                Assert.Equal(new[] { email, key }, new[] { readEmail, readKey });

                using (var conn = new SQLiteConnection("Data Source='" + ProfileManager.ProfilesDir() + "DPSProfileData'"))
                {
                    conn.Open();
                    SQLiteDataReader row = new SQLiteCommand("SELECT name, pwd FROM reggie2Pt1", conn).ExecuteReader();
                    Assert.True(row.Read());
                    string name = (string)row["name"], pwd = (string)row["pwd"];
                    Assert.DoesNotContain("example", name);
                    Assert.NotEqual(RC4.StrToHexStr(email), name);
                    Assert.DoesNotContain("1234", pwd);
                    Assert.NotEqual(RC4.StrToHexStr(key), pwd);
                    // A second Read returning false shows that saving replaces the single row
                    // instead of adding another.
                    Assert.False(row.Read());
                    row.Close();
                }
            }
            finally
            {
                db.SaveCredentials(oldEmail, oldKey);
            }
        }

        [Fact]
        public void MachineIdIsKept()
        {
            string id = DpsSqlDb.Instance.GetMachineId();
            Assert.NotEmpty(id);
            Assert.Equal(id, DpsSqlDb.Instance.GetMachineId());
        }
    }
}
