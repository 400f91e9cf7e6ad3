using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: starts on the menu scene, then runs one typed command at a time. Each
/// input command runs one frame, and one more when that frame asked for a scene, so that it shows.
/// </summary>
public static class Host
{
	public static void Start(string prefsFile)
	{
		if (prefsFile != null)
			PlayerPrefs.UseFile(prefsFile);
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame();
	}

	static void Frame()
	{
		Engine.Frame();
		if (Engine.LoadPending)
			Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "click": Click(words); break;
			case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); Frame(); break;
			case "mouse": Input.MoveMouse(Number(words[1]), Number(words[2])); Frame(); break;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Engine.Step); i > 0 && !Engine.QuitRequested; i--)
					Frame();
				break;
			case "call": Call(words); break;
			case "screen":
				foreach (GUI.Draw draw in GUI.lastPass)
					Console.WriteLine(draw);
				break;
			case "prefs": Prefs(words); break;
			case "show": Show(rest); break;
			case "quit": Engine.QuitRequested = true; break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>Clicks the centre of the Nth button drawn as NAME in the last pass.</summary>
	static void Click(string[] words)
	{
		int n = 1;
		if (words.Length > 2 && int.TryParse(words[^1], out int k))
		{
			n = k;
			words = words[..^1];
		}
		string name = string.Join(" ", words.Skip(1));
		GUI.Draw control = GUI.lastPass.Where(d => d.kind.EndsWith("Button") && d.name == name).Skip(n - 1).FirstOrDefault();
		if (control == null)
		{
			Console.WriteLine("no control drawn as " + name);
			return;
		}
		GUI.Click(control.rect.center);
		Frame();
	}

	/// <summary>The active object of that name, else an inactive one.</summary>
	public static GameObject Find(string name) =>
		GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(g => g.name == name);

	/// <summary>Calls a method of a component, as a scene's UI button or a physics event would.</summary>
	static void Call(string[] words)
	{
		string objectName = string.Join(" ", words[1..^2]);
		Component component = Find(objectName)?.GetComponent(words[^2]);
		MethodInfo method = component?.GetType().GetMethod(words[^1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null)
		{
			Console.WriteLine("no " + words[^2] + "." + words[^1] + " on " + objectName);
			return;
		}
		method.Invoke(component, method.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
		Frame();
	}

	static void Prefs(string[] words)
	{
		if (words.Length < 3)
		{
			foreach (string line in PlayerPrefs.Lines())
				Console.WriteLine(line);
			return;
		}
		string value = string.Join(" ", words.Skip(2));
		if (int.TryParse(value, out int number))
			PlayerPrefs.SetInt(words[1], number);
		else
			PlayerPrefs.SetString(words[1], value);
		PlayerPrefs.Save();
	}

	static void Show(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ",
				c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Text(f.GetValue(c)))));
	}

	static string Text(object value) =>
		value == null ? "null"
		: value is string s ? s
		: value is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]"
		: Convert.ToString(value, CultureInfo.InvariantCulture);
}
