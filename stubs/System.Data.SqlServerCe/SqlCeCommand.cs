// Stand-in for System.Data.SqlServerCe.SqlCeCommand of SQL Server Compact 4.0 (see SqlCeConnection):
// a SQLite command that drops the T-SQL table hint WITH(NOLOCK), which SQLite does not know.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : SqliteCommand
    {
        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = value?.Replace("WITH(NOLOCK)", string.Empty); }
        }
    }
}
