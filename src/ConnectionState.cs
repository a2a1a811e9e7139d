/// <summary>
/// Simple enum to define a connection's (client to server) state:  Disconnected, Connecting, Connected, Disconnecting.
/// </summary>
/// <remarks>
/// This is a state of a client's connection to a Photon Server. 
/// This does not include being in a room or other game logic states.
/// </remarks>
public enum ConnectionState
{
	Disconnected,
	Connecting,
	Connected,
	Disconnecting,
	/// <summary>
	/// Implicitly numbered, so InitializingApplication is 4, after Disconnecting.
	/// </summary>
	InitializingApplication,
}
