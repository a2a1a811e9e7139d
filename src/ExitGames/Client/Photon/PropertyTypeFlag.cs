using System;


namespace ExitGames.Client.Photon
{
	/// <summary>
	/// Flags for the known operation types to define which type of room properties need to be processed and replicated.
	/// </summary>
	[Flags]
	public enum PropertyTypeFlag : byte
	{
		/// <summary>No properties set.</summary>
		None = 0x0,
		
		/// <summary>The typeFlag for GameProperties</summary>
		Game = 0x01, 
		
		/// <summary>The typeFlag for ActorProperties</summary>
		Actor = 0x02, 
		
		/// <summary>Includes both Game- and ActorProperties.</summary>
		GameAndActor = 0x03,
	}
}
