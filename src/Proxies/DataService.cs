/*
 * Reads and writes the IMS database (PostgreSQL, through Npgsql). Each service keeps one open
 * connection, used under a lock; Refresh replaces it when it is closed or broken. Values are always
 * passed as parameters @p0, @p1, ... in the order given. Rows map to entities by matching column
 * names to property names, case-insensitively.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Proxies
{
    public class DataService
    {
        /// <summary>
        /// Read once, when the class is first used; it is null when App.config has no "IMS"
        /// connection string.
        /// </summary>
        public static string ConnectionString = ConfigurationManager.ConnectionStrings["IMS"]?.ConnectionString;

        /// <summary>
        /// One connection for each service instance, shared by every call and guarded by _lock.
        /// </summary>
        private NpgsqlConnection _connection;
        private readonly object _lock = new object();

        public void Refresh()
        {
            lock (_lock)
            {
                try
                {
                    // A SELECT 1 probe checks the open connection; success keeps it, while a
                    // failure, or a connection that is not open, falls through to a reconnect.
                    if (_connection != null && _connection.State == ConnectionState.Open)
                    {
                        using (var command = new NpgsqlCommand("SELECT 1", _connection))
                            command.ExecuteScalar();
                        return;
                    }
                }
                catch (Exception) { }
                // The old connection is disposed before a new one is opened, and an error from
                // Open reaches the caller.
                _connection?.Dispose();
                _connection = new NpgsqlConnection(ConnectionString);
                _connection.Open();
            }
        }

        private T Run<T>(string sql, object[] args, Func<NpgsqlCommand, T> action)
        {
            lock (_lock)
            {
                // The connection is opened on first use. Refresh takes the same lock again, which
                // a Monitor lock allows on the same thread.
                if (_connection == null)
                    Refresh();
                using (var command = new NpgsqlCommand(sql, _connection))
                {
                    // Each argument binds by position: args[0] becomes @p0, args[1] becomes @p1,
                    // and null becomes DBNull.
                    for (int i = 0; i < args.Length; i++)
                        command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                    return action(command);
                }
            }
        }

        public int Execute(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteNonQuery());
        }

        public object Scalar(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteScalar());
        }

        public DataTable ExecuteSQL(string sql, params object[] args)
        {
            return Run(sql, args, c =>
            {
                var table = new DataTable();
                // Load reads every row before the reader and the lock are released.
                using (var reader = c.ExecuteReader())
                    table.Load(reader);
                return table;
            });
        }

        public List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            var result = new List<T>();
            foreach (DataRow row in ExecuteSQL(sql, args).Rows)
            {
                var item = new T();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // Columns match properties ignoring case, so "customername" fills
                    // CustomerName.
                    var property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    // Columns with no writable property, and null values, are skipped. A value
                    // whose type does not fit the property makes SetValue throw.
                    if (property != null && property.CanWrite && row[column] != DBNull.Value)
                        property.SetValue(item, row[column]);
                }
                result.Add(item);
            }
            return result;
        }

        /// <summary>Inserts or updates the row of the table whose uid is the entity's UID, from the
        /// entity's properties that the table has as columns.</summary>
        public void Save(string table, object entity)
        {
            // Column names come from information_schema for that table name, in any schema.
            var columns = ExecuteSQL("SELECT column_name FROM information_schema.columns WHERE table_name = @p0", table)
                .Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
            // Property names are lowercased before the comparison, so CustomerUID matches the
            // column customeruid.
            var properties = entity.GetType().GetProperties()
                .Where(p => columns.Contains(p.Name.ToLower()) && p.CanRead).ToList();
            var names = properties.Select(p => p.Name.ToLower()).ToList();
            // For uid and name in notes, this builds "INSERT INTO notes (uid, name) VALUES (@p0,
            // @p1) ON CONFLICT (uid) DO UPDATE SET uid = EXCLUDED.uid, name = EXCLUDED.name". The
            // table needs a unique constraint on uid.
            string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) ON CONFLICT (uid) DO UPDATE SET {3}", table,
                string.Join(", ", names), string.Join(", ", names.Select((n, i) => "@p" + i)),
                string.Join(", ", names.Select(n => n + " = EXCLUDED." + n)));
            // Values come from the same property list, in the same order, so each one lines up
            // with its @p index.
            Execute(sql, properties.Select(p => p.GetValue(entity)).ToArray());
        }

        /// <summary>The whole table, for the editable grids; SaveTable writes its changes back.</summary>
        public DataTable GetTable(string table)
        {
            // ORDER BY 1 sorts by the first column, and TableName tells SaveTable which table to
            // write.
            var result = ExecuteSQL("SELECT * FROM " + table + " ORDER BY 1");
            result.TableName = table;
            return result;
        }

        public void SaveTable(DataTable table)
        {
            lock (_lock)
            {
                // The command builder derives INSERT, UPDATE and DELETE from this select, and
                // Update applies each row's state.
                using (var adapter = new NpgsqlDataAdapter("SELECT * FROM " + table.TableName, _connection))
                using (var builder = new NpgsqlCommandBuilder(adapter))
                {
                    adapter.Update(table);
                }
            }
        }
    }
}
