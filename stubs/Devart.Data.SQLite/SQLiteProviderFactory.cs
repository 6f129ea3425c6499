// Stand-in for Devart dotConnect for SQLite (Devart.Data.SQLite), which no package registry serves:
// the ADO.NET provider factory that EF6 finds for a SQLiteConnection. Everything is Microsoft.Data.Sqlite.
namespace Devart.Data.SQLite
{
    using System.Data.Common;
    using Microsoft.Data.Sqlite;

    public sealed class SQLiteProviderFactory : DbProviderFactory
    {
        public static readonly SQLiteProviderFactory Instance = new SQLiteProviderFactory();

        private SQLiteProviderFactory()
        {
        }

        public override DbConnection CreateConnection() => new SQLiteConnection();

        public override DbCommand CreateCommand() => new SqliteCommand();

        public override DbParameter CreateParameter() => new SqliteParameter();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new SqliteConnectionStringBuilder();
    }
}
