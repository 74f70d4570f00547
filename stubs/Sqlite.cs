// Stand-ins for two SQLite kits, both handing on to the sqlite-net package (sqlite-net-pcl):
// SQLite4Unity3d, which is sqlite-net under another namespace, and the query kit that CategoryAdd uses
// (SqliteDatabase, DataTable, DataRow), which runs its queries through sqlite-net's SQLite3 statement calls.
using System.Collections.Generic;
using SQLite;

namespace SQLite4Unity3d
{
	public class SQLiteConnection : SQLite.SQLiteConnection
	{
		public SQLiteConnection (string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks)
			: base (databasePath, openFlags, storeDateTimeAsTicks) { }
	}
}

public class DataRow
{
	Dictionary<string, object> values = new Dictionary<string, object> ();

	public object this [string column] {
		get => values [column];
		set => values [column] = value;
	}
}

public class DataTable
{
	public List<DataRow> Rows = new List<DataRow> ();
}

public class SqliteDatabase
{
	SQLiteConnection connection;

	public void Open (string path) => connection = new SQLiteConnection (path);

	public DataTable ExecuteQuery (string query)
	{
		DataTable table = new DataTable ();
		var statement = SQLite3.Prepare2 (connection.Handle, query);
		try {
			SQLite3.Result result;
			while ((result = SQLite3.Step (statement)) == SQLite3.Result.Row) {
				DataRow row = new DataRow ();
				for (int i = 0; i < SQLite3.ColumnCount (statement); i++)
					row [SQLite3.ColumnName16 (statement, i)] = Value (statement, i);
				table.Rows.Add (row);
			}
			if (result != SQLite3.Result.Done)
				throw SQLiteException.New (result, SQLite3.GetErrmsg (connection.Handle));
		} finally {
			SQLite3.Finalize (statement);
		}
		return table;
	}

	static object Value (SQLitePCL.sqlite3_stmt statement, int column)
	{
		switch (SQLite3.ColumnType (statement, column)) {
		case SQLite3.ColType.Integer: return SQLite3.ColumnInt64 (statement, column);
		case SQLite3.ColType.Float: return SQLite3.ColumnDouble (statement, column);
		case SQLite3.ColType.Text: return SQLite3.ColumnString (statement, column);
		case SQLite3.ColType.Blob: return SQLite3.ColumnByteArray (statement, column);
		default: return null;
		}
	}

	public void Close () => connection.Close ();
}
