/*
 * Reads a level's word and grouping from the WordBlocks database by ID, and can insert rows into a
 * separate word table. Each call opens its own SqliteDatabase.
 */
using UnityEngine;

public class SqliteManager {

	public SqliteManager(){
	}

	public void SetSqliteString(int id, string word, string grouping){
		SqliteDatabase sqlDB = new SqliteDatabase("WORDACADEMY.sqlite");
		string query = "INSERT INTO WORDTABLE (ID,WORD,GROUPING) VALUES ('"+id+"','"+EscapeSql(word)+"','"+EscapeSql(grouping)+"');";
		try{
			sqlDB.ExecuteNonQuery(query);
			Debug.Log("Row Inseted  "+id);
		}catch{
			Debug.LogWarning("DB ERROR  "+id+" Word = "+word);
		}
	}

	private static string EscapeSql(string value){
		// Doubling single quotes keeps them inside the SQL literal: "it's" becomes "it''s".
		return value == null ? null : value.Replace("'", "''");
	}

	public string GetWordString(int ID){
		string word1 = string.Empty;
		SqliteDatabase sqlDB = new SqliteDatabase("WordBlocks.sqlite");
		string query = "SELECT *FROM WordCubes WHERE ID="+ID;
		DataTable dt=sqlDB.ExecuteQuery (query);
		// If several rows match, the last one's value wins; if none match, the empty string is
		// returned.
		foreach (DataRow row in dt.Rows){
			word1=row ["answer"].ToString();
		}

		return word1;
	}

	public string GetGroupingString(int ID){
		string grouping = string.Empty;
		SqliteDatabase sqlDB = new SqliteDatabase("WordBlocks.sqlite");
		string query = "SELECT *FROM WordCubes WHERE ID="+ID;
		DataTable dt=sqlDB.ExecuteQuery (query);
		foreach (DataRow row in dt.Rows){
			grouping=row ["arrangement"].ToString();
		}
		return grouping;
	}
}
