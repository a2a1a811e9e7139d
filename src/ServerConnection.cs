/// <summary>
/// defines Photon Servers types. 
/// </summary>
public enum ServerConnection
{
	/// <summary>
	/// Implicit numbering: MasterServer 0, GameServer 1, NameServer 2; reordering changes them.
	/// </summary>
	MasterServer,
	
	/// <summary>
	/// A game server hosts a room instance and your actual gameplay traffic.
	/// </summary>
	GameServer,

	NameServer
}
