/// <summary>
/// Options for PhotonView's auto-serialization of a transform. Most cases a PhotonTransformView component handles the serialization.
/// </summary>
public enum OnSerializeTransform
{
    /// <summary>
    /// Only Position of the transform will be serialized.
    /// </summary>
    OnlyPosition,

    /// <summary>
    /// Only Rotation of the transform will be serialized.
    /// </summary>
    OnlyRotation,

    /// <summary>
    /// Only Scale of the transform will be serialized.
    /// </summary>
    OnlyScale,

    /// <summary>
    /// Both Position and Rotation of the transform will be serialized.
    /// </summary>
    PositionAndRotation,
    
    /// <summary>All.</summary>
    All // all three vectors are serialized
}
