/*
 * Checks that CosmosDbUnitOfWork commits successfully with nothing to write and throws on a token
 * that is already cancelled. It also checks that its profile reports commit mode Nothing with
 * every transaction feature switched off.
 */
using Xunit;

namespace Velreza.Repository.CosmosDb.Tests;

public sealed class CosmosDbUnitOfWorkTests
{
    [Fact]
    public async Task CommitSucceedsAtOnceUnlessCancelled()
    {
        var unitOfWork = new CosmosDbUnitOfWork();

        Assert.True((await unitOfWork.CommitAsync()).IsSuccess);
        await Assert.ThrowsAsync<OperationCanceledException>(() => unitOfWork.CommitAsync(new CancellationToken(true)));
        Assert.Equal(UnitOfWorkCommitMode.Nothing, unitOfWork.Capabilities.CommitMode);
        Assert.False(unitOfWork.Capabilities.AmbientTransaction);
        Assert.False(unitOfWork.Capabilities.RunsSaveChanges);
        Assert.False(unitOfWork.Capabilities.SupportsSavepointRollback);
    }
}
