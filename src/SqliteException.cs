/*
 * Exception type carrying only a message, for SQLite database errors.
 */
using System;

public class SqliteException : Exception 
{
	public SqliteException (string message) : base (message) 
	{
	}
	
}
