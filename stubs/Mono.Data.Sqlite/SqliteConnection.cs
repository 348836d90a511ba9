// Stand-in for the Mono.Data.Sqlite plug-in: a connection to an SQLite file, handing on to Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using MsSqlite = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    /// <summary>
    /// A connection to one SQLite database file. Takes Mono's "URI=file:&lt;path&gt;" or
    /// "Data Source=&lt;path&gt;" connection strings (other keys are ignored) and always opens without
    /// pooling, so the file can be deleted once Close has returned. Creates the file if it is
    /// missing, as Mono's provider does. Several readers may stay open at once; Close closes them.
    /// </summary>
    public class SqliteConnection : IDisposable
    {
        readonly string dataSource;
        readonly List<SqliteDataReader> openReaders = new List<SqliteDataReader>();
        MsSqlite.SqliteConnection inner;

        public SqliteConnection(string connectionString)
        {
            ConnectionString = connectionString;
            dataSource = ParseDataSource(connectionString);
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State
        {
            get
            {
                return inner == null ? ConnectionState.Closed : inner.State;
            }
        }

        public void Open()
        {
            if (inner != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            if (string.IsNullOrEmpty(dataSource))
            {
                throw new ArgumentException("The connection string names no data source: " + ConnectionString);
            }

            MsSqlite.SqliteConnectionStringBuilder builder = new MsSqlite.SqliteConnectionStringBuilder();
            builder.DataSource = dataSource;
            builder.Mode = MsSqlite.SqliteOpenMode.ReadWriteCreate;
            builder.Pooling = false;

            MsSqlite.SqliteConnection connection = new MsSqlite.SqliteConnection(builder.ToString());
            try
            {
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            inner = connection;
        }

        /// <summary>
        /// Closes every reader still open on this connection, then the file. Does nothing if the
        /// connection is not open.
        /// </summary>
        public void Close()
        {
            foreach (SqliteDataReader reader in openReaders.ToArray())
            {
                reader.Close();
            }
            openReaders.Clear();

            if (inner != null)
            {
                inner.Close();
                inner.Dispose();
                inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        internal MsSqlite.SqliteConnection Inner
        {
            get
            {
                if (inner == null)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return inner;
            }
        }

        internal void AddReader(SqliteDataReader reader)
        {
            openReaders.Add(reader);
        }

        internal void RemoveReader(SqliteDataReader reader)
        {
            openReaders.Remove(reader);
        }

        static string ParseDataSource(string connectionString)
        {
            if (connectionString == null)
            {
                return null;
            }

            string result = null;
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }

                string key = part.Substring(0, eq).Replace(" ", string.Empty).Trim().ToLowerInvariant();
                string value = part.Substring(eq + 1).Trim();
                if (key == "uri")
                {
                    if (value.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    {
                        value = value.Substring("file://".Length);
                    }
                    else if (value.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                    {
                        value = value.Substring("file:".Length);
                    }
                    result = value;
                }
                else if (key == "datasource")
                {
                    result = value;
                }
            }
            return result;
        }
    }
}
