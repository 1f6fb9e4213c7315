// Stand-in for the framework's System.Data.OleDb classes that 019 calls (the Jet provider can't run here):
// compiled into 019's assembly, it hands each call on to SQLite through Mono.Data.Sqlite. The .mdb files
// that the connection string names are SQLite databases. A query's Jet #date# literals, and the quoted dates of an
// INSERT or UPDATE, go on as parameters that hold the date as those files store it.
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

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            command = new SqliteCommand(connection.Connection);
            // In an INSERT or UPDATE, Jet stores a quoted US date (m/d/yyyy, with or without a time) in a date column as a date.
            command.CommandText = Regex.IsMatch(cmdText, @"^\s*(insert|update)\b", RegexOptions.IgnoreCase)
                ? JetDates.Parameters(command, cmdText, @"'(\d{1,2}/\d{1,2}/\d{4}(?: \d{1,2}:\d{2}(?::\d{2})?(?: ?[AP]M)?)?)'") : cmdText;
        }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();
        public void Dispose() => command.Dispose();
    }

    public class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            var command = new SqliteCommand(selectConnection.Connection);
            command.CommandText = JetDates.Parameters(command, selectCommandText, @"#(\d[^#']*)#");
            adapter = new SqliteDataAdapter(command);
        }

        public int Fill(DataSet dataSet) => adapter.Fill(dataSet);
    }

    internal static class JetDates
    {
        /// <summary>
        /// The SQL with each match of the pattern (its first group a date, read the US way, month first, as Jet and the
        /// invariant culture do) in place of a parameter that holds the date as the files store it; a match that is no date stays.
        /// </summary>
        internal static string Parameters(SqliteCommand command, string sql, string pattern)
            => Regex.Replace(sql, pattern, m =>
            {
                if (!DateTime.TryParse(m.Groups[1].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return m.Value;
                string name = "@date" + command.Parameters.Count;
                command.Parameters.AddWithValue(name, date.ToString("yyyy-MM-dd HH:mm:ss"));
                return " " + name + " ";
            });
    }
}
