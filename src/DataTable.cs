/*
 * An in-memory table: Columns names the fields in order, and AddRow turns each positional value
 * array into a DataRow keyed by those names.
 */
using System;
using System.Collections.Generic;

public class DataTable 
{
	public DataTable()
	{
		Columns = new List<string>();
		Rows = new List<DataRow>();
	}

	// support columns collection
	public List<string> Columns 
	{ 
		get; 
		set; 
	}
	public List<DataRow> Rows 
	{ 
		get;
		set; 
	}
	public DataRow this[int row]
	{
		get { return Rows[row]; }
	}

	public void AddRow(object[] values)
	{
		// With three columns, passing two values throws, so Columns must be filled before any row
		// is added.
		if (values.Length != Columns.Count)
		{
			throw new IndexOutOfRangeException("The number of values in the row must match the number of column");
		}

		DataRow row = new DataRow();
		for (int col = 0; col < values.Length; col++)
		{
			row[Columns[col]] = values[col];
		}

		Rows.Add(row);
	}
}
