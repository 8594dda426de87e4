/*
 * Each of the four container calls returns a faulted task that carries one CosmosException built
 * from the given status, so the error surfaces when the caller awaits. This lets the tests reach
 * statuses the live container does not easily produce.
 */
using System.Net;
using Microsoft.Azure.Cosmos;

namespace Velreza.Repository.CosmosDb.Tests;

/// <summary>
/// A container whose every call fails with a CosmosException of the given status.
/// </summary>
internal sealed class FailingContainer(HttpStatusCode statusCode) : ICosmosRepositoryContainer
{
    /// <summary>
    /// The exception is built once and exposed, so tests can check by reference that a failure
    /// keeps this exact instance.
    /// </summary>
    public CosmosException Exception { get; } = new("Failing container.", statusCode, 0, string.Empty, 0);

    public Task<TEntity> ReadItemAsync<TEntity>(string id, PartitionKey partitionKey, CancellationToken cancellationToken) =>
        Task.FromException<TEntity>(Exception);

    public Task CreateItemAsync<TEntity>(TEntity item, PartitionKey partitionKey, CancellationToken cancellationToken) =>
        Task.FromException(Exception);

    public Task ReplaceItemAsync<TEntity>(TEntity item, string id, PartitionKey partitionKey, CancellationToken cancellationToken) =>
        Task.FromException(Exception);

    public Task DeleteItemAsync<TEntity>(string id, PartitionKey partitionKey, CancellationToken cancellationToken) =>
        Task.FromException(Exception);
}
