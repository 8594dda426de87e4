using Microsoft.Azure.Cosmos;
using Xunit;

namespace Velreza.Repository.CosmosDb.Tests;

/// <summary>
/// Connects to the Cosmos DB stand-in of stubs/ (COSMOS_ENDPOINT, by default on localhost) and
/// creates the tests' container there.
/// </summary>
public sealed class StandIn : IAsyncLifetime
{
    private readonly CosmosClient _client = new(
        Environment.GetEnvironmentVariable("COSMOS_ENDPOINT") ?? "http://localhost:8081",
        Convert.ToBase64String("stand-in"u8),
        new CosmosClientOptions
        {
            ConnectionMode = ConnectionMode.Gateway,
            LimitToEndpoint = true,
            SerializerOptions = new CosmosSerializationOptions { PropertyNamingPolicy = CosmosPropertyNamingPolicy.CamelCase },
        });

    public Container Container { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        Database database = await _client.CreateDatabaseIfNotExistsAsync("velreza-tests");
        Container = await database.CreateContainerIfNotExistsAsync("notes", "/folder");
    }

    public Task DisposeAsync()
    {
        _client.Dispose();
        return Task.CompletedTask;
    }
}
