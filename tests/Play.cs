// Plays the example's own scene through its commands, as a player would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and the scripts' statics are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected static readonly string[] Heat = { "tap Door", "tap Fire", "wait 7.5", "tap Fire", "wait 0.6" };
	protected static readonly string[] LoadAndBake = { "press Tray", "drag Oven 0.3", "release", "tap Door", "tap Fire" };
	protected static readonly string White = Color.white.ToString();
	readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// A fresh start of the program: the scripts' statics as they begin, online, this test's saved
	/// data.
	/// </summary>
	protected void Start(params string[] args)
	{
		GlobalData.SelectedIngredients = new[] { 1, 3, 2, 4, 0, 5 };
		GlobalData.SelectedBasket = new[] { 3, 4, 2, 7 };
		GlobalData.SelectedCream = new int[9];
		GlobalData.SelectedCandy = Enumerable.Range(0, 4).Select(i => new List<bool>(new bool[5])).ToArray();
		GlobalData.colorTesto = default(Color);
		GlobalData.numberStage = -1;
		GlobalData.IsFirtsGame = 0;
		GlobalData.CloseObjectRewardedVideo = null;
		GameManager.IsStartGame = true;
		GameManager.IsGameOver = false;
		Engine.SetPrefsFile(prefs);
		Engine.SetNetwork(NetworkReachability.ReachableViaLocalAreaNetwork);
		Console.SetOut(output);
		GameScene.Start(args);
	}

	// Test mode: once loaded, Play opens Stages[stage], GlobalData's defaults standing in before it.
	protected void StartAt(int stage)
	{
		Start("--stage", stage.ToString());
		Do("wait 5.6", "tap Play", "wait 0.6");
	}

	// Stage 5 with the oven hot, the tray in and the bake started.
	protected void StartBaking()
	{
		StartAt(4);
		Do(Heat);
		Do(LoadAndBake);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	// One cream on each cupcake, moving the carousel to the next cream each time.
	protected static void Creams()
	{
		for (int i = 0; i < 4; i++)
		{
			if (i > 0) Do("tap Right", "wait 1");
			Do("press Cream" + i, "drag Cupcake" + i + " 0.3", "release");
		}
	}

	protected string Printed
	{
		get { return output.ToString(); }
	}

	protected static GameObject Find(string name)
	{
		return All(Engine.Roots).First(go => go.name == name);
	}

	protected static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	protected static Image Image(string name)
	{
		return Find(name).GetComponent<Image>();
	}

	static IEnumerable<GameObject> All(IEnumerable<Transform> level)
	{
		return level.SelectMany(t => All(Enumerable.Range(0, t.childCount).Select(t.GetChild)).Prepend(t.gameObject));
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
