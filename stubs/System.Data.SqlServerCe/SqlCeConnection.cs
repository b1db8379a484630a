// Stand-in for System.Data.SqlServerCe.SqlCeConnection of SQL Server Compact 4.0, a Windows-only native
// database engine that no package registry serves. It opens an existing SQLite file through Microsoft.Data.Sqlite.
// A protected stand-in database keeps its password in the one row of the table SqlCePassword (column Password);
// Open refuses any other password, and a database without that table takes only the empty password.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : SqliteConnection
    {
        private const string PasswordTable = "SqlCePassword";

        private readonly string password;

        public SqlCeConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };

            password = builder.TryGetValue("Password", out var value) ? (string)value : string.Empty;

            // Keywords other than Data Source and Password are dropped here, unlike SQL Server
            // Compact, which applies them.
            ConnectionString = new SqliteConnectionStringBuilder
            {
                DataSource = (string)builder["Data Source"],
                Mode = SqliteOpenMode.ReadWrite
            }.ToString();
        }

        public override void Open()
        {
            base.Open();

            if (ReadStoredPassword() != password)
            {
                Close();

                throw new SqliteException("The password of the database is not valid.", SQLitePCL.raw.SQLITE_AUTH);
            }
        }

        public override SqliteCommand CreateCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        private string ReadStoredPassword()
        {
            using (var command = base.CreateCommand())
            {
                command.CommandText = $"SELECT name FROM sqlite_master WHERE type = 'table' AND name = '{PasswordTable}'";

                if (command.ExecuteScalar() == null)
                    return string.Empty;

                command.CommandText = $"SELECT Password FROM {PasswordTable}";

                return command.ExecuteScalar() as string ?? string.Empty;
            }
        }
    }
}
