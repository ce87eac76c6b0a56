/*
 * Rows of a DataTable, mapping column name to cell value, where reading a missing column yields
 * null and writing to one adds it.
 */
using System.Collections.Generic;

public class DataRow: Dictionary<string,object>
{
	public DataRow() { }
	public new object this[string column] 
	{
		get 
		{
			// returns null if column does not exist
			if (ContainsKey(column)) 
			{
				return base[column];
			}
			return null;
		}
		set
		{
			if (ContainsKey(column))
			{
				base[column] = value;
			}
			else
			{
				this.Add(column, value);
			}
		}
	}
}
