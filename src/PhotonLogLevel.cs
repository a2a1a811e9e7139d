/// <summary>
/// Enumeration of existing logging levels 
/// </summary>
public enum PhotonLogLevel
{
	/// <summary>
	/// Error level.
	/// </summary>
	ErrorsOnly,

	/// <summary>
	/// Information level.
	/// </summary>
	Informational,

	/// <summary>
	/// Full level.
	/// </summary>
	Full,
}
