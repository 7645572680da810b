// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono lacks. Each .mdb named by a
// Jet connection string is kept as an SQLite file of the same name, through Mono.Data.Sqlite.
// Only the members this project calls are here; it is compiled as source into each part that uses it.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : DbException
    {
        public OleDbException(string message) : base(message) { }
    }

    public enum OleDbType { Integer, Double, Decimal, WChar, VarChar, Boolean, Date, Variant }

    public class OleDbConnection
    {
        internal SqliteConnection sqlite;

        public string ConnectionString { get; set; }

        public void Open()
        {
            string file = null;
            // Jet strings quote values that hold ';', so split only outside quotes.
            foreach (Match m in Regex.Matches(ConnectionString, "([^=;]+)=(\"[^\"]*\"|[^;]*)"))
                if (m.Groups[1].Value.Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    file = m.Groups[2].Value.Trim('"').Replace('\\', '/');
            // Only Data Source is read from the string. The password keys and every other Jet key
            // are ignored here, while the Jet provider applies them.
            if (file == null || !File.Exists(file))
                throw new OleDbException("Could not find file '" + file + "'.");
            sqlite = new SqliteConnection("Data Source=" + file + ";Version=3");
            sqlite.Open();
        }

        public void Close()
        {
            if (sqlite != null) sqlite.Close();
        }
    }

    public class OleDbParameter
    {
        /// <summary>
        /// The OleDbType argument is dropped. In System.Data.OleDb it sets the parameter's
        /// OleDbType.
        /// </summary>
        public OleDbParameter(string name, OleDbType type) { ParameterName = name; }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter p = new OleDbParameter(name, OleDbType.VarChar);
            p.Value = value;
            Add(p);
            return p;
        }

        public OleDbParameter this[string name]
        {
            // A name that no parameter has gives null here. OleDbParameterCollection throws
            // IndexOutOfRangeException instead.
            get { return Find(p => p.ParameterName == name); }
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand() { Parameters = new OleDbParameterCollection(); CommandType = CommandType.Text; }

        public OleDbCommand(string text, OleDbConnection connection) : this() { CommandText = text; Connection = connection; }

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        // Text and parameters are read when the command runs; '?' marks are bound by position.
        internal SqliteCommand ToSqlite()
        {
            string text = Regex.Replace(CommandText, "#([^#]+)#", m =>
                "'" + DateTime.Parse(m.Groups[1].Value, CultureInfo.CurrentCulture).ToString("yyyy-MM-dd HH:mm:ss") + "'");
            SqliteCommand c = new SqliteCommand(text, Connection.sqlite);
            foreach (OleDbParameter p in Parameters)
                c.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            return c;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = ToSqlite()) return c.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand c = ToSqlite()) return c.ExecuteScalar();
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter() { }

        public OleDbDataAdapter(string selectText, OleDbConnection connection) { SelectCommand = new OleDbCommand(selectText, connection); }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string tableName)
        {
            using (SqliteCommand c = SelectCommand.ToSqlite()) return new SqliteDataAdapter(c).Fill(dataSet, tableName);
        }

        public int Fill(DataTable table)
        {
            using (SqliteCommand c = SelectCommand.ToSqlite()) return new SqliteDataAdapter(c).Fill(table);
        }
    }
}
