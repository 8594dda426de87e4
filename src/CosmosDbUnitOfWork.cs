using Velreza.Result;

namespace Velreza.Repository.CosmosDb;

/// <summary>
/// Noop unit of work for Cosmos-backed repositories.
/// Operations complete independently against Cosmos DB, so <see cref="CommitAsync"/> has nothing left to persist.
/// Honours <paramref name="cancellationToken"/> by throwing <see cref="OperationCanceledException"/> if already cancelled.
/// </summary>
public sealed class CosmosDbUnitOfWork : IUnitOfWork, IUnitOfWorkCapabilities
{
    /// <summary>
    /// Describes a unit of work that commits nothing, has no ambient transaction, runs no
    /// SaveChanges and offers no savepoint rollback.
    /// </summary>
    private static readonly UnitOfWorkProfile UnitOfWorkProfileValue = new UnitOfWorkProfile(UnitOfWorkCommitMode.Nothing, ambientTransaction: false, runsSaveChanges: false, supportsSavepointRollback: false);

    public UnitOfWorkProfile Capabilities => UnitOfWorkProfileValue;

    public Task<Result.Result> CommitAsync(CancellationToken cancellationToken = default)
    {
        // Cancellation is the only way this commit can fail; otherwise it always succeeds
        // immediately.
        cancellationToken.ThrowIfCancellationRequested();
        return Task.FromResult(Result.Result.Success());
    }
}
