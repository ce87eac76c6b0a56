// Test helpers: a new run of the console player with its log, the grid's letters, a level row of the
// test's own, and a web answer on 127.0.0.1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game
{
	public static string Data;
	static Dictionary<FieldInfo, object> statics;

	/// <summary>
	/// A new run of the player on the data folder (a new one when null), with the saved prefs given,
	/// the scripts' statics as a new process has them. Answers the start's log.
	/// </summary>
	public static string Start (string data = null, params string[] prefs)
	{
		if (statics == null) {
			statics = typeof(StringValues).Assembly.GetTypes ().Where (type => !type.ContainsGenericParameters)
				.SelectMany (type => type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where (field => !field.IsInitOnly && !field.IsLiteral).ToDictionary (field => field, field => field.GetValue (null));
		}
		foreach (KeyValuePair<FieldInfo, object> field in statics) {
			Array array = field.Value as Array;
			field.Key.SetValue (null, array != null ? array.Clone () : field.Value is ICollection ? Activator.CreateInstance (field.Value.GetType ()) : field.Value);
		}
		if (data == null && Data != null && Directory.Exists (Data)) {
			Directory.Delete (Data, true);
		}
		Data = data ?? Path.Combine (Path.GetTempPath (), "wordpuzzle-" + Guid.NewGuid ());
		if (prefs.Length > 0) {
			Directory.CreateDirectory (Data);
			File.WriteAllLines (Path.Combine (Data, "PlayerPrefs.txt"), prefs);
		}
		return Log (() => Program.Start (Data));
	}

	public static string Run (params string[] commands)
	{
		return Log (() => Array.ForEach (commands, Program.Command));
	}

	/// <summary>
	/// From home to the level of pack 1.
	/// </summary>
	public static string Play (int level)
	{
		return Run ("call GameHome.PlayGame", "click 1", "click " + level);
	}

	public static string Log (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	public static int Count (string log, string text)
	{
		return Regex.Matches (log, Regex.Escape (text)).Count;
	}

	public static string Prefs ()
	{
		return File.ReadAllText (Path.Combine (Data, "PlayerPrefs.txt"));
	}

	/// <summary>
	/// The letters of the grid's shown cells, row by row.
	/// </summary>
	public static string[] Letters ()
	{
		return GameObject.Find ("Vertical").GetComponentsInChildren<ButtonClick> ().Select (cell => cell.GetComponentInChildren<Text> ().text).ToArray ();
	}

	/// <summary>
	/// The fade image of a pack or level button.
	/// </summary>
	public static Image Fad (string button)
	{
		return GameObject.Find (button).GetComponentsInChildren<Image> ().Last ();
	}

	/// <summary>
	/// Replaces a row of the level data in the run's data folder, where SqliteDatabase copies it first.
	/// </summary>
	public static void Level (int id, string answer, string arrangement)
	{
		new SqliteDatabase ("WordBlocks.sqlite");
		using (SqliteConnection connection = new SqliteConnection ("Data Source=" + Path.Combine (Data, "WordBlocks.sqlite") + ";Pooling=False")) {
			connection.Open ();
			SqliteCommand command = connection.CreateCommand ();
			command.CommandText = "UPDATE WordCubes SET answer = $answer, arrangement = $arrangement WHERE ID = $id";
			command.Parameters.AddWithValue ("$answer", answer);
			command.Parameters.AddWithValue ("$arrangement", arrangement);
			command.Parameters.AddWithValue ("$id", id);
			command.ExecuteNonQuery ();
		}
	}
}

/// <summary>
/// Answers every request on 127.0.0.1 with the status given, HttpClient's proxy pointing there until
/// disposed.
/// </summary>
sealed class Web : IDisposable
{
	TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
	IWebProxy proxy = HttpClient.DefaultProxy;

	public Web (string status)
	{
		listener.Start ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		byte[] answer = Encoding.ASCII.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
		Task.Run (() => {
			try {
				while (true) {
					using (TcpClient client = listener.AcceptTcpClient ()) {
						StreamReader request = new StreamReader (client.GetStream ());
						while (!string.IsNullOrEmpty (request.ReadLine ())) {
						}
						client.GetStream ().Write (answer, 0, answer.Length);
					}
				}
			} catch (Exception) {
			}
		});
	}

	public void Dispose ()
	{
		listener.Stop ();
		HttpClient.DefaultProxy = proxy;
	}
}
