namespace ExitGames.Client.Photon
{
	/// <summary>
	/// Used to determine which clients in a room get an event (see PhotonNetwork.RaiseEvent()).
	/// </summary>
	public enum ReceiverGroup : byte
	{
		/// <summary>Members only (don't send to self locally)</summary>
		Others = 0,
		
		/// <summary>Every client in the room</summary>
		All = 1,
		
		/// <summary>Only the MasterClient</summary>
		MasterClient = 2
	}
}
