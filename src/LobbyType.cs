/// <summary>
/// Options for matchmaking rules for joinRandom.
/// </summary>
public enum MatchmakingMode : byte
{
	FillRoom = 0,

	SerialMatching = 1,

	/// <summary>
	/// The server assigns players randomly across existing rooms.
	/// </summary>
	RandomMatching = 2,
}



/// <summary>
/// Defines the possible Lobby Types
/// </summary>
public enum LobbyType : byte
{
	Default = 0,

	/// <summary>
	/// Byte-backed; value 1 has no member here, SqlLobby is 2.
	/// </summary>
	SqlLobby = 2,
}
