// Stand-in for the framework's System.Data.OleDb classes that 019 calls (the Jet provider can't run here):
// compiled into 019's assembly, it hands each call on to SQLite through Mono.Data.Sqlite. The .mdb files
// that the connection string names are SQLite databases. A query's Jet #date# literals go on as parameters that
// hold the date as those files store it.
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Connection;

        public OleDbConnection(string connectionString)
        {
            // Takes the file after "data source=" and writes its path with this system's separators.
            string path = Regex.Match(connectionString, @"data source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            Connection = new SqliteConnection("Data Source=" + path.Replace('\\', Path.DirectorySeparatorChar) + ";FailIfMissing=True");
        }

        public void Open() => Connection.Open();
        public void Close() => Connection.Close();
        public void Dispose() => Connection.Dispose();
    }

    public class OleDbCommand : IDisposable
    {
        private readonly SqliteCommand command;

        public OleDbCommand(string cmdText, OleDbConnection connection) { command = new SqliteCommand(cmdText, connection.Connection); }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();
        public void Dispose() => command.Dispose();
    }

    public class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            var command = new SqliteCommand(selectConnection.Connection);
            // Jet reads a #date# literal the US way, month first, as the invariant culture does.
            command.CommandText = Regex.Replace(selectCommandText, @"#(\d[^#']*)#", m =>
            {
                string name = "@date" + command.Parameters.Count;
                command.Parameters.AddWithValue(name, DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss"));
                return " " + name + " ";
            });
            adapter = new SqliteDataAdapter(command);
        }

        public int Fill(DataSet dataSet) => adapter.Fill(dataSet);
    }
}
