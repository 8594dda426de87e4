namespace Velreza.Repository;

/// <summary>
/// What a commit writes.
/// </summary>
public enum UnitOfWorkCommitMode
{
    /// <summary>
    /// Nothing: every operation was already persisted.
    /// </summary>
    Nothing
}
