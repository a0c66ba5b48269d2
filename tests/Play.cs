using System;
using System.IO;
using UnityEngine;

// Starts a scene of the example as a new run of the game would, and plays commands without real pace.
public class Play
{
	public Host host;

	public Play(bool site, string ggType = null)
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		GoogleIAB.Reset();
		Environment.SetEnvironmentVariable("GG_TYPE", ggType);
		Application.platform = RuntimePlatform.Android;
		Application.quitRequested = false;
		LobbyController.firstRun = true;
		LobbyController.summaryPending = LobbyController.parcelFinishedPending = LobbyController.levelUpUnlocksNoticePending = false;
		GameController.cash = 1000;
		GameController.cc = 100;
		ShopItemsSystem._instance = null;
		InteractiveCamera.busy = LoadingController.isLoading = false;
		host = new Host(site ? Scenes.Site() : Scenes.Lobby(), false);
	}

	// Runs the commands as the host reads them, and returns what they printed.
	public string Do(params string[] commands)
	{
		return Output(() => host.Run(new StringReader(string.Join("\n", commands))));
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}
}
