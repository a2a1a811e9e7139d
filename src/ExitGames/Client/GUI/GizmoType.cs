namespace ExitGames.Client.GUI
{
	/// <summary>
	/// Shapes a gizmo can be drawn with.
	/// </summary>
	public enum GizmoType
	{
		/// <summary>
		/// Even values are wire shapes, odd values their solid counterparts.
		/// </summary>
		WireSphere = 0,
		Sphere = 1,
		WireCube = 2,
		Cube = 3,
	}
}
