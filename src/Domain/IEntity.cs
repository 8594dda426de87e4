namespace Velreza.Domain;

/// <summary>
/// An entity identified by an id of type <typeparamref name="TId"/>.
/// </summary>
public interface IEntity<TId>
{
    TId Id { get; }
}
