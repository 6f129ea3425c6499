namespace Devart.Data.SQLite
{
    public class SQLiteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SQLiteConnection(string connectionString) : base(connectionString) { }
    }
}
