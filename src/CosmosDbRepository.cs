/*
 * Maps a repository of entities onto one Cosmos DB container, with a single partition key fixed
 * per instance and passed to every read, create, replace and delete. Each synchronous method
 * blocks on the same container call that its async twin awaits, and the synchronous ones cannot be
 * cancelled. Both forms catch only CosmosException and hand it to
 * CosmosDbRepositoryCosmosExceptionRouter, which turns the status code into an error Result. Any
 * other exception propagates to the caller.
 */
using Microsoft.Azure.Cosmos;
using Velreza.Domain;
using Velreza.Result;

namespace Velreza.Repository.CosmosDb;

public sealed class CosmosDbRepository<TEntity, TId> : IRepository<TEntity, TId>, IAsyncRepository<TEntity, TId>
    where TEntity : IEntity<TId>
{
    /// <summary>
    /// Narrow container abstraction. The public constructor wraps the SDK Container in
    /// CosmosRepositoryContainerAdapter, while the internal one accepts any implementation.
    /// </summary>
    private readonly ICosmosRepositoryContainer _container;
    /// <summary>
    /// Fixed for the repository's lifetime, so an instance reads and writes only within this one
    /// logical partition.
    /// </summary>
    private readonly PartitionKey _partitionKey;

    public CosmosDbRepository(Container container, PartitionKey partitionKey)
        : this(new CosmosRepositoryContainerAdapter(container), partitionKey)
    {
    }

    internal CosmosDbRepository(ICosmosRepositoryContainer container, PartitionKey partitionKey)
    {
        // PartitionKey is a struct and needs no null check, so only the container is checked.
        ArgumentNullException.ThrowIfNull(container);

        _container = container;
        _partitionKey = partitionKey;
    }

    public Result<TEntity> GetById(TId id)
    {
        ArgumentNullException.ThrowIfNull(id);

        try
        {
            // Cosmos item ids are strings, so the typed id is converted with ToString; an int id
            // of 42 is looked up as "42".
            var stringId = id.ToString()!;
            // Blocks the calling thread until the read finishes; CancellationToken.None means this
            // synchronous path cannot be cancelled.
            var response = _container.ReadItemAsync<TEntity>(stringId, _partitionKey, CancellationToken.None).GetAwaiter().GetResult();
            return Result.Result.Success(response);
        }
        catch (CosmosException ex)
        {
            // A 404 becomes a NOT_FOUND error, and any other Cosmos failure is wrapped unchanged.
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterGetById<TEntity, TId>(ex, id);
        }
    }

    public Result.Result Add(TEntity entity)
    {
        ArgumentNullException.ThrowIfNull(entity);

        try
        {
            // No separate id is passed, because the SDK takes it from the serialized entity
            // itself.
            _container.CreateItemAsync(entity, _partitionKey, CancellationToken.None).GetAwaiter().GetResult();
            return Result.Result.Success();
        }
        catch (CosmosException ex)
        {
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterAdd<TEntity, TId>(ex, entity);
        }
    }

    public Result.Result Update(TEntity entity)
    {
        ArgumentNullException.ThrowIfNull(entity);

        try
        {
            // Replace addresses the existing item by the entity's own Id turned into a string, the
            // same form GetById uses.
            var stringId = entity.Id!.ToString()!;
            _container.ReplaceItemAsync(entity, stringId, _partitionKey, CancellationToken.None).GetAwaiter().GetResult();
            return Result.Result.Success();
        }
        catch (CosmosException ex)
        {
            // Besides NOT_FOUND, a 412 from the service is reported as a CONCURRENCY error.
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterReplace<TEntity, TId>(ex, entity);
        }
    }

    public Result.Result Remove(TEntity entity)
    {
        ArgumentNullException.ThrowIfNull(entity);

        try
        {
            var stringId = entity.Id!.ToString()!;
            // Delete needs only the id and partition key, and the entity's other fields are not
            // sent.
            _container.DeleteItemAsync<TEntity>(stringId, _partitionKey, CancellationToken.None).GetAwaiter().GetResult();
            return Result.Result.Success();
        }
        catch (CosmosException ex)
        {
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterDelete<TEntity, TId>(ex, entity);
        }
    }

    public async Task<Result<TEntity>> GetByIdAsync(TId id, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(id);

        try
        {
            var stringId = id.ToString()!;
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context, and
            // the token is forwarded to the SDK call.
            var response = await _container.ReadItemAsync<TEntity>(stringId, _partitionKey, cancellationToken).ConfigureAwait(false);
            return Result.Result.Success(response);
        }
        catch (CosmosException ex)
        {
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterGetById<TEntity, TId>(ex, id);
        }
    }

    public async Task<Result.Result> AddAsync(TEntity entity, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entity);

        try
        {
            await _container.CreateItemAsync(entity, _partitionKey, cancellationToken).ConfigureAwait(false);
            return Result.Result.Success();
        }
        catch (CosmosException ex)
        {
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterAdd<TEntity, TId>(ex, entity);
        }
    }

    public async Task<Result.Result> UpdateAsync(TEntity entity, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entity);

        try
        {
            var stringId = entity.Id!.ToString()!;
            await _container.ReplaceItemAsync(entity, stringId, _partitionKey, cancellationToken).ConfigureAwait(false);
            return Result.Result.Success();
        }
        catch (CosmosException ex)
        {
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterReplace<TEntity, TId>(ex, entity);
        }
    }

    public async Task<Result.Result> RemoveAsync(TEntity entity, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entity);

        try
        {
            var stringId = entity.Id!.ToString()!;
            await _container.DeleteItemAsync<TEntity>(stringId, _partitionKey, cancellationToken).ConfigureAwait(false);
            return Result.Result.Success();
        }
        catch (CosmosException ex)
        {
            return CosmosDbRepositoryCosmosExceptionRouter.MapAfterDelete<TEntity, TId>(ex, entity);
        }
    }
}
