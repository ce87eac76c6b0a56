// Stand-in for the SqliteDatabase class of the SQLite kit whose DataTable, DataRow and SqliteException
// are in src/: it hands on to Microsoft.Data.Sqlite. The database is persistentDataPath/name, copied
// there from streamingAssetsPath the first time.
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

public class SqliteDatabase
{
	string path;

	public SqliteDatabase (string dbName)
	{
		path = Path.Combine (Application.persistentDataPath, dbName);
		if (!File.Exists (path)) {
			File.Copy (Path.Combine (Application.streamingAssetsPath, dbName), path);
		}
	}

	/// <summary>
	/// The columns as SQLite names them; NULL is null.
	/// </summary>
	public DataTable ExecuteQuery (string query)
	{
		DataTable table = new DataTable ();
		Execute (query, command => {
			using (SqliteDataReader reader = command.ExecuteReader ()) {
				for (int i = 0; i < reader.FieldCount; i++) {
					table.Columns.Add (reader.GetName (i));
				}
				while (reader.Read ()) {
					object[] values = new object[reader.FieldCount];
					for (int i = 0; i < values.Length; i++) {
						values [i] = reader.IsDBNull (i) ? null : reader.GetValue (i);
					}
					table.AddRow (values);
				}
			}
		});
		return table;
	}

	public void ExecuteNonQuery (string query)
	{
		Execute (query, command => command.ExecuteNonQuery ());
	}

	void Execute (string query, Action<SqliteCommand> run)
	{
		try {
			using (SqliteConnection connection = new SqliteConnection ("Data Source=" + path + ";Pooling=False")) {
				connection.Open ();
				SqliteCommand command = connection.CreateCommand ();
				command.CommandText = query;
				run (command);
			}
		} catch (Microsoft.Data.Sqlite.SqliteException e) {
			throw new global::SqliteException (e.Message);
		}
	}
}
