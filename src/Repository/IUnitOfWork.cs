namespace Velreza.Repository;

/// <summary>
/// Persists the work of the repositories that share it.
/// </summary>
public interface IUnitOfWork
{
    Task<Result.Result> CommitAsync(CancellationToken cancellationToken = default);
}
