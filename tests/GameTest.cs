using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game in its own data folder, as a new process would, and plays it with
/// the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(output);
		Launch();
	}

	/// <summary>
	/// The statics of the game and the stand-ins as they stood before the first launch.
	/// </summary>
	static readonly List<(FieldInfo field, object value)> statics = new List<(FieldInfo, object)>();

	static GameTest()
	{
		foreach (Assembly assembly in new[] { typeof(g).Assembly, typeof(Engine).Assembly })
		{
			foreach (Type t in assembly.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsLiteral && !f.IsInitOnly) statics.Add((f, f.GetValue(null)));
				}
			}
		}
	}

	/// <summary>
	/// Every static back to its first value, then the start, as a new process would.
	/// </summary>
	protected void Launch()
	{
		foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
		Program.Start(folder);
	}

	/// <summary>
	/// Runs the commands and returns what the game printed meanwhile.
	/// </summary>
	protected string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Program.Run(command);
		return output.ToString();
	}

	protected static GameObject Find(string name)
	{
		return Program.Find(name);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}
}
