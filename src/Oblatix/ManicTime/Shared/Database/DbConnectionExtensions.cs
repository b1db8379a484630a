/*
 * Extensions on DbConnection: open with retries, run a scalar query converted to T, and stream
 * every row of a query as an object array. Both query helpers build their command through
 * CreateCommand, which binds named parameters and maps null values to DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Threading;

namespace Oblatix.ManicTime.Shared.Database
{
    public static class DbConnectionExtensions
    {
        private const int OpenAttempts = 3;
        private static readonly TimeSpan OpenRetryDelay = TimeSpan.FromMilliseconds(100);

        public static void OpenConnectionWithRetry(this DbConnection connection)
        {
            // With OpenAttempts at 3, attempts 1 and 2 catch a DbException and sleep 100 ms. On
            // attempt 3 the filter is false, so the exception propagates. Exceptions that are not
            // a DbException are never retried.
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    connection.Open();
                    return;
                }
                catch (DbException) when (attempt < OpenAttempts)
                {
                    Thread.Sleep(OpenRetryDelay);
                }
            }
        }

        public static T ExecuteScalar<T>(this DbConnection connection, string sql, params KeyValuePair<string, object>[] parameters)
        {
            // The command is disposed when this method returns. The connection must already be
            // open.
            using (var command = CreateCommand(connection, sql, parameters))
            {
                var value = command.ExecuteScalar();

                // A query with no rows returns null, and a NULL column returns DBNull. Both become
                // default(T), for example 0 for int or null for int?.
                if (value == null || value is DBNull)
                    return default(T);

                // A nullable target converts to its underlying type, so int? from a long 5 becomes
                // 5. The invariant culture keeps string-to-number parsing independent of the
                // machine's locale.
                return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Lazily evaluated: the query runs only when enumeration starts. The reader and command
        /// are disposed when enumeration finishes or the enumerator is disposed early.
        /// </summary>
        public static IEnumerable<object[]> ReadAll(this DbConnection connection, string sql)
        {
            using (var command = CreateCommand(connection, sql))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A new array is made for each row, so callers can keep earlier rows while
                    // reading on.
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    yield return row;
                }
            }
        }

        private static DbCommand CreateCommand(DbConnection connection, string sql, params KeyValuePair<string, object>[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;

            foreach (var parameter in parameters)
            {
                var dbParameter = command.CreateParameter();
                dbParameter.ParameterName = parameter.Key;
                // A null value is sent as DBNull.Value, the database null.
                dbParameter.Value = parameter.Value ?? DBNull.Value;
                command.Parameters.Add(dbParameter);
            }

            return command;
        }
    }
}
