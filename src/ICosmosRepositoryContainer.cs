/*
 * Declares the four item operations the repository needs, with results reduced to the entity or
 * bare completion; it can be implemented by fakes as well as by the SDK adapter.
 */
using Microsoft.Azure.Cosmos;

namespace Velreza.Repository.CosmosDb;

internal interface ICosmosRepositoryContainer
{
    Task<TEntity> ReadItemAsync<TEntity>(string id, PartitionKey partitionKey, CancellationToken cancellationToken);

    Task CreateItemAsync<TEntity>(TEntity item, PartitionKey partitionKey, CancellationToken cancellationToken);

    Task ReplaceItemAsync<TEntity>(TEntity item, string id, PartitionKey partitionKey, CancellationToken cancellationToken);

    Task DeleteItemAsync<TEntity>(string id, PartitionKey partitionKey, CancellationToken cancellationToken);
}
