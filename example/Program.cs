using System;

// The host: plays Unity's part (and the phone's) for one scene, on commands from standard input.
public class Program
{
	public static void Main(string[] args)
	{
		bool site = args.Length > 0 && args[0] == "site";
		new Host(site ? Scenes.Site() : Scenes.Lobby(), true).Run(Console.In);
	}
}
