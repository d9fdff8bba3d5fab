// Drives the game as host/ does: a fresh start with a data folder of the test's own and Random seeded, the typed
// commands, and a few moves that a player makes with the hen's eggs (lay one, catch it or let it fall).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game per instance. Console output, the data variable and the game's static
/// instance are shared, so tests run one at a time.
/// </summary>
sealed class Play : IDisposable
{
	/// <summary>
	/// A fresh folder per instance, so no test reads another's saved prefs or scores.
	/// </summary>
	public readonly string Data = Path.Combine(Path.GetTempPath(), "glumtom-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter m_Out = new StringWriter();
	/// <summary>
	/// Kept so that Dispose can put the console back.
	/// </summary>
	readonly TextWriter m_Console = Console.Out;
	public bool Running = true;

	// saved: PlayerPrefs keys and values saved before the start; scores: lines of the Facebook scores file.
	public Play(string scene = "Splash", Dictionary<string, int> saved = null, params string[] scores)
	{
		Directory.CreateDirectory(Data);
		Environment.SetEnvironmentVariable("GLUMTOM_DATA", Data);
		List<string> lines = new List<string>();
		// Each pair is written as "key<TAB>value". A null dictionary gives an empty prefs file.
		foreach(KeyValuePair<string, int> pair in saved ?? new Dictionary<string, int>()) lines.Add(pair.Key + "\t" + pair.Value);
		File.WriteAllLines(Path.Combine(Data, "PlayerPrefs.txt"), lines);
		File.WriteAllLines(Path.Combine(Data, "scores.txt"), scores);
		// Output is captured before the start so that Do can return only what its commands
		// printed.
		Console.SetOut(m_Out);
		// Seeded before the start. Game relies on this seed for the hen's first try laying
		// nothing.
		UnityEngine.Random.seed = 7;
		Program.Start(scene);
	}

	// From the Splash to a game in that world, with the hen's own laying stopped so that a test lays the eggs.
	public static Play Game(string world = "World1", Dictionary<string, int> saved = null, params string[] scores)
	{
		Play play = new Play("Splash", saved, scores);
		play.Do("wait 2.5", "tap BtnPlay", "tap " + world + "/BtnWorld", "wait 0.2");
		// Only the eggs a test lays with Egg fall from here on.
		GC.StopCoroutine("StartEggLaying");
		Assert.Empty(Engine.Find(typeof(EggBase)));	// with Random seeded so, the hen's first try laid nothing
		return play;
	}

	public static GameController GC { get { return GameController.GetInstance; } }

	// Runs the commands; what they printed.
	public string Do(params string[] commands)
	{
		// Running keeps the result of the last command only.
		int start = m_Out.GetStringBuilder().Length;
		foreach(string command in commands) Running = Program.Command(command);
		return m_Out.ToString().Substring(start);
	}

	public string Show() { return Do("show"); }

	public string Saved { get { return File.ReadAllText(Path.Combine(Data, "PlayerPrefs.txt")); } }

	// Runs frames until the condition holds (at most the seconds given).
	public static void Until(Func<bool> condition, float seconds = 10)
	{
		// This counts 60 frames a second, so the default 10 s gives 600 frames. The assert after
		// the loop fails the test if the condition still doesn't hold.
		for(int frames = Mathf.RoundToInt(seconds * 60); frames > 0 && !condition(); frames--) Engine.Frame();
		Assert.True(condition());
	}

	// The hen lays an egg of that kind; when it falls, the fox stands under it (catch) or far from it, until it lands.
	public static void Egg(int eggTag, bool catchIt)
	{
		// Waiting for no falling egg first makes the egg found after laying the new one.
		Until(() => FallingEgg() == null);
		Hen.GetInstance.LayAnEgg(eggTag);
		Until(() => FallingEgg() != null);
		Transform egg = FallingEgg().transform;
		Transform fox = Fox.Instance.transform;
		// Zeroing the velocity keeps the fox where it is placed.
		fox.GetComponent<Rigidbody>().velocity = Vector3.zero;
		// To miss, the fox goes to the side away from the egg: x -6 when the egg is right of 0,
		// otherwise 6.
		fox.position = new Vector3(catchIt ? egg.position.x : (egg.position.x > 0 ? -6 : 6), fox.position.y, fox.position.z);
		Until(() => FallingEgg() == null);
	}

	static EggBase FallingEgg()
	{
		foreach(EggBase egg in Engine.Find(typeof(EggBase)))
			if(egg.rigidbody.useGravity) return egg;
		return null;
	}

	public void Dispose()
	{
		// The console is restored before asserting, so a failure prints to the real console.
		Console.SetOut(m_Console);
		Assert.Equal(0, Engine.errors);
		Directory.Delete(Data, true);
	}
}
