// The start: builds what the Unity scene and prefabs would hold, joins an offline room and plays
// the frames that standard input asks for.
using System.Collections.Generic;
using ControlFreak2;
using UnityEngine;

/// <summary>
/// Serves as PhotonNetwork's prefab pool: Build fills prefabs with templates and registers this
/// instance, so PhotonNetwork.Instantiate and Other both copy those templates by name.
/// </summary>
public class Game : IPunPrefabPool
{
	/// <summary>
	/// Keyed by the prefab id passed to Instantiate; an id that was never added throws
	/// KeyNotFoundException.
	/// </summary>
	Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
	int others;

	public GameObject Instantiate (string prefabId, Vector3 position, Quaternion rotation)
	{
		// The copy gets no parent, so it is active and receives messages even though its template
		// sits under the inactive Prefabs root.
		return Object.Instantiate (prefabs [prefabId], position, rotation);
	}

	public void Destroy (GameObject gameObject) { Object.Destroy (gameObject); }

	static GameObject Make (string name, Transform parent, float x, float y, float z)
	{
		var g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	public static Game Build ()
	{
		// The scene, coroutines, frame count and held input are all static, so they are reset
		// first; the tests call Build once per test.
		Engine.NewScene ();
		CF2Input.axes.Clear ();
		CF2Input.keys.Clear ();
		var game = new Game ();
		// Set before Join, so every PhotonNetwork.Instantiate from then on copies from prefabs.
		PhotonNetwork.PrefabPool = game;
		var cam = Make ("Main Camera", null, 0, 0, 20);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		var canvas = Make ("Canvas", null, 0, 0, 0);
		// While the canvas is inactive, Find and FindObjectsOfType skip the Slider and TextLevel
		// under it; PlayerSpawner holds the canvas through convas.
		canvas.SetActive (false);
		Make ("Slider", canvas.transform, 0, 0, 0).AddComponent<UnityEngine.UI.Slider> ();
		Make ("TextLevel", canvas.transform, 0, 0, 0).AddComponent<UnityEngine.UI.Text> ();

		// Prefab templates sit under an inactive root: no messages, no physics, not found by Find.
		var root = Make ("Prefabs", null, 0, 0, 0).transform;
		root.gameObject.SetActive (false);
		var tank = Make ("myPlayer", root, 0, 0, 0);
		tank.tag = "Player";
		tank.AddComponent<PhotonView> ();
		var stats = tank.AddComponent<PlayerStats> ();
		// The chained assignment starts the tank at full health, with both fields at 100.
		stats.health = stats.maxHealth = 100;
		stats.ShootDMG = 10;
		stats.ShootSpeed = 50;
		stats.MaxExp = 100;
		stats.Health = Make ("Health", tank.transform, 0, 1.5f, 0).transform;
		var input = tank.AddComponent<PlayerInput> ();
		input.MoveSpeed = 20;
		input.towerObj = Make ("Tower", tank.transform, 0, 0, 0).transform;
		input.towerPistol = Make ("Pistol", input.towerObj, 0, 1.5f, 0).transform;
		tank.AddComponent<CircleCollider2D> ().radius = 1;
		game.prefabs ["myPlayer"] = tank;

		var bullet = Make ("Bullet", root, 0, 0, 0);
		bullet.AddComponent<PhotonView> ();
		bullet.AddComponent<Bullet> ();
		bullet.AddComponent<Rigidbody2D> ().mass = 0.0008f; // the impulse of 0.02 gives 25 units a second
		bullet.AddComponent<CircleCollider2D> ().radius = 0.25f;
		game.prefabs ["Bullet"] = bullet;

		var target = Make ("ExpPoint", root, 0, 0, 0);
		target.tag = "ExpPoint";
		var point = target.AddComponent<ExpPoint> ();
		point.health = 20;
		point.AddExp = 30;
		point.AddHealth = 10;
		point.HealthBar = Make ("HealthBar", target.transform, 0, 1.5f, 0).transform;
		target.AddComponent<CircleCollider2D> ().radius = 1;

		var spawner = Make ("ExpPointerSpawner", null, 0, 0, 0);
		spawner.transform.localScale = new Vector3 (40, 40, 1);
		var points = spawner.AddComponent<ExpPointsSpawner> ();
		points.MaxObject = 10;
		points.Objectman = new[] { target };
		Make ("PlayerSpawner", null, 0, 0, 0).AddComponent<PlayerSpawner> ().convas = canvas;
		return game;
	}

	public static void Join (int seed)
	{
		// Seeded before the room is made, so everything random from the join on repeats for the
		// same seed.
		Random.InitState (seed);
		PhotonNetwork.offlineMode = true;
		// In offline mode this joins at once and broadcasts OnJoinedRoom to the active scripts.
		PhotonNetwork.CreateRoom (null);
	}

	// Holds the axes and Space for that many frames.
	public static void Play (int frames, float h, float v, float mx, float my, bool fire)
	{
		CF2Input.axes ["Horizontal"] = h;
		CF2Input.axes ["Vertical"] = v;
		CF2Input.axes ["Mouse X"] = mx;
		CF2Input.axes ["Mouse Y"] = my;
		// Space stays held over later calls until a call passes fire as false.
		if (fire)
			CF2Input.keys.Add (KeyCode.Space);
		else
			CF2Input.keys.Remove (KeyCode.Space);
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}

	// Another player's tank, as a second client's instantiation arrives: its view is actor 2's.
	public PhotonView Other (float x, float y)
	{
		var v = Instantiate ("myPlayer", new Vector3 (x, y, 0.1f), Quaternion.identity).GetComponent<PhotonView> ();
		// Actor 2 is not the local actor 1, so isMine is false and Print lists this tank as other.
		v.ownerId = 2;
		// Set by hand because this copy skips PhotonNetwork.Instantiate, whose own counter numbers
		// the local views from 1001 up, so the two ranges do not meet.
		v.viewID = 2001 + others++;
		return v;
	}

	static string P (Vector3 v) { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z); }

	static void Print ()
	{
		var o = new List<string> ();
		System.Console.WriteLine ("time {0:0.00}", Time.time);
		foreach (var s in Object.FindObjectsOfType<PlayerStats> ()) {
			var v = s.GetComponent<PhotonView> ();
			if (!v.isMine) {
				o.Add (string.Format ("other {0} {1} health {2}/{3}", v.viewID, P (s.transform.position), s.health, s.maxHealth));
				continue;
			}
			// The tower's angle from +y, counterclockwise: up (0, 1) prints 0, and up (1, 0) gives
			// Atan2(-1, 0) and prints -90.
			var up = s.GetComponent<PlayerInput> ().towerObj.up;
			System.Console.WriteLine ("tank {0} {1} tower {2:0} health {3}/{4} exp {5}/{6} \"{7}\" slider {8:0.00} shot {9:0}/{10:0}",
				v.viewID, P (s.transform.position), Mathf.Atan2 (-up.x, up.y) * Mathf.Rad2Deg, s.health, s.maxHealth,
				s.exp, s.MaxExp, s.TextLvl ? s.TextLvl.text : "", s.sliderExp ? s.sliderExp.value : 0, s.ShootCurrentSpeed, s.ShootSpeed);
		}
		System.Console.WriteLine ("camera {0}", P (Camera.main.transform.position));
		foreach (var l in o)
			System.Console.WriteLine (l);
		foreach (var p in Object.FindObjectsOfType<ExpPoint> ())
			System.Console.WriteLine ("target {0} health {1}", P (p.transform.position), p.health);
		foreach (var b in Object.FindObjectsOfType<Bullet> ())
			System.Console.WriteLine ("bullet {0}", P (b.transform.position));
	}

	static void Main (string[] args)
	{
		var game = Build ();
		// Seed 1 when no argument is given; a non-numeric argument makes int.Parse throw.
		Join (args.Length > 0 ? int.Parse (args [0]) : 1);
		string line;
		while ((line = System.Console.ReadLine ()) != null) {
			var w = line.Split (new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			bool other = w.Length > 0 && w [0] == "other", ok = w.Length == (other ? 3 : 6);
			var f = new float [w.Length];
			// The loop stops at the first word that is not a float, leaving ok false.
			for (int i = other ? 1 : 0; ok && i < w.Length; i++)
				ok = float.TryParse (w [i], out f [i]);
			int frames;
			if (ok && other)
				game.Other (f [1], f [2]);
			else if (ok && int.TryParse (w [0], out frames) && frames >= 0)
				Play (frames, f [1], f [2], f [3], f [4], f [5] == 1);
			else {
				System.Console.WriteLine ("usage: FRAMES H V MX MY FIRE (FIRE 1 holds Space), or: other X Y");
				continue;
			}
			Print ();
		}
	}
}
