using System;
using System.Data.SqlClient;
using System.IO;
using SqlServerStandIn;

namespace RestoreDB.Tests
{
    /// <summary>
    /// The SQL Server stand-in from stubs/, serving a data folder with an empty Sk1 database and
    /// the login sa/pw to every test.
    /// </summary>
    internal static class StandIn
    {
        public static readonly string DataFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RestoreDB.Tests." + Guid.NewGuid())).FullName;
        private static readonly SqlServer Server = StartServer();

        private static SqlServer StartServer()
        {
            File.WriteAllText(Path.Combine(DataFolder, "Sk1.mdf"), "");
            SqlServer server = new SqlServer(DataFolder, "sa", "pw", 0);
            server.Start();
            return server;
        }

        public static string DataSource
        {
            get { return "localhost," + Server.Port; }
        }

        /// <summary>
        /// Saves the connection string the program's queries use, as its settings dialog does.
        /// </summary>
        public static void Login()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = DataSource;
            builder.InitialCatalog = "Sk1";
            builder.UserID = "sa";
            builder.Password = "pw";
            ConfigSettings.WriteSetting("connectionString", builder.ConnectionString);
        }

        /// <summary>
        /// Writes a backup file in the stand-in's format, one set for each finish date and data.
        /// </summary>
        public static string Backup(string dataFile, params string[] finishDatesAndData)
        {
            string file = Path.Combine(DataFolder, Guid.NewGuid() + ".bak");
            using (StreamWriter writer = new StreamWriter(file))
            {
                for (int i = 0; i < finishDatesAndData.Length; i += 2)
                {
                    writer.WriteLine("[BackupSet]\nDatabaseName=Sk1\nDataFile=" + dataFile + "\nLogFile=Sk1_Log");
                    writer.WriteLine("BackupFinishDate=" + finishDatesAndData[i] + "\n[Data]\n" + finishDatesAndData[i + 1]);
                }
            }
            return file;
        }
    }
}
