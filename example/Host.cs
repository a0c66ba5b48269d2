/*
 * Drives a scene from text commands. Run feeds each input line to Command, which splits it into
 * words, checks the named object, then acts or prints. Each input change is followed by Frames,
 * which hands the fingers to Input, runs Engine.Frame and then ages each finger's phase. Fingers
 * are kept one per object name between commands, from touch until lift.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

// Runs the frames of a scene, 1/30 s each, and turns the commands into touches (and the mouse, for a
// desktop platform) seen through the GUI camera, keys, messages and moves; `show` prints the state.
public class Host
{
	/// <summary>
	/// Wait turns seconds into frames by rounding: "wait 1" gives round(30) = 30 frames, and "wait
	/// 0.01" gives round(0.3) = 0, so it runs no frame.
	/// </summary>
	public const float FrameTime = 1 / 30f;
	bool realPace;
	Camera guiCamera;
	/// <summary>
	/// The key is the touched object's name, so a second touch on the same name moves that finger
	/// rather than adding one.
	/// </summary>
	Dictionary<string, Touch> fingers = new Dictionary<string, Touch>();

	// The scene starts with its first frame.
	public Host(Camera guiCamera, bool realPace)
	{
		this.guiCamera = guiCamera;
		this.realPace = realPace;
		Frames(1);
	}

	public void Run(TextReader input)
	{
		string line;
		// Stops at the end of input, or once the application asks to quit.
		while (!Application.quitRequested && (line = input.ReadLine()) != null)
			Command(line);
	}

	public void Command(string line)
	{
		// Quoted runs stay one word with their quotes trimmed: send "Lobby Controller"
		// OnStartTouch gives three words.
		string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(match => match.Value.Trim('"')).ToArray();
		if (words.Length == 0)
			return;
		// Every command except wait and key takes an object name second, and a missing object
		// stops the command before any frame runs; a bare "show" skips the check.
		if (words[0] != "wait" && words[0] != "key" && words.Length > 1 && Find(words[1]) == null)
		{
			Console.WriteLine("no object " + words[1]);
			return;
		}
		switch (words[0])
		{
			// A tap is two frames: Began at the object's centre, then Ended.
			case "tap": Touch(words[1], 0, 0); Lift(words[1]); break;
			case "touch": Touch(words[1], Number(words[2]), Number(words[3])); break;
			case "lift": Lift(words[1]); break;
			case "key": Input.keysUp.Add(Enum.Parse<KeyCode>(words[1])); Frames(1); break;
			case "wait": Frames((int)Math.Round(Number(words[1]) / FrameTime)); break;
			case "send": Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null); Frames(1); break;
			case "move": Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); Frames(1); break;
			// Show only prints and runs no frame.
			case "show": Console.WriteLine(words.Length > 1 ? Show(Find(words[1])) : Show()); break;
			default: Console.WriteLine("unknown command " + words[0]); break;
		}
	}

	static float Number(string word)
	{
		// Invariant culture makes "0.5" parse the same in any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public static GameObject Find(string name)
	{
		// With duplicate names the first match returned wins.
		Transform found = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(transform => transform.name == name);
		return found == null ? null : found.gameObject;
	}

	// A finger goes down over the object, at an offset from its centre, or moves there if it is down.
	void Touch(string name, float dx, float dy)
	{
		Touch finger;
		bool down = fingers.TryGetValue(name, out finger);
		if (!down)
			for (finger.fingerId = 0; fingers.Values.Any(other => other.fingerId == finger.fingerId); finger.fingerId++) ;
		// The offset is in world units, projected to the screen through the GUI camera.
		finger.position = guiCamera.WorldToScreenPoint(Find(name).transform.position + new Vector3(dx, dy, 0));
		finger.phase = down ? TouchPhase.Moved : TouchPhase.Began;
		fingers[name] = finger;
		Frames(1);
	}

	void Lift(string name)
	{
		Touch finger;
		// Lifting a name with no finger down does nothing and runs no frame.
		if (!fingers.TryGetValue(name, out finger))
			return;
		finger.phase = TouchPhase.Ended;
		fingers[name] = finger;
		Frames(1);
	}

	void Frames(int count)
	{
		for (int frame = 0; frame < count && !Application.quitRequested; frame++)
		{
			Input.touches = fingers.Values.ToArray();
			// The mouse mirrors the first touch, and is held until that finger ends.
			Input.mouseHeld = Input.touches.Length > 0 && Input.touches[0].phase != TouchPhase.Ended;
			if (Input.touches.Length > 0)
			{
				Input.mousePosition = Input.touches[0].position;
				Input.mouseDown = Input.touches[0].phase == TouchPhase.Began;
				Input.mouseUp = Input.touches[0].phase == TouchPhase.Ended;
			}
			Engine.Frame(FrameTime);
			// After the frame, Ended fingers go and the rest become Stationary, so Began, Moved
			// and Ended each last one frame; the key list is copied because entries change inside
			// the loop.
			foreach (string name in fingers.Keys.ToArray())
			{
				Touch finger = fingers[name];
				if (finger.phase == TouchPhase.Ended)
					fingers.Remove(name);
				else
				{
					finger.phase = TouchPhase.Stationary;
					fingers[name] = finger;
				}
			}
			if (realPace)
				Thread.Sleep((int)(FrameTime * 1000));
		}
	}

	public static string Show()
	{
		IEnumerable<string> open = UnityEngine.Object.FindObjectsOfType<GuiWindow>().Where(window => window.gameObject.activeInHierarchy).Select(window => window.name);
		return "cash " + GameController.cash + ", CC " + GameController.cc + ", open: " + string.Join(", ", open);
	}

	public static string Show(GameObject go)
	{
		TextMesh text = go.GetComponent<TextMesh>();
		return go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position
			+ ", heading " + go.transform.rotation.eulerAngles.y.ToString("F1", CultureInfo.InvariantCulture)
			+ (go.renderer == null ? string.Empty : go.renderer.enabled ? ", shown" : ", hidden")
			+ (text == null ? string.Empty : ", text \"" + text.text + "\"");
	}
}
