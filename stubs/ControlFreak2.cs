// Stand-in for the ControlFreak2 touch-input device: axes and keys hold what the start last set.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static float GetAxis (string name)
		{
			float v;
			axes.TryGetValue (name, out v);
			return v;
		}

		public static bool GetKey (KeyCode key) { return keys.Contains (key); }
	}
}
