/// <summary>
/// Types of join operations.
/// </summary>
internal enum JoinType
{
    /// <summary>
    /// Internal, so only this assembly can use these join types.
    /// </summary>
    CreateGame = 0,
    JoinGame = 1,
    JoinRandomGame = 2,
    JoinOrCreateOnDemand = 3
}
