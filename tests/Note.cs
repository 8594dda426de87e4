using Velreza.Domain;

namespace Velreza.Repository.CosmosDb.Tests;

/// <summary>
/// The tests' entity, stored in a container partitioned on its folder.
/// </summary>
public sealed record Note(string Id, string Folder, string Text) : IEntity<string>;
