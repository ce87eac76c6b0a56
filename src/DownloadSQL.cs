/*
 * Fetches the word and grouping for the current level, upper-cased, into static fields that other
 * scripts read.
 */
using UnityEngine;

public class DownloadSQL {
	public static string WordOfGame=string.Empty;
	public static string GroupingOfGame=string.Empty;
	int less_length;
	SqliteManager sqlManager = new SqliteManager();
	public static string aldelin=string.Empty;

	public void DownloadFromSQL(){
		// Database IDs are one higher than CurrentLevel, so level 0 reads row 1.
		WordOfGame = sqlManager.GetWordString (StringValues.CurrentLevel+1).ToUpper();
		GroupingOfGame = sqlManager.GetGroupingString (StringValues.CurrentLevel+1).ToUpper();

	}
}
