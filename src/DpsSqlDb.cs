/*
 * Keeps the user's credentials, registration key, machine id and auth token in a local SQLite file
 * in the profiles directory, behind one shared instance. The constructor creates the four tables
 * if they are missing. Every accessor opens the connection when it is not already open, works on
 * the first row of one table and closes it again. Savers update the existing row or insert one
 * when the table is empty, so each table holds one row. Only the credentials pass through RC4 with
 * a fixed pass phrase before storage. Only SQLiteException is caught and traced, giving empty
 * results or a skipped save.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;

namespace DPSApp2
{
    /// <summary>
    /// Used to encrypt and decrypt user data
    /// </summary>
    class DpsSqlDb
    {
        /// <summary>
        /// Built once in the constructor and reused by every call, which opens and closes the
        /// connection around its own work.
        /// </summary>
        private string fConnectionStr;
        private SQLiteConnection fDbConnection;

        /// <summary>
        /// Table names are put into the SQL with string.Format, while every stored value goes
        /// through a command parameter.
        /// </summary>
        private static string kRegv2Pt1TableName = "reggie2Pt1";
        private static string kKeyTableName = "reggie2";
        private static string kMachIdTableName = "reggie3";
        private static string kAuthTableName = "reggie4";
        private static string kHashPass = "YOUR_HASH_PASS";
        private static string kCreateRegTable = "CREATE TABLE IF NOT EXISTS {0}(name TEXT, pwd TEXT)";
        private static string kCreateKeyTable = "CREATE TABLE IF NOT EXISTS {0}(regKey TEXT)";
        private static string kCreateMachIdTable = "CREATE TABLE IF NOT EXISTS {0}(machId TEXT)";
        private static string kCreateAuthTable = "CREATE TABLE IF NOT EXISTS {0}(authToken TEXT)";

        private static readonly DpsSqlDb instance = new DpsSqlDb();

        #region Singelton code
        private DpsSqlDb()
        {
            // ProfilesDir is concatenated directly, so it needs a trailing separator for the file
            // to land inside that folder.
            string dbPath = ProfileManager.ProfilesDir() + "DPSProfileData";

            fConnectionStr = string.Format("Data Source='{0}';Version=3;", dbPath);

            try {
                fDbConnection = new SQLiteConnection(fConnectionStr);

                // Opening creates the database file if it does not exist, and CREATE TABLE IF NOT
                // EXISTS makes these statements do nothing on later runs.
                fDbConnection.Open();
                new SQLiteCommand(string.Format(kCreateRegTable, kRegv2Pt1TableName), fDbConnection).ExecuteNonQuery();
                new SQLiteCommand(string.Format(kCreateKeyTable, kKeyTableName), fDbConnection).ExecuteNonQuery();
                new SQLiteCommand(string.Format(kCreateMachIdTable, kMachIdTableName), fDbConnection).ExecuteNonQuery();
                new SQLiteCommand(string.Format(kCreateAuthTable, kAuthTableName), fDbConnection).ExecuteNonQuery();
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }
        }

        public static DpsSqlDb Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Both outputs start as empty strings, which callers get when the table is empty or a
        /// SQLite error occurs.
        /// </summary>
        public void GetCredentials(out string email, out string password)
        {
            email = "";
            password = "";

            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                // A single Read takes only the first row, the one SaveCredentials keeps updated.
                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kRegv2Pt1TableName), fDbConnection);
                SQLiteDataReader results = cmdLogin.ExecuteReader();

                if (results.Read())
                {
                    email = (string)results["name"];
                    password = (string)results["pwd"];
                    results.Dispose();

                    // decrypt data
                    RC4 rc4 = new RC4(kHashPass);
                    // HexStrToStr followed by EnDeCrypt with the same pass phrase reverses
                    // SaveCredentials' EnDeCrypt-then-StrToHexStr. One RC4 object is reused by
                    // resetting Text before each call.
                    rc4.Text = RC4.HexStrToStr(email);
                    email = rc4.EnDeCrypt();

                    rc4.Text = RC4.HexStrToStr(password);
                    password = rc4.EnDeCrypt();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }
        }

        public void SaveCredentials(string email, string password)
        {
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                //encrypt data
                RC4 rc4 = new RC4(kHashPass);
                rc4.Text = email;
                // Each value is run through EnDeCrypt and then StrToHexStr, which is why
                // GetCredentials converts from hex before decrypting.
                email = RC4.StrToHexStr(rc4.EnDeCrypt());
                rc4.Text = password;
                password = RC4.StrToHexStr(rc4.EnDeCrypt());

                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kRegv2Pt1TableName), fDbConnection);
                SQLiteDataReader results = cmdLogin.ExecuteReader();
                cmdLogin.Dispose();

                // An existing row is overwritten. The UPDATE has no WHERE clause, so it rewrites
                // every row, which keeps the table at one row. In both branches the reader is
                // disposed before the write command is built.
                if (results.Read())
                {
                    results.Dispose();
                    cmdLogin = new SQLiteCommand(string.Format("UPDATE {0} SET name=@name, pwd=@pwd",
                        kRegv2Pt1TableName), fDbConnection);
                    cmdLogin.Parameters.AddWithValue("@name", email ?? "");
                    cmdLogin.Parameters.AddWithValue("@pwd", password ?? "");
                    cmdLogin.ExecuteNonQuery();
                }
                else
                {
                    results.Dispose();
                    cmdLogin = new SQLiteCommand(string.Format("INSERT INTO {0} (name, pwd) VALUES(@name, @pwd)",
                        kRegv2Pt1TableName), fDbConnection);
                    cmdLogin.Parameters.AddWithValue("@name", email ?? "");
                    cmdLogin.Parameters.AddWithValue("@pwd", password ?? "");
                    cmdLogin.ExecuteNonQuery();
                }

                cmdLogin.Dispose();
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }
        }

        /// <summary>
        /// Returns the stored id. On the first call it generates a new GUID string, 36 characters
        /// with hyphens, and stores it so later calls return the same value.
        /// </summary>
        public string GetMachineId()
        {
            string machineId = "";
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kMachIdTableName), fDbConnection);
                SQLiteDataReader results = cmdLogin.ExecuteReader();

                if (results.Read())
                {
                    machineId = (string)results["machId"];
                }
                else
                {
                    // If the INSERT fails with a SQLiteException, the generated GUID is still
                    // returned but not stored, so the next call generates a different one.
                    machineId = System.Guid.NewGuid().ToString();
                    SQLiteCommand cmdLogin2 = new SQLiteCommand(string.Format("INSERT INTO {0} (machId) VALUES(@machId)",
                        kMachIdTableName), fDbConnection);
                    cmdLogin2.Parameters.AddWithValue("@machId", machineId);
                    cmdLogin2.ExecuteNonQuery();
                    cmdLogin2.Dispose();
                }

                results.Dispose();
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }

            return machineId;
        }


        /// <summary>
        /// Returns an empty string when no key has been saved or reading fails.
        /// </summary>
        public string GetRegKey()
        {
            string regKey = "";

            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kKeyTableName), fDbConnection);
                SQLiteDataReader results = cmdLogin.ExecuteReader();

                if (results.Read())
                {
                    regKey = (string)results["regKey"];
                    results.Dispose();
                }
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }

            return regKey;
        }

        /// <summary>
        /// Uses the same read-then-update-or-insert steps as SaveCredentials, without encryption; a
        /// null key is stored as an empty string.
        /// </summary>
        public void SaveRegKey(string regKey)
        {
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kKeyTableName), fDbConnection);

                SQLiteDataReader results = cmdLogin.ExecuteReader();
                cmdLogin.Dispose();

                if (results.Read())
                {
                    results.Dispose();
                    cmdLogin = new SQLiteCommand(string.Format("UPDATE {0} SET regKey=@regKey",
                        kKeyTableName), fDbConnection);
                    cmdLogin.Parameters.AddWithValue("@regKey", regKey ?? "");
                    cmdLogin.ExecuteNonQuery();
                }
                else
                {
                    results.Dispose();
                    cmdLogin = new SQLiteCommand(string.Format("INSERT INTO {0} (regKey) VALUES(@regKey)",
                        kKeyTableName), fDbConnection);
                    cmdLogin.Parameters.AddWithValue("@regKey", regKey ?? "");
                    cmdLogin.ExecuteNonQuery();
                }

                cmdLogin.Dispose();
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }
        }


        /// <summary>
        /// Returns an empty string when no token is stored; the reader and command are disposed
        /// before the connection closes.
        /// </summary>
        public string GetAuthToken()
        {
            string authToken = "";

            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kAuthTableName), fDbConnection);
                SQLiteDataReader results = cmdLogin.ExecuteReader();

                if (results.Read())
                {
                    authToken = (string)results["authToken"];
                }
                results.Dispose();
                cmdLogin.Dispose();
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }

            return authToken;
        }

        /// <summary>
        /// Stores the token as plain text in the single row, updating it if one exists and
        /// inserting otherwise; null becomes an empty string.
        /// </summary>
        public void SaveAuthToken(string token)
        {
            try
            {
                if (fDbConnection.State != System.Data.ConnectionState.Open)
                    fDbConnection.Open();

                SQLiteCommand cmdLogin = new SQLiteCommand(string.Format("SELECT * FROM {0}", kAuthTableName), fDbConnection);

                SQLiteDataReader results = cmdLogin.ExecuteReader();
                cmdLogin.Dispose();

                if (results.Read())
                {
                    results.Dispose();
                    cmdLogin = new SQLiteCommand(string.Format("UPDATE {0} SET authToken=@authToken",
                        kAuthTableName), fDbConnection);
                    cmdLogin.Parameters.AddWithValue("@authToken", token ?? "");
                    cmdLogin.ExecuteNonQuery();
                }
                else
                {
                    results.Dispose();
                    cmdLogin = new SQLiteCommand(string.Format("INSERT INTO {0} (authToken) VALUES(@authToken)",
                        kAuthTableName), fDbConnection);
                    cmdLogin.Parameters.AddWithValue("@authToken", token ?? "");
                    cmdLogin.ExecuteNonQuery();
                }

                cmdLogin.Dispose();
                fDbConnection.Close();
            }
            catch (SQLiteException sqlEx) { Trace.WriteLine(sqlEx.Message); }
        }

    }
}
