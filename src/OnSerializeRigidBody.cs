/// <summary>
/// Options for auto-serialization of a Unity RigidBody (or RigidBody2D).
/// </summary>
public enum OnSerializeRigidBody
{
    /// <summary>
    /// Only velocity of the RigidBody will be serialized.
    /// </summary>
    OnlyVelocity,

    /// <summary>
    /// Only angular velocity of the RigidBody will be serialized.
    /// </summary>
    OnlyAngularVelocity,

    /// <summary>
    /// Velocity and angular velocity of the RigidBody will be serialized.
    /// </summary>
    All
}
