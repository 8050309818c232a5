/*
 * When this client joins a room, shows the canvas and spawns a networked player at a random point
 * with x and y from -50 to 49.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
	public GameObject convas;
	void OnJoinedRoom()
	{
		CreatePlayerObject();
	}

	public void CreatePlayerObject()
	{
		convas.SetActive (true);
		Vector3 position = new Vector3 (Random.Range (-50, 50), Random.Range (-50, 50), 0.1f);
		PhotonNetwork.Instantiate("myPlayer", position, Quaternion.identity, 0);
	}
}
