// The typed commands of the start: each one does what a player's touch, key or wait would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.IO;
using UnityEngine;

public class Commands
{
	readonly TextWriter output;

	// Frames a drag takes (half a second).
	const int DragFrames = 15;

	public Commands(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>Runs one command line; false when the player quits.</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
			case "tap":
				Input.SimulateTouch(new Vector2(Screen.width / 2f, Screen.height / 2f));
				Engine.Frame();
				break;
			case "drag":
				// drag X1 Y1 X2 Y2: a finger drawn across the screen (pixels from the bottom left) over half a second.
				string[] xy = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				float x1, y1, x2, y2;
				if (xy.Length != 5 || !Number(xy[1], out x1) || !Number(xy[2], out y1) || !Number(xy[3], out x2) || !Number(xy[4], out y2))
					goto default;
				Input.SimulateDrag(new Vector2(x1, y1), new Vector2(x2, y2), DragFrames);
				for (int frame = 0; frame <= DragFrames; frame++)
					Engine.Frame();
				break;
			case "click":
				if (words.Length < 2)
					goto default;
				LVEventListener.Send(words[1], string.Join(" ", words, 2, words.Length - 2));
				Engine.Frame();
				break;
			case "send":
				if (words.Length < 3)
					goto default;
				GameObject target = Find(words[1]);
				if (target == null)
					output.WriteLine("No object named " + words[1]);
				else if (words.Length > 3)
					target.SendMessage(words[2], words[3]);
				else
					target.SendMessage(words[2]);
				Engine.Frame();
				break;
			case "type":
				if (words.Length < 3)
					goto default;
				GameObject field = GameObject.Find(words[1]);
				UIInput input = field != null ? field.GetComponent<UIInput>() : null;
				if (input == null)
					output.WriteLine("No text field named " + words[1]);
				else
					input.value = string.Join(" ", words, 2, words.Length - 2);
				Engine.Frame();
				break;
			case "key":
				if (words.Length < 2 || words[1] != "escape")
					goto default;
				Input.SimulateKeyDown(KeyCode.Escape);
				Engine.Frame();
				break;
			case "wait":
				float seconds;
				if (words.Length < 2 || !Number(words[1], out seconds))
					goto default;
				Engine.RunSeconds(seconds);
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("Commands: tap | drag X1 Y1 X2 Y2 | click NAME [PARAM] | send OBJECT METHOD [ARG] | type FIELD TEXT | key escape | wait SECONDS | show | quit");
				break;
		}
		return !Engine.QuitRequested;
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>The named active object; NAME#N is the N-th (from 1) of the active objects so named,
	/// e.g. one row of a list whose rows are all "Row(Clone)".</summary>
	static GameObject Find(string name)
	{
		int hash = name.LastIndexOf('#');
		int n;
		if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out n))
			return GameObject.Find(name);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			if (go.name == name.Substring(0, hash) && --n == 0)
				return go;
		}
		return null;
	}

	/// <summary>The scene's name and the text of every active label (a disabled label is not drawn).</summary>
	public void Show()
	{
		output.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
		{
			if (label.enabled && !string.IsNullOrEmpty(label.text))
				output.WriteLine("  " + label.text.Replace("\n", " / "));
		}
		ShowMonsters();
	}

	/// <summary>In a battle scene, one line per living monster, nearest first: its name, its HP (the gauge's fraction of
	/// its enemy_hp) and where it stands from the hero: the ground distance and the drag on the stick that walks toward it.</summary>
	void ShowMonsters()
	{
		DHPlayerManager hero = (DHPlayerManager)UnityEngine.Object.FindObjectOfType(typeof(DHPlayerManager));
		if (hero == null)
			return;
		Vector3 at = hero.transform.position;
		BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
		var lines = new List<KeyValuePair<float, string>>();
		foreach (EnemyAIBase enemy in UnityEngine.Object.FindObjectsOfType(typeof(EnemyAIBase)))
		{
			if (enemy.isEnemyDie || !enemy.gameObject.activeInHierarchy)
				continue;
			float max = (float)typeof(EnemyAIBase).GetField("enemy_hp", hidden).GetValue(enemy);
			GameObject gauge = (GameObject)typeof(EnemyAIBase).GetField("m_Gauge", hidden).GetValue(enemy);
			float hp = gauge != null ? gauge.GetComponent<UISlider>().value * max : max;
			float dx = enemy.transform.position.x - at.x, dz = enemy.transform.position.z - at.z;
			float distance = Mathf.Sqrt(dx * dx + dz * dz);
			lines.Add(new KeyValuePair<float, string>(distance, string.Format(CultureInfo.InvariantCulture,
				"  * {0} HP {1}/{2}, {3:0.0} m, {4}", enemy.gameObject.name.Replace("(Clone)", ""),
				Mathf.RoundToInt(hp), Mathf.RoundToInt(max), distance, DragToward(at, enemy.transform.position))));
		}
		lines.Sort((a, b) => a.Key.CompareTo(b.Key));
		foreach (KeyValuePair<float, string> line in lines)
			output.WriteLine(line.Value);
	}

	/// <summary>The drag on the stick that walks from one place toward another (DHDungeonController.GetCameraDirection
	/// turned back: the camera's level right and forward as the stick's x and y).</summary>
	public static string DragToward(Vector3 from, Vector3 to)
	{
		Vector3 forward = Camera.main != null ? Camera.main.transform.forward : Vector3.forward;
		Vector3 right = Camera.main != null ? Camera.main.transform.right : Vector3.right;
		forward.y = 0f;
		right.y = 0f;
		forward = forward.normalized;
		right = right.normalized;
		float dx = to.x - from.x, dz = to.z - from.z;
		// The stick (x, y) whose forward * y + right * x points along (dx, dz).
		float det = right.x * forward.z - right.z * forward.x;
		Vector3 stick = new Vector3((dx * forward.z - dz * forward.x) / det, (right.x * dz - right.z * dx) / det, 0f).normalized;
		return "drag 200 200 " + (200 + Mathf.RoundToInt(100 * stick.x)) + " " + (200 + Mathf.RoundToInt(100 * stick.y));
	}
}
