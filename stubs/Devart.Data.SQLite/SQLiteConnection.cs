// Stand-in for Devart dotConnect for SQLite (Devart.Data.SQLite), which no package registry serves.
// The shipped PolSelec.db is NOT encrypted: of a Devart connection string only "Data Source" is kept
// (with |DataDirectory| expanded); Devart's "Encryption", "password" and "Encryption License Key"
// keys, and any other key, are dropped. The file is opened read-write but never created: a missing
// database is an error, not a new empty file.
namespace Devart.Data.SQLite
{
    using System;
    using System.Data.Common;
    using System.IO;
    using Microsoft.Data.Sqlite;

    public class SQLiteConnection : SqliteConnection
    {
        private const string DataDirectoryMacro = "|DataDirectory|";

        public SQLiteConnection()
        {
        }

        public SQLiteConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => base.ConnectionString;
            set => base.ConnectionString = ToSqliteConnectionString(value);
        }

        protected override DbProviderFactory DbProviderFactory => SQLiteProviderFactory.Instance;

        private static string ToSqliteConnectionString(string devartConnectionString)
        {
            if (string.IsNullOrEmpty(devartConnectionString))
                return devartConnectionString;

            var devart = new DbConnectionStringBuilder { ConnectionString = devartConnectionString };
            devart.TryGetValue("Data Source", out var dataSource);
            return new SqliteConnectionStringBuilder
            {
                DataSource = ExpandDataDirectory(dataSource as string),
                Mode = SqliteOpenMode.ReadWrite,
            }.ToString();
        }

        private static string ExpandDataDirectory(string dataSource)
        {
            if (dataSource == null || !dataSource.StartsWith(DataDirectoryMacro, StringComparison.OrdinalIgnoreCase))
                return dataSource;

            var directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            if (string.IsNullOrEmpty(directory))
                directory = AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(directory, dataSource.Substring(DataDirectoryMacro.Length).TrimStart('\\', '/'));
        }
    }
}
