using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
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

	/// <summary>Waits (the hero standing still) up to that many seconds until `done` holds for the screen; returns it.</summary>
	public string Until(Func<string, bool> done, int seconds)
	{
		string screen = Type("show");
		for (int i = 0; i < seconds && !done(screen); i++)
			screen = Type("wait 1", "show");
		return screen;
	}

	/// <summary>Distance on the ground.</summary>
	static double Flat(dynamic a, dynamic b) => Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z));

	/// <summary>The nearest living monster of the screen's list (`show` lines "  * NAME HP CUR/MAX, D.D m, drag 200 200 X Y",
	/// nearest first): its distance, and the drag that pushes the stick toward it (null when none is about).</summary>
	public static string Nearest(string screen, out double distance)
	{
		Match line = Regex.Match(screen, @"\n  \* .*, (\d+\.\d) m, (drag 200 200 -?\d+ -?\d+)");
		distance = line.Success ? double.Parse(line.Groups[1].Value, CultureInfo.InvariantCulture) : double.MaxValue;
		return line.Success ? line.Groups[2].Value : null;
	}

	/// <summary>A drag on the joystick toward a point of the world (away from it), for the random portal, which the
	/// screen does not list: the start's drag toward a place, as a player looking at the screen pushes the stick. The
	/// hero runs that way for the half second of the drag.</summary>
	void Drag(dynamic to, bool away)
	{
		dynamic hero = ((dynamic)Find("Player(Clone)")).transform.position;
		Type((string)commands.GetType().GetMethod("DragToward").Invoke(null, new object[] { hero, away ? hero * 2f - to : to }), "wait 0.2");
	}

	/// <summary>
	/// A player's hands until `done` holds for the screen (or the steps run out); returns the screen then. A talk
	/// waiting for a touch is tapped on (its glowing-button line touched once: the rage gauge's unlimited mode), as is
	/// the screen while the hero or the attack button is away; else the attack button is pressed twice while a monster
	/// stands within reach (README's rule), the stick pushed toward the nearest monster, or with none about into the
	/// random portal once it is open (out of it first if he stands there), else up (the way ahead).
	/// </summary>
	public string Fight(Func<string, bool> done, int steps = 400)
	{
		bool touched = false, released = true;
		string screen = Type("show");
		for (int i = 0; i < steps && !done(screen); i++, screen = Type("show"))
		{
			if (screen.Contains("glowing") && !touched)
			{
				touched = true;
				Type("send m_BackGroundTrans OnPress true", "send m_BackGroundTrans OnPress false", "wait 1");
				continue;
			}
			if (screen.Contains("Touch the screen") || !Showing("m_Attack_Basic") || !Showing("Player(Clone)"))
			{
				// A talk hides the attack button: a press it cut short is let go once it is back.
				Type("tap", "wait 1");
				released = false;
				continue;
			}
			if (!released)
			{
				released = true;
				Type("send m_Attack_Basic OnPress false");
			}
			double distance;
			string drag = Nearest(screen, out distance);
			dynamic portal = Find("DHRndDungeonPortal");
			if (drag != null && distance < 2)
				for (int press = 0; press < 2; press++)
					Type("send m_Attack_Basic OnPress true", "wait 0.9", "send m_Attack_Basic OnPress false", "wait 0.1");
			else if (drag != null)
				Type(drag, "wait 0.2");
			else if (portal != null && portal.GetComponent("DHRndDungeonPortal").m_Portal.activeSelf)
				Drag(portal.transform.position, Flat(portal.transform.position, ((dynamic)Find("Player(Clone)")).transform.position) < 1.5);
			else
				Type("drag 200 200 200 300", "wait 0.2");
		}
		return screen;
	}

	/// <summary>Quits as the start does: scripts are told and the PlayerPrefs are written to the data folder.</summary>
	public void Dispose()
	{
		Call("UnityEngine.Engine", "Flush");
		context.Unload();
	}
}
