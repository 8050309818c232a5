// Stand-in for Unity's physics components, camera, key codes and UI widgets. The engine itself is
// not rebuilt: the 3D physics has no colliders, so a raycast hits nothing.
namespace UnityEngine
{
	public enum ForceMode2D { Impulse }

	public enum KeyCode { Space = 32 }

	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public Vector2 velocity;

		public void AddRelativeForce (Vector2 force, ForceMode2D mode)
		{
			Vector3 f = transform.rotation * new Vector3 (force.x, force.y, 0);
			velocity.x += f.x / mass;
			velocity.y += f.y / mass;
		}
	}

	public class CircleCollider2D : Component
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public class Camera : Component
	{
		public static Camera main {
			get {
				foreach (var g in Engine.Active ())
					if (g.tag == "MainCamera")
						return g.GetComponent<Camera> ();
				return null;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float value;
	}

	public class Text : Component
	{
		public string text;
	}
}
