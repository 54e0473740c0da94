using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game through the host from a fresh save, as a player would, and reads what it printed.
public abstract class GameTest
{
	protected string Log = "";

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	// Steps are typed commands; an Action in between runs at that point, between two commands.
	protected string Play(params object[] steps)
	{
		var output = new StringWriter();
		var log = new StringWriter();
		var (oldOut, oldError) = (Console.Out, Console.Error);
		Console.SetOut(output);
		Console.SetError(log);
		try
		{
			Program.Run(new Script(steps));
		}
		finally
		{
			Console.SetOut(oldOut);
			Console.SetError(oldError);
		}
		Log = log.ToString();
		return output.ToString();
	}

	protected static object[] ToLevel(string level, params object[] steps)
	{
		return new object[] { "click playbtn", "click play", "click " + level }.Concat(steps).ToArray();
	}

	protected static GameObject Obj(string name)
	{
		return Engine.Objects.First(go => go.name == name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Obj(name).GetComponent<T>();
	}

	class Script : TextReader
	{
		readonly Queue<object> steps;

		public Script(object[] steps) { this.steps = new Queue<object>(steps); }

		public override string ReadLine()
		{
			while (steps.Count > 0)
			{
				var step = steps.Dequeue();
				if (step is Action action) action();
				else return (string)step;
			}
			return null;
		}
	}
}
