using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the program for each test: the game's and the engine's statics as a new
/// process has them, saved data in a file of the test's own, the example's scene built and its
/// first frame run, and the engine log caught.
/// </summary>
public abstract class Scene : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	protected readonly string prefs = Path.GetTempFileName();

	protected Scene()
	{
		File.Delete(prefs);
		Start();
	}

	/// <summary>The engine's and the game's statics as the program starts, taken once.</summary>
	static Dictionary<FieldInfo, object> pristine;

	protected void Start()
	{
		pristine ??= typeof(gameControl).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var field in pristine)
			field.Key.SetValue(null, field.Value is Array array ? array.Clone() : field.Value is ICollection ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
		PlayerPrefs.path = prefs;
		Console.SetError(log);
		Host.Build();
		Do("wait 1");
	}

	protected static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	protected static GameObject Named(string name) { return Engine.SceneObjects().FirstOrDefault(g => g.name == name); }

	protected string Do(string line)
	{
		string screen = Host.Do(line);
		Assert.DoesNotContain("error:", screen);
		return screen;
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
