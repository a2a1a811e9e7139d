// A stand-in for Photon (PUN): its game server can't be had here, so this is a plain single-client
// network where the local player is 1, every view it makes is its own, and RPCs to All reach this
// client only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public enum PhotonTargets { All }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonView : Photon.MonoBehaviour
{
	/// <summary>The player who owns this view: 0 for a scene view, 1 for this client's own.</summary>
	public int ownerId;
	public bool isMine { get { return ownerId == 0 || ownerId == PhotonNetwork.LocalPlayerId; } }

	public static PhotonView Get(GameObject gameObj) { return gameObj.GetComponent<PhotonView>(); }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == methodName && x.GetCustomAttribute<PunRPC>() != null && x.GetParameters().Length == parameters.Length);
			if (m != null) m.Invoke(mb, parameters);
		}
	}
}

public class RoomOptions { }

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public struct PhotonMessageInfo { }

/// <summary>Values written in order by the owner and read back in the same order by a copy.</summary>
public class PhotonStream
{
	readonly Queue<object> values;
	public PhotonStream(bool write, object[] incoming)
	{
		isWriting = write;
		values = new Queue<object>(incoming ?? new object[0]);
	}
	public bool isWriting { get; private set; }
	public void SendNext(object value) { values.Enqueue(value); }
	public object ReceiveNext() { return values.Dequeue(); }
	public object[] ToArray() { return values.ToArray(); }
}

public static class PhotonNetwork
{
	internal const int LocalPlayerId = 1;
	public static bool autoJoinLobby = true;
	public static bool isMasterClient { get { return true; } }

	static void Broadcast(string callback)
	{
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)).Cast<Component>().Select(c => c.gameObject).Distinct().ToList())
			if (g) g.SendMessage(callback);
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (autoJoinLobby) Broadcast("OnJoinedLobby");
		return true;
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		Broadcast("OnJoinedRoom");
		return true;
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		GameObject prefab = Resources.Load(prefabName) as GameObject;
		GameObject made = UnityEngine.Object.Instantiate(prefab, position, rotation) as GameObject;
		PhotonView view = made.GetComponent<PhotonView>() ?? made.AddComponent<PhotonView>();
		view.ownerId = LocalPlayerId;
		return made;
	}
}
