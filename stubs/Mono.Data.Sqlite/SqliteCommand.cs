// Stand-in for the Mono.Data.Sqlite plug-in: an SQL command run on a SqliteConnection through Microsoft.Data.Sqlite.
using System;

namespace Mono.Data.Sqlite
{
    /// <summary>
    /// Holds the SQL text and the connection. Each ExecuteReader call gets its own underlying
    /// statement, owned by the returned reader, so disposing the command leaves its readers open.
    /// </summary>
    public class SqliteCommand : IDisposable
    {
        public SqliteCommand(string commandText, SqliteConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public SqliteConnection Connection { get; set; }

        public SqliteDataReader ExecuteReader()
        {
            if (Connection == null)
            {
                throw new InvalidOperationException("The command has no connection.");
            }

            Microsoft.Data.Sqlite.SqliteCommand command = Connection.Inner.CreateCommand();
            command.CommandText = CommandText;
            Microsoft.Data.Sqlite.SqliteDataReader reader;
            try
            {
                reader = command.ExecuteReader();
            }
            catch
            {
                command.Dispose();
                throw;
            }
            return new SqliteDataReader(Connection, command, reader);
        }

        public void Dispose()
        {
        }
    }
}
