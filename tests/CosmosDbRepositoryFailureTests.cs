/*
 * Drives the repository through FailingContainer to check how CosmosException statuses become
 * errors. A precondition failure on update becomes a SimpleError with code CONCURRENCY. A status
 * with no mapping, here 429, is wrapped in an ExceptionError that holds the very same exception.
 */
using System.Net;
using Microsoft.Azure.Cosmos;
using Velreza.Result.Errors;
using Xunit;

namespace Velreza.Repository.CosmosDb.Tests;

/// <summary>
/// The statuses that the stand-in never sends, through the internal constructor and a failing container.
/// </summary>
public sealed class CosmosDbRepositoryFailureTests
{
    private static readonly Note Note = new("n1", "inbox", "first");

    [Fact]
    public void UpdateMapsPreconditionFailedToConcurrency()
    {
        var repository = new CosmosDbRepository<Note, string>(new FailingContainer(HttpStatusCode.PreconditionFailed), new PartitionKey("inbox"));

        Assert.Equal("CONCURRENCY", Assert.IsType<SimpleError>(repository.Update(Note).Failure).Code);
    }

    [Theory]
    [InlineData("GetById")]
    [InlineData("Add")]
    [InlineData("Update")]
    [InlineData("Remove")]
    public async Task UnlistedStatusKeepsTheExceptionInAnExceptionError(string operation)
    {
        var container = new FailingContainer(HttpStatusCode.TooManyRequests);
        var repository = new CosmosDbRepository<Note, string>(container, new PartitionKey("inbox"));

        // Typing the result as the base Result lets one theory cover all four async calls,
        // GetByIdAsync included.
        Result.Result result = operation switch
        {
            "GetById" => await repository.GetByIdAsync(Note.Id),
            "Add" => await repository.AddAsync(Note),
            "Update" => await repository.UpdateAsync(Note),
            _ => await repository.RemoveAsync(Note),
        };

        // Assert.Same checks identity, so the error must hold the container's own instance, not a
        // copy or a new wrapper.
        Assert.Same(container.Exception, Assert.IsType<ExceptionError>(result.Failure).Exception);
    }
}
