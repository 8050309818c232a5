// Stand-in for Photon PUN classic in offline mode, as PUN itself runs without a server: one local
// player (actor 1), and RPCs run at once on this machine. The game's server is not rebuilt.
using System;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView> (); } }
	}
}

public class PunRPC : Attribute
{
}

public enum PhotonTargets { All, AllBuffered }

public class PhotonStream
{
}

public class PhotonMessageInfo
{
}

public class PhotonView : UnityEngine.Component
{
	public int viewID, ownerId;
	public bool isMine { get { return ownerId == PhotonNetwork.localActor; } }

	public static PhotonView Find (int viewID)
	{
		foreach (var v in UnityEngine.Object.FindObjectsOfType<PhotonView> ())
			if (v.viewID == viewID)
				return v;
		return null;
	}

	public void RPC (string methodName, PhotonTargets target, params object[] parameters)
	{
		foreach (var c in gameObject.comps) {
			var m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.IsDefined (typeof(PunRPC), true))
				m.Invoke (c, parameters);
		}
	}
}

public static class PhotonNetwork
{
	internal const int localActor = 1;
	// As in PUN, a player's views are numbered from its actor number times 1000, plus one.
	static int lastViewID = localActor * 1000;
	public static int sendRate, sendRateOnSerialize;
	public static bool offlineMode, inRoom;
	public static IPunPrefabPool PrefabPool;

	// Without a server, only an offline room can be made; it is joined at once.
	public static bool CreateRoom (string roomName)
	{
		if (!offlineMode)
			return false;
		inRoom = true;
		Engine.Broadcast ("OnJoinedRoom");
		return true;
	}

	public static GameObject Instantiate (string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		var g = PrefabPool.Instantiate (prefabName, position, rotation);
		var v = g.GetComponent<PhotonView> ();
		v.viewID = ++lastViewID;
		v.ownerId = localActor;
		return g;
	}

	public static void Destroy (GameObject targetGo) { PrefabPool.Destroy (targetGo); }
}
