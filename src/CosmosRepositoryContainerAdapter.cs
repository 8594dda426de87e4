/*
 * Forwards each ICosmosRepositoryContainer call to the Cosmos SDK Container, passing no request
 * options and the caller's token.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Azure.Cosmos;

namespace Velreza.Repository.CosmosDb;

[ExcludeFromCodeCoverage(Justification = "Thin SDK forwarder; correctness is validated via ICosmosRepositoryContainer fakes on CosmosDbRepository.")]
internal sealed class CosmosRepositoryContainerAdapter : ICosmosRepositoryContainer
{
    /// <summary>
    /// The SDK container that every call delegates to, set once in the constructor.
    /// </summary>
    private readonly Container _container;

    public CosmosRepositoryContainerAdapter(Container container)
    {
        ArgumentNullException.ThrowIfNull(container);

        _container = container;
    }

    /// <summary>
    /// Returns only the deserialized Resource from the ItemResponse and drops headers and status; a
    /// missing item surfaces as the SDK's CosmosException rather than as null.
    /// </summary>
    public async Task<TEntity> ReadItemAsync<TEntity>(string id, PartitionKey partitionKey, CancellationToken cancellationToken)
    {
        var response = await _container.ReadItemAsync<TEntity>(id, partitionKey, null, cancellationToken).ConfigureAwait(false);

        return response.Resource;
    }

    /// <summary>
    /// The ItemResponse from create, and likewise from replace and delete below, is awaited and
    /// discarded, so callers see only completion or an exception.
    /// </summary>
    public async Task CreateItemAsync<TEntity>(TEntity item, PartitionKey partitionKey, CancellationToken cancellationToken)
    {
        await _container.CreateItemAsync(item, partitionKey, null, cancellationToken).ConfigureAwait(false);
    }

    public async Task ReplaceItemAsync<TEntity>(TEntity item, string id, PartitionKey partitionKey, CancellationToken cancellationToken)
    {
        await _container.ReplaceItemAsync(item, id, partitionKey, null, cancellationToken).ConfigureAwait(false);
    }

    public async Task DeleteItemAsync<TEntity>(string id, PartitionKey partitionKey, CancellationToken cancellationToken)
    {
        await _container.DeleteItemAsync<TEntity>(id, partitionKey, null, cancellationToken).ConfigureAwait(false);
    }
}
