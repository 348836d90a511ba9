using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace GameClient
{
    /// <summary>
    /// Holds one open SQLite database for the modules' InitData calls. Readers returned by
    /// ReadFullTable are never closed by their callers; they stay open on the one connection
    /// until CloseDB, which closes them and the file so the file can be deleted.
    /// </summary>
    public class DbAccess
    {
        SqliteConnection connection;

        public DbAccess()
        {
        }

        /// <summary>
        /// Opens the database file at path, closing any database opened before. Throws an
        /// IOException (the only exception Client.InitData catches) when the file is missing or
        /// is not a readable SQLite database; IsOpen is then false.
        /// </summary>
        public void OpenFromFile(string path)
        {
            CloseDB();
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("No database path given.", "path");
            }
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Database file not found: " + path, path);
            }

            SqliteConnection opened = new SqliteConnection("URI=file:" + path);
            try
            {
                opened.Open();
                // SQLite opens any file lazily; reading the schema makes a non-database fail here.
                SqliteDataReader check = new SqliteCommand("SELECT count(*) FROM sqlite_master", opened).ExecuteReader();
                check.Read();
                check.Close();
            }
            catch (DbException e)
            {
                opened.Close();
                throw new IOException("Not a readable SQLite database: " + path, e);
            }
            catch
            {
                opened.Close();
                throw;
            }
            connection = opened;
        }

        public bool IsOpen()
        {
            return connection != null && connection.State == ConnectionState.Open;
        }

        /// <summary>
        /// Closes every reader still open and the database file. Does nothing when none is open.
        /// </summary>
        public void CloseDB()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// Runs SELECT * on the table (its name quoted as an identifier) and returns the reader,
        /// positioned before the first row.
        /// </summary>
        public SqliteDataReader ReadFullTable(string tableName)
        {
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }
            if (!IsOpen())
            {
                throw new InvalidOperationException("No database is open; call OpenFromFile first.");
            }

            string sql = "SELECT * FROM \"" + tableName.Replace("\"", "\"\"") + "\"";
            return new SqliteCommand(sql, connection).ExecuteReader();
        }
    }

    /// <summary>
    /// Reads a column of the current row by name.
    /// </summary>
    public static class SqliteDataReaderExt
    {
        /// <summary>
        /// The value of the named column, boxed by its declared type (INT → Int32, REAL → Single,
        /// BOOL → Boolean, TEXT → String, ...); DBNull for SQL NULL, so a cast to string of a NULL
        /// column fails: use GetNullableString for columns that may be NULL. Throws
        /// IndexOutOfRangeException for an unknown column.
        /// </summary>
        public static object GetValue(this SqliteDataReader reader, string column)
        {
            return reader.GetValue(reader.GetOrdinal(column));
        }

        /// <summary>
        /// The named column as a string, or null for SQL NULL. A non-text value is given in its
        /// invariant-culture text form.
        /// </summary>
        public static string GetNullableString(this SqliteDataReader reader, string column)
        {
            object value = reader.GetValue(reader.GetOrdinal(column));
            if (value is DBNull)
            {
                return null;
            }
            string text = value as string;
            return text ?? Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
