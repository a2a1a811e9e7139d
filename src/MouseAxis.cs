/// <summary>
/// Used to define which mouse axis values should be usable for control.
/// </summary>
public enum MouseAxis
{
	/// <summary>
	/// The left direction.
	/// </summary>
	MouseLeft,

	/// <summary>
	/// The right direction.
	/// </summary>
	MouseRight,

	/// <summary>
	/// The up direction.
	/// </summary>
	MouseUp,

	/// <summary>
	/// The down direction.
	/// </summary>
	MouseDown,

	/// <summary>
	/// The wheel up.
	/// </summary>
	WheelUp,

	/// <summary>
	/// The wheel down.
	/// </summary>
	WheelDown,

	/// <summary>
	/// Use no axis at all.
	/// </summary>
	None
}
