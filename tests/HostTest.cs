using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the console host with its output captured, and types commands into it.</summary>
public abstract class HostTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly TextWriter errors = Console.Error;

	protected HostTest()
	{
		Console.SetOut(output);
		Console.SetError(output);
		Program.Start();
	}

	/// <summary>All the host has printed since it started.</summary>
	protected string printed { get { return output.ToString(); } }

	/// <summary>Types the commands and returns what the host printed for them.</summary>
	protected string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Program.Do(command);
		return output.ToString().Substring(start);
	}

	protected static T Find<T>() where T : Component
	{
		return MonoBehaviour.FindObjectOfType(typeof(T)) as T;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Console.SetError(errors);
	}
}
