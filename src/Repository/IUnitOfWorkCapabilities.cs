namespace Velreza.Repository;

/// <summary>
/// Tells what a unit of work does on commit.
/// </summary>
public interface IUnitOfWorkCapabilities
{
    UnitOfWorkProfile Capabilities { get; }
}
