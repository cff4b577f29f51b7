// Does the engine's part: builds the scenes and runs a frame for each command read.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main (string[] args) {
		(Screen.width, Screen.height) = args.Length == 2 ? (int.Parse (args[0]), int.Parse (args[1])) : (1280, 800);
		load ("menu");
		string line;
		// Each input line is one frame, and an empty line is a frame with no input. The key and
		// click are overwritten every pass, so an input lasts a single frame.
		while ((line = Console.ReadLine ()) != null) {
			var w = line.Split (' ');
			Input.key = w[0] == "esc" ? KeyCode.Escape : KeyCode.None;
			Input.click = w[0] == "click" ? new Vector3 (float.Parse (w[1]), float.Parse (w[2]), 0) : null;
			if (w[0] == "state")
				((Animator)find ("gladiator").GetComponent ("Animator")).state = line[6..];
			if (w[0] == "touch" || w[0] == "leave") {
				var m = w[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
				GameObject x = find (w[1]), y = find (w[2]);
				// The message goes both ways so that each side's scripts receive the other's
				// collider, whichever side holds the trigger handler.
				x.SendMessage (m, y.GetComponent ("Collider"));
				y.SendMessage (m, x.GetComponent ("Collider"));
			}
			// With speed 50 a frame moves 50 * 0.1 = 5 units, and a timeScale of 0 freezes
			// movement.
			Time.deltaTime = 0.1f * Time.timeScale;
			// The list is cleared before Update and OnGUI, so the status line lists only this
			// frame's draws.
			GUI.drawn.Clear ();
			call ("Update");
			call ("OnGUI");
			Console.WriteLine (status ());
			if (Application.quit)
				return;
			// The scene changes only after this frame's status is printed, so the next input line
			// runs in the new scene.
			if (Application.level != null)
				load (Application.level);
		}
	}

	// Lays out the scene, then starts its scripts.
	static void load (string name) {
		// Clearing the request stops the same scene from reloading on every later frame.
		Application.level = null;
		GameObject.scene.Clear ();
		if (name == "menu")
			add<menu> (add<AudioSource> (new GameObject ("menu")).gameObject);
		else {
			var p = new GameObject ("gladiator");
			add<Collider> (p);
			add<Animator> (p).state = "Run Cat";
			add<AudioSource> (p);
			add<death_collider> (p);
			add<PlayerRelativeControl1> (p).cam = new GameObject ("camera").transform;
			var ai = add<AIScript> (p);
			ai.speed = 50;
			ai.points = new [] { (0, 10), (10, 10), (10, 0), (0, 0) }
				.Select (c => new GameObject ("waypoint") { transform = { position = new Vector3 (c.Item1, 0, c.Item2) } }.transform).ToArray ();
			var f = new GameObject ("footsteps");
			add<AudioSource> (f).clip = new AudioClip { name = "steps" };
			add<running_sound> (f).banda = p;
			var s = new GameObject ("star");
			add<Collider> (s);
			var par = new GameObject ("sparkle");
			GameObject.scene.Remove (par); // a prefab, kept out of the scene
			add<star> (s).par = par;
			// Each entry is a name, optionally followed by a tag.
			foreach (var t in "rock umar,bend trig_rot,regen regen_point,fsd,fsj,fdj".Split (',')) {
				var n = t.Split (' ');
				add<Collider> (new GameObject (n[0]) { tag = n.Length > 1 ? n[1] : "Untagged" });
			}
		}
		// Start runs only after every object exists, so scripts can reach the other objects from
		// Start.
		call ("Start");
	}

	// Each asset field gets a blank placeholder named after it.
	static T add<T> (GameObject o) where T : Component, new () {
		var c = o.AddComponent<T> ();
		foreach (var f in typeof (T).GetFields ())
			if (new [] { typeof (Texture), typeof (GUIStyle), typeof (AudioClip) }.Contains (f.FieldType)) {
				var v = (UnityEngine.Object)Activator.CreateInstance (f.FieldType);
				v.name = f.Name;
				f.SetValue (c, v);
			}
		return c;
	}

	static GameObject find (string name) => GameObject.scene.Find (o => o.name == name);

	static void call (string method) {
		// The loop walks a snapshot of the scene, so objects spawned or destroyed during the call
		// do not break it. Objects added during the call wait for the next call.
		foreach (var o in GameObject.scene.ToList ()) {
			// The GUI matrix is reset for each object, so one script's GUI scaling does not carry
			// over to the next one.
			GUI.matrix = Matrix4x4.identity;
			o.SendMessage (method);
		}
	}

	static string status () {
		var drawn = ": " + string.Join (" ", GUI.drawn);
		var p = find ("gladiator")?.transform;
		// The ring scene always holds a "gladiator", so its absence marks the menu.
		if (p == null)
			return "menu" + drawn;
		var s = find ("star");
		return $"RingRunway: index {AIScript.index} at {p.position} facing {p.eulerAngles} cam {find ("camera").transform.eulerAngles}"
			+ $" muted {((AudioSource)find ("footsteps").GetComponent ("AudioSource")).mute}"
			+ (s == null ? "" : $" star {s.transform.eulerAngles}") + $" time {Time.timeScale}" + drawn;
	}
}
