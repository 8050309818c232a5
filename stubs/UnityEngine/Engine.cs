// Stand-in for Unity's player loop, coroutines, clock and 2D physics: one frame is one FixedUpdate,
// a physics step and one Update of 0.02 s. The engine itself is not rebuilt.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> (), doomed = new List<GameObject> ();
		internal static int frame;
		// Counted in decimal, so that a frame's 0.02 s add up without rounding.
		internal static decimal now { get { return frame * 0.02m; } }
		static List<(MonoBehaviour owner, IEnumerator e, int frame, decimal until)> routines = new List<(MonoBehaviour, IEnumerator, int, decimal)> ();
		static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)> ();

		public static void NewScene ()
		{
			scene.Clear ();
			doomed.Clear ();
			routines.Clear ();
			touching.Clear ();
			frame = 0;
		}

		public static void Frame ()
		{
			Pass ("FixedUpdate");
			Physics2D ();
			Pass ("Update");
			// Coroutines go on in the next frame, or once their WaitForSeconds has passed.
			var rs = routines;
			routines = new List<(MonoBehaviour, IEnumerator, int, decimal)> ();
			foreach (var r in rs)
				if (!r.owner)
					continue;
				else if (r.frame < frame && now >= r.until)
					Run (r.owner, r.e);
				else
					routines.Add (r);
			// Destroy takes effect at the end of the frame.
			foreach (var g in doomed)
				Kill (g);
			doomed.Clear ();
			frame++;
		}

		static void Kill (GameObject g)
		{
			g.dead = true;
			scene.Remove (g);
			foreach (var k in g.transform.kids)
				Kill (k.gameObject);
		}

		internal static IEnumerable<GameObject> Active ()
		{
			foreach (var g in scene.ToArray ())
				if (g.activeInHierarchy)
					yield return g;
		}

		static List<MonoBehaviour> Scripts (IEnumerable<GameObject> gs)
		{
			var l = new List<MonoBehaviour> ();
			foreach (var g in gs)
				foreach (var c in g.comps)
					if (c is MonoBehaviour m)
						l.Add (m);
			return l;
		}

		internal static void Broadcast (string message)
		{
			foreach (var m in Scripts (Active ()))
				m.Send (message);
		}

		static void Pass (string message)
		{
			var l = Scripts (Active ());
			foreach (var m in l)
				if (!m.started) {
					m.started = true;
					m.Send ("Start");
				}
			foreach (var m in l)
				m.Send (message);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator e)
		{
			if (e.MoveNext ()) {
				var w = e.Current as WaitForSeconds;
				routines.Add ((owner, e, frame, w == null ? 0 : now + (decimal)w.seconds));
			}
		}

		// Bodies move by their velocity; circles that start to overlap, one of them with a
		// Rigidbody2D, send OnCollisionEnter2D to the scripts of both.
		static void Physics2D ()
		{
			var cs = new List<CircleCollider2D> ();
			foreach (var g in Active ()) {
				var rb = g.GetComponent<Rigidbody2D> ();
				if (rb)
					g.transform.position += new Vector3 (rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;
				var c = g.GetComponent<CircleCollider2D> ();
				if (c)
					cs.Add (c);
			}
			var seen = new HashSet<(CircleCollider2D, CircleCollider2D)> ();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					CircleCollider2D a = cs [i], b = cs [j];
					Vector3 d = a.transform.position - b.transform.position;
					float r = a.radius + b.radius;
					if ((a.GetComponent<Rigidbody2D> () || b.GetComponent<Rigidbody2D> ()) && d.x * d.x + d.y * d.y < r * r && seen.Add ((a, b)) && !touching.Contains ((a, b))) {
						Hit (a, b);
						Hit (b, a);
					}
				}
			touching = seen;
		}

		static void Hit (Component a, Component b)
		{
			foreach (var m in Scripts (new[] { a.gameObject }))
				m.Send ("OnCollisionEnter2D", new Collision2D { transform = b.transform });
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)Engine.now; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
