// Stand-in for the Mono.Data.Sqlite plug-in: a forward-only reader that types values by declared column type, as Mono does.
using System;
using System.Globalization;
using MsSqlite = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    /// <summary>
    /// Reads the rows of one query. GetValue boxes by the column's declared type as Mono's
    /// provider does, not by SQLite's storage class: INT → Int32, INTEGER/BIGINT → Int64,
    /// REAL → Single, FLOAT/DOUBLE → Double, BOOL/BOOLEAN/BIT → Boolean,
    /// TEXT/VARCHAR/CHAR/NVARCHAR/NCHAR/NTEXT → String (a length such as VARCHAR(20) is ignored),
    /// SQL NULL → DBNull. Any other declared type gives the storage-class value
    /// (Int64, Double, String or byte[]). A column with no declared type reports its storage class
    /// as its type (so REAL storage gives Single there too).
    /// </summary>
    public class SqliteDataReader : IDisposable
    {
        readonly SqliteConnection connection;
        MsSqlite.SqliteCommand command;
        MsSqlite.SqliteDataReader inner;

        internal SqliteDataReader(SqliteConnection connection, MsSqlite.SqliteCommand command, MsSqlite.SqliteDataReader inner)
        {
            this.connection = connection;
            this.command = command;
            this.inner = inner;
            connection.AddReader(this);
        }

        public bool Read()
        {
            return Inner.Read();
        }

        /// <summary>
        /// The index of the named column (an exact match first, then ignoring case).
        /// Throws IndexOutOfRangeException naming the column if there is none.
        /// </summary>
        public int GetOrdinal(string name)
        {
            try
            {
                return Inner.GetOrdinal(name);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new IndexOutOfRangeException("No column named '" + name + "' in this result.");
            }
        }

        public bool IsDBNull(int i)
        {
            return Inner.IsDBNull(i);
        }

        public object GetValue(int i)
        {
            MsSqlite.SqliteDataReader reader = Inner;
            if (reader.IsDBNull(i))
            {
                return DBNull.Value;
            }

            string declared = reader.GetDataTypeName(i);
            switch (declared == null ? string.Empty : declared.Trim().ToUpperInvariant())
            {
                case "INT":
                    return reader.GetInt32(i);

                case "INTEGER":
                case "BIGINT":
                    return reader.GetInt64(i);

                case "REAL":
                    return reader.GetFloat(i);

                case "FLOAT":
                case "DOUBLE":
                    return reader.GetDouble(i);

                case "BOOL":
                case "BOOLEAN":
                case "BIT":
                    return GetBooleanValue(reader, i);

                case "TEXT":
                case "VARCHAR":
                case "CHAR":
                case "NVARCHAR":
                case "NCHAR":
                case "NTEXT":
                    return reader.GetString(i);

                default:
                    return reader.GetValue(i);
            }
        }

        /// <summary>
        /// Closes the reader and frees its statement. Calling it again does nothing.
        /// </summary>
        public void Close()
        {
            if (inner == null)
            {
                return;
            }

            inner.Dispose();
            inner = null;
            command.Dispose();
            command = null;
            connection.RemoveReader(this);
        }

        public void Dispose()
        {
            Close();
        }

        MsSqlite.SqliteDataReader Inner
        {
            get
            {
                if (inner == null)
                {
                    throw new InvalidOperationException("The reader is closed.");
                }
                return inner;
            }
        }

        static bool GetBooleanValue(MsSqlite.SqliteDataReader reader, int i)
        {
            // Numbers are true when non-zero; text may also spell "true" or "false".
            if (reader.GetFieldType(i) == typeof(string))
            {
                string text = reader.GetString(i).Trim();
                bool flag;
                if (bool.TryParse(text, out flag))
                {
                    return flag;
                }
                double number;
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number != 0;
            }
            if (reader.GetFieldType(i) == typeof(double))
            {
                return reader.GetDouble(i) != 0;
            }
            return reader.GetInt64(i) != 0;
        }
    }
}
