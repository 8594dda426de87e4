using Velreza.Domain;
using Velreza.Result;

namespace Velreza.Repository;

/// <summary>
/// Asynchronous access to a store of <typeparamref name="TEntity"/> by id.
/// </summary>
public interface IAsyncRepository<TEntity, TId>
    where TEntity : IEntity<TId>
{
    Task<Result<TEntity>> GetByIdAsync(TId id, CancellationToken cancellationToken = default);

    Task<Result.Result> AddAsync(TEntity entity, CancellationToken cancellationToken = default);

    Task<Result.Result> UpdateAsync(TEntity entity, CancellationToken cancellationToken = default);

    Task<Result.Result> RemoveAsync(TEntity entity, CancellationToken cancellationToken = default);
}
