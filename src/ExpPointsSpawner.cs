/*
 * Keeps up to MaxObject experience points alive in the area covered by this object's scale,
 * spawning at most one per CUpdate call, which the local player's input script makes every physics
 * step. ObjectsNumber is shared: it rises here on each spawn, and an experience point lowers it
 * when it is destroyed.
 */
using UnityEngine;

public class ExpPointsSpawner : MonoBehaviour
{
	public float TimeSpawn = 3F;
	public GameObject[] Objectman;
	public int MaxObject = 10;
	public string PlayerTag = "Player";
	public bool PlayerEnter = true;

	//хранит время от прошлого спавна
	float timetemp;
	int indexSpawn;
	public int ObjectsNumber;

	// Use this for initialization
	void Start () {
		// Picks the first prefab index ahead of time; each spawn uses the current index and then
		// picks the next.
		indexSpawn = Random.Range (0, Objectman.Length);
		timetemp =Time.time;//записываем в память время старта
	}

	public void CUpdate() {
		if (ObjectsNumber < MaxObject) {
			// Offsets are whole numbers within half the scale: a scale x of 25 gives -12 to 11,
			// since the int Random.Range excludes its maximum.
			Vector3 vec = DetectGround (transform.position+new Vector3 (Random.Range (-(int)(transform.localScale.x / 2), (int)(transform.localScale.x / 2)), Random.Range ((int)(-transform.localScale.y/2), (int)(transform.localScale.y/2)), 0));
			// Moves the spawn point one unit further along z.
			vec.z = vec.z+1;

			Instantiate (Objectman [indexSpawn], vec, Quaternion.identity);
			ObjectsNumber++;
			indexSpawn = Random.Range (0, Objectman.Length);
		}
	}

	void OnDrawGizmos()
	{
	}

	/// <summary>
	/// Casts along negative z for up to 1000 units using 3D physics; with no hit the position comes
	/// back unchanged.
	/// </summary>
	Vector3 DetectGround(Vector3 position) {
		RaycastHit hitInfo;
		if (Physics.Raycast (position, -Vector3.forward, out hitInfo, 1000)) {
			return hitInfo.point;
		}
		return position;
	}
}
