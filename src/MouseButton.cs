/// <summary>
/// Used to define which mouse buttons are usable for controls.
/// </summary>
public enum MouseButton
{
	/// <summary>
	/// The left mouse button.
	/// </summary>
	Left,

	/// <summary>
	/// The right mouse button.
	/// </summary>
	Right,

	/// <summary>
	/// The middle mouse button.
	/// </summary>
	Middle,

	/// <summary>
	/// The additional1 mouse button.
	/// </summary>
	Additional1,

	/// <summary>
	/// The additional2 mouse button.
	/// </summary>
	Additional2,

	/// <summary>
	/// The additional3 mouse button.
	/// </summary>
	Additional3,

	/// <summary>
	/// The additional4 mouse button.
	/// </summary>
	Additional4,

	/// <summary>
	/// Use no mouse button.
	/// </summary>
	None
}
