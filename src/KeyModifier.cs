/// <summary>
/// The possible modifier keys for button enhancement.
/// </summary>
public enum KeyModifier
{
	/// <summary>
	/// There is no modifier key. Buttons can be used without a modifier.
	/// </summary>
	NoModifier = 0,

	/// <summary>
	/// This is using the ctrl key as modifier.
	/// </summary>
	Ctrl = 1,

	/// <summary>
	/// This is using the alt key as modifier.
	/// </summary>
	Alt = 2,

	/// <summary>
	/// This is using the shift key as modifier.
	/// </summary>
	Shift = 4,

	/// <summary>
	/// This is using the ctrl and alt keys as modifier.
	/// </summary>
	CtrlAlt = 3,

	/// <summary>
	/// This is using the ctrl and shift keys as modifier.
	/// </summary>
	CtrlShift = 5,

	/// <summary>
	/// This is using the alt and shift keys as modifier.
	/// </summary>
	AltShift = 6,

	/// <summary>
	/// This is using the ctrl, alt and shift keys as modifier.
	/// </summary>
	CtrlAltShift = 7
}
