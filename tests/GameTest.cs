using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the host's way, as a new player process would, and plays it with the host's
/// typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	StringWriter output;
	string prefsFile;

	protected GameTest()
	{
		Restart();
	}

	/// <summary>A new start with a PlayerPrefs file holding these lines.</summary>
	protected void Restart(params string[] prefs)
	{
		Engine.Reset();
		foreach (Type t in typeof(GameGUI).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
		if (prefsFile != null)
			File.Delete(prefsFile);
		prefsFile = Path.GetTempFileName();
		File.WriteAllLines(prefsFile, prefs);
		output = new StringWriter();
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		Host.Start(prefsFile);
	}

	/// <summary>Runs the commands and gives what they printed.</summary>
	protected string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Host.Run(command);
		return output.ToString();
	}

	protected static GUI.Draw Drawn(string name) => GUI.lastPass.FirstOrDefault(d => d.name == name);

	protected static GameObject Find(string name) => Host.Find(name);

	protected static T Get<T>(string name) => Find(name).GetComponent<T>();

	protected void StartMap(int map = 1) => Run("click texPlay", "click invisible " + map, "click startStyle");

	/// <summary>Turns the camera by degrees (yaw right, pitch up), then fires; the bullet strikes in the next frame.</summary>
	protected void Fire(float yaw = 0, float pitchUp = 0)
	{
		if (yaw != 0 || pitchUp != 0)
			Run(FormattableString.Invariant($"mouse {yaw / 15} {pitchUp / 15}"));
		Run("click texFire", "wait 0.04");
	}

	public virtual void Dispose()
	{
		File.Delete(prefsFile);
		Assert.Empty(Engine.Errors);
	}
}
