using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the player as a user would: a fresh PlayerPrefs file, typed commands, the printed output.</summary>
static class Session
{
	public static readonly int Port = GameServer.FreePort();

	static Session()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + Port + "/kupaoserver");
	}

	/// <summary>A fresh PlayerPrefs file (with the given JSON content) and a new device id.</summary>
	public static string FreshPrefs(string json = null)
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		if (json != null) File.WriteAllText(file, json);
		Environment.SetEnvironmentVariable("PLAYER_PREFS_FILE", file);
		Environment.SetEnvironmentVariable("DEVICE_ID", "test-" + Guid.NewGuid().ToString("N"));
		PlayerPrefs.Save();
		return file;
	}

	public static GameServer Server()
	{
		GameServer server = new GameServer(Port);
		server.Start();
		return server;
	}

	/// <summary>Starts the player on a scene with the commands as its input; returns what it printed.</summary>
	public static string Play(string commands, string scene = "Loading")
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Player.Run(new StringReader(commands.Replace("; ", "\n") + "\n"), scene);
		}
		finally
		{
			Console.SetOut(old);
		}
		return output.ToString();
	}

	/// <summary>The world without a scene: a fresh engine and a DataReadWrite singleton.</summary>
	public static DataReadWrite Data()
	{
		Host.Reset();
		return new GameObject("DataReadWrite").AddComponent<DataReadWrite>();
	}
}
