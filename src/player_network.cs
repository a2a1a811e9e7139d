/*
 * Connects to Photon using the project settings with "1" as the game version. Joins the lobby
 * automatically, then joins or creates the shared room "my room". Once in the room, it spawns the
 * networked player prefab.
 */
using UnityEngine;


	public class player_network : Photon.MonoBehaviour
	{

	//----------------------------
	void Start ()
		{
		PhotonNetwork.autoJoinLobby = true;
		PhotonNetwork.ConnectUsingSettings("1");
		}

	//----------------------------
	void OnJoinedLobby ()
		{
		PhotonNetwork.JoinOrCreateRoom("my room", new RoomOptions(), TypedLobby.Default);
		}

	//----------------------------
	void OnJoinedRoom ()
		{
		PhotonNetwork.Instantiate("PLAYER(online)", new Vector3(4f, 0.051f, -1f), Quaternion.identity, 0);
		}
	}
