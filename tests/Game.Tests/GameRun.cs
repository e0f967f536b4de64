using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game as the start runs it (scene table, first scene, typed commands), in a fresh copy
/// of the game's assemblies so that no static state leaks from one test to the next. The data folder
/// is a new temporary folder unless a test passes one (a second start of the same player); so is the
/// game-server folder unless a test passes one as the GAME_SERVER_DIR setting (a server that lasts
/// over starts, or that two players share).
/// </summary>
public sealed class GameRun : IDisposable
{
	sealed class Context : AssemblyLoadContext
	{
		public Context() : base(isCollectible: true) { }

		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return (name.Name == "Game" || name.Name == "Player") && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
		}
	}

	readonly Context context = new Context();
	readonly object commands;
	readonly StringWriter screen = new StringWriter();
	public readonly string DataDir;
	public readonly string ServerDir;
	/// <summary>This run's copy of the game's assembly (the game's scripts and the stand-ins).</summary>
	public readonly Assembly Game;

	// A returning player: title, lobby, Play.
	public static readonly string[] ReturningToTown = { "wait 4", "tap", "wait 6", "click GotoVilleage", "wait 8" };

	public GameRun(string dataDir = null, params (string name, string value)[] settings)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		DataDir = dataDir ?? Directory.CreateTempSubdirectory("game-test-").FullName;
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		foreach (var setting in new[] { "GAME_SERVER_BLACKLIST", "GAME_SERVER_COUPONS", "GAME_SERVER_EVENT", "GAME_SERVER_GIFTS",
			"GAME_SERVER_MAILS", "GAME_SERVER_REFUNDS", "GAME_SERVER_RESTORES", "GAME_SERVER_MASTER_KEYS", "GAME_RESOURCES_DIR", "GAME_SYSTEM_LANGUAGE", "GAME_NETWORK" })
			Environment.SetEnvironmentVariable(setting, settings.FirstOrDefault(s => s.name == setting).value);
		ServerDir = settings.FirstOrDefault(s => s.name == "GAME_SERVER_DIR").value ?? Directory.CreateTempSubdirectory("game-server-").FullName;
		Environment.SetEnvironmentVariable("GAME_SERVER_DIR", ServerDir);
		Game = context.LoadFromAssemblyName(new AssemblyName("Game"));
		Assembly player = context.LoadFromAssemblyName(new AssemblyName("Player"));
		commands = Activator.CreateInstance(player.GetType("Commands"), screen);
		player.GetType("SceneTable").GetMethod("RegisterAll").Invoke(null, null);
		Call("UnityEngine.Engine", "LoadFirstScene", player.GetType("SceneTable").GetField("FirstScene").GetValue(null));
		Call("UnityEngine.Engine", "Frame");
	}

	/// <summary>Types the commands and returns what the `show` commands among them printed.</summary>
	public string Type(params string[] lines)
	{
		screen.GetStringBuilder().Clear();
		MethodInfo run = commands.GetType().GetMethod("Run");
		foreach (string line in lines)
			run.Invoke(commands, new object[] { line });
		return screen.ToString();
	}

	/// <summary>Calls a static method of the game (or its stand-ins) by type and method name.</summary>
	public object Call(string typeName, string method, params object[] args)
	{
		Type type = Game.GetType(typeName, true);
		MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
			.First(x => x.Name == method && x.GetParameters().Length == args.Length
				&& x.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
		try
		{
			return m.Invoke(null, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	public int Int(string key, int fallback = 0) => (int)Call("TPlayerPrefs", "GetInt", key, fallback);
	public string Str(string key) => (string)Call("TPlayerPrefs", "GetString", key, string.Empty);
	public void SetInt(string key, int value) => Call("TPlayerPrefs", "SetInt", key, value);
	public void SetStr(string key, string value) => Call("TPlayerPrefs", "SetString", key, value);
	public string Scene => (string)Call("UnityEngine.Application", "get_loadedLevelName");

	/// <summary>The game's DHGlobal (SingltonBase&lt;DHGlobal&gt;.Instance).</summary>
	public dynamic Global => Game.GetType("SingltonBase`1").MakeGenericType(Game.GetType("DHGlobal")).GetProperty("Instance").GetValue(null);

	/// <summary>A value of one of the game's enums.</summary>
	public object Enum(string type, string name) => System.Enum.Parse(Game.GetType(type), name);

	/// <summary>A static field of the game-server stand-in (GameServer.Server).</summary>
	public FieldInfo ServerField(string field) => Game.GetType("GameServer.Server").GetField(field);

	/// <summary>The requests the server stand-in received (page and form fields).</summary>
	public List<string> ServerLog => (List<string>)ServerField("Log").GetValue(null);

	/// <summary>The active object of that name (GameObject.Find skips inactive ones), or null.</summary>
	public object Find(string name) => Call("UnityEngine.GameObject", "Find", name);

	/// <summary>An object is on screen when GameObject.Find (active objects only) finds it.</summary>
	public bool Showing(string name) => Find(name) != null;

	/// <summary>What the game's own parts post through DHNotificationCenter (a boss's death, the end of a run), posted as they post it.</summary>
	public void Post(string name, object payload)
	{
		object center = Game.GetType("DungeonDLL.DHNotificationCenter").GetField("instance").GetValue(null);
		center.GetType().GetMethod("PostNotification").Invoke(center, new[] { name, payload });
	}

	/// <summary>Quits as the start does: scripts are told and the PlayerPrefs are written to the data folder.</summary>
	public void Dispose()
	{
		Call("UnityEngine.Engine", "Flush");
		context.Unload();
	}
}
