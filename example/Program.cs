// The host's start: registers the scene loader, loads "Home" and reads a player's commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Printed once at start and again whenever a command word is unknown or its arguments are
	/// missing or fail to parse.
	/// </summary>
	const string Usage = "commands: frames N | click BUTTON | touch X Y | drag DX DY | release | key NAME | pick CHILD | pause | menu SCRIPT ITEM | show | quit";

	static void Main () {
		Start();
		Console.WriteLine(Usage);
		string line;
		// Reading stops at end of input, at a line that is "quit" after trimming, or once
		// Host.HasQuit reports true after a command.
		while (!Host.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			// When commands come from a file the terminal does not echo them, so each one is
			// printed after a prompt to keep the output readable as a transcript.
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Run(line);
		}
		if (Host.HasQuit) Console.WriteLine("[quit] the game has closed");
	}

	/// <summary>
	/// The loader has to be set before the first LoadScene, because the host builds every scene
	/// through it, and Scenes.Build resets the button tables that Click and Show read.
	/// </summary>
	public static void Start () {
		Host.SceneLoader = Scenes.Build;
		Host.LoadScene("Home");
	}

	public static void Run (string line) {
		// Runs of spaces are dropped, and rest rejoins everything after the command word with
		// single spaces, so "click  Go   Play" looks up the button "Go Play".
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", w.Skip(1));
		try {
			// A blank line gives no words, lands on the empty case and does nothing.
			switch (w.Length == 0 ? "" : w[0]) {
			case "": break;
			// A missing argument throws IndexOutOfRangeException and a non-number throws
			// FormatException; both are caught below and answered with the usage text.
			case "frames": Host.Frames(int.Parse(w[1])); break;
			case "click": Click(rest); break;
			case "touch": Host.Touch(Number(w[1]), Number(w[2])); break;
			case "drag": Host.Drag(Number(w[1]), Number(w[2])); break;
			case "release": Host.Release(); break;
			// Case is ignored, so "key escape" gives KeyCode.Escape, and an unknown name throws
			// ArgumentException.
			case "key": Host.Key(Enum.Parse<KeyCode>(w[1], true)); break;
			case "pick":
				// Only the Select Level build sets Pick; every other scene leaves it null.
				if (Scenes.Pick != null) Scenes.Pick(rest);
				else Console.WriteLine("there is no carousel in " + Application.loadedLevelName);
				break;
			case "pause": Host.Broadcast("OnApplicationPause", true); break;
			// The script name is one word and all the words after it form the item, so "menu S A
			// B" looks for item "A B" on script S.
			case "menu": Menu(w[1], string.Join(" ", w.Skip(2))); break;
			case "show": Show(); break;
			default: Console.WriteLine(Usage); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine(Usage);
		}
	}

	static string Turned (GameObject go) {
		// A unit quaternion's w is the cosine of half its angle, so the angle is 2·acos(|w|),
		// where the absolute value takes the shorter way round and Min keeps a rounded w above 1
		// inside acos; w = 0.7071 gives 90 degrees.
		double degrees = 2.0 * Math.Acos(Math.Min(1.0, Math.Abs(go.transform.rotation.w))) * 180.0 / Math.PI;
		// Anything under half a degree counts as not turned and adds nothing to the line.
		return degrees < 0.5 ? "" : ", turned " + degrees.ToString("0") + " degrees";
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// NGUI calls a button's method only while it is enabled and active.
	static void Click (string name) {
		if (!Scenes.Buttons.TryGetValue(name, out var buttons)) {
			Console.WriteLine("no button " + name + " in " + Application.loadedLevelName + "; buttons: " + string.Join(", ", Scenes.Buttons.Keys));
			return;
		}
		// A name can belong to several buttons (GamePlay makes two GoHome buttons), and the first
		// one that is enabled and active is clicked; a button with no entry in Clicks does
		// nothing.
		UIButton button = buttons.FirstOrDefault(b => b.isEnabled && b.gameObject.activeInHierarchy);
		// "disabled" means at least one button of that name is shown but none is enabled, and "not
		// shown" means none of them is active.
		if (button == null) Console.WriteLine(name + " is " + (buttons.Any(b => b.gameObject.activeInHierarchy) ? "disabled" : "not shown"));
		else if (Scenes.Clicks.TryGetValue(button, out Action click)) click();
	}

	// The editor's context menu on a script of the scene: "menu SCRIPT ITEM".
	static void Menu (string script, string item) {
		// Scripts are matched on the short type name, and the search walks objects in the host's
		// order, so the first matching script that carries the item wins.
		foreach (MonoBehaviour mb in Host.Objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(m => m.GetType().Name == script)) {
			// Non-public instance methods are searched as well, because the ContextMenu attribute
			// may sit on a private method.
			MethodInfo method = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == item);
			// A script of that name without the item is skipped; if none has it, the message after
			// the loop is printed.
			if (method == null) continue;
			Console.WriteLine("[editor] " + item + " on " + script);
			method.Invoke(mb, null);
			return;
		}
		Console.WriteLine("no context menu item " + item + " on " + script + " in " + Application.loadedLevelName);
	}

	/// <summary>
	/// Lists the loaded scene's state: one line for each matching component of every active object,
	/// then every button of the scene.
	/// </summary>
	static void Show () {
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		// Inactive objects are left out, and an object can print several lines, one for each kind
		// of component it has.
		foreach (GameObject go in Host.Objects.Where(o => o.activeInHierarchy)) {
			if (go.GetComponent<UILabel>() is UILabel label) Console.WriteLine("label " + go.name + ": " + label.text + (label.enabled ? "" : " (hidden)"));
			if (go.GetComponent<UIPanel>() is UIPanel panel) Console.WriteLine("panel " + go.name + ": alpha " + panel.alpha.ToString("0.00"));
			if (go.GetComponent<UI2DSprite>() is UI2DSprite sprite) Console.WriteLine("sprite " + go.name + ": alpha " + sprite.alpha.ToString("0.00") + (sprite.enabled ? "" : " (hidden)"));
			if (go.GetComponent<UISprite>() is UISprite icon) Console.WriteLine("icon " + go.name + ": " + icon.spriteName + " alpha " + icon.alpha.ToString("0.00"));
			// Hero, enemies, power-up dot and shield are recognised by the tags and names that
			// Scenes gives them, and the line reads each one's Renderer to mark it hidden.
			if (go.tag == "Player" || go.tag == "Enemy" || go.name == "PowerUp" || go.name == "ShieldMesh") {
				Console.WriteLine((go.tag == "Player" ? "hero " : "") + go.name + " at " + go.transform.position + (go.GetComponent<Renderer>().enabled ? "" : " (hidden)") + Turned(go));
			}
			if (go.name == "WallsMaster" || go.name == "Door") Console.WriteLine(go.name + " at " + go.transform.position + " scale " + go.transform.localScale + Turned(go));
			if (go.GetComponent<Camera>() is Camera cam) Console.WriteLine("camera " + go.name + ": rect " + cam.rect + ", size " + cam.orthographicSize.ToString("0.00"));
			// Prints mesh and material names for an object whose mesh renderer has shared
			// materials set, reading its parent's name and its MeshFilter's mesh.
			if (go.GetComponent<MeshRenderer>() is MeshRenderer mesh && mesh.sharedMaterials != null) {
				Console.WriteLine(go.name + " of " + go.transform.parent.name + ": mesh " + go.GetComponent<MeshFilter>().sharedMesh.name + ", materials " + string.Join(", ", mesh.sharedMaterials.Select(m => m.name)));
			}
		}
		// Buttons come after the objects and include inactive ones, with one state for each button
		// of a name, in creation order.
		foreach (var pair in Scenes.Buttons) {
			Console.WriteLine("button " + pair.Key + ": " + string.Join(", ", pair.Value.Select(b => !b.gameObject.activeInHierarchy ? "not shown" : b.isEnabled ? "enabled" : "disabled")));
		}
	}
}
