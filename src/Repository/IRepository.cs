using Velreza.Domain;
using Velreza.Result;

namespace Velreza.Repository;

/// <summary>
/// Blocking access to a store of <typeparamref name="TEntity"/> by id.
/// </summary>
public interface IRepository<TEntity, TId>
    where TEntity : IEntity<TId>
{
    Result<TEntity> GetById(TId id);

    Result.Result Add(TEntity entity);

    Result.Result Update(TEntity entity);

    Result.Result Remove(TEntity entity);
}
