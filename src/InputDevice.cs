/// <summary>
/// Used to describe which input device can be used to resolve user input actions.
/// </summary>
public enum InputDevice
{
	/// <summary>
	/// Accept all inputs from any possible device. Be aware that you can have conflicting controls if you accept more than one type of input.
	/// </summary>
	Any,

	/// <summary>
	/// The keyboard and mouse input.
	/// </summary>
	KeyboardAndMouse,

	/// <summary>
	/// The joystick input.
	/// </summary>
	Joystick,
}
