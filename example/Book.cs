using Velreza.Domain;

namespace Velreza.Repository.CosmosDb.Example;

/// <summary>
/// The example's entity, stored in a container partitioned on its shelf.
/// </summary>
public sealed class Book : IEntity<string>
{
    public required string Id { get; init; }

    public required string Shelf { get; init; }

    public required string Title { get; set; }
}
