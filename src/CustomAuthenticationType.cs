/// <summary>
/// This defines the providers that can be used for "Custom Authentication".
/// </summary>
public enum CustomAuthenticationType : byte
{
	Custom = 0,

	/// <summary>
	/// Authentication by Steam account.
	/// </summary>
	Steam = 1,

	/// <summary>
	/// Authentication by Facebook account.
	/// </summary>
	Facebook = 2,

	/// <summary>
	/// Byte-backed, so None takes the largest byte value, 255.
	/// </summary>
	None = 255
}
