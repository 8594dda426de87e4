/*
 * Runs each repository operation, both blocking and async, against the container that StandIn
 * creates. It checks for success and for the NOT_FOUND and DUPLICATE codes. The class shares one
 * fixture, so every test makes notes with fresh GUID ids and does not collide with items left by
 * other tests.
 */
using Microsoft.Azure.Cosmos;
using Velreza.Result.Errors;
using Xunit;

namespace Velreza.Repository.CosmosDb.Tests;

/// <summary>
/// The repository's jobs through its public constructor, the SDK and the stand-in.
/// </summary>
public sealed class CosmosDbRepositoryTests(StandIn standIn) : IClassFixture<StandIn>
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own repository on the
    /// shared container, fixed to the inbox partition.
    /// </summary>
    private readonly CosmosDbRepository<Note, string> _repository = new(standIn.Container, new PartitionKey("inbox"));

    [Fact]
    public async Task GetByIdReadsTheStoredEntityOfItsOwnPartitionOnly()
    {
        var note = NewNote();
        _repository.Add(note);
        // Same container and id, but the archive partition: a point read needs both the id and the
        // partition key, so it misses.
        var otherPartition = new CosmosDbRepository<Note, string>(standIn.Container, new PartitionKey("archive"));

        // Note is a record, so Equal compares the values that came back through serialization.
        Assert.Equal(note, _repository.GetById(note.Id).Value);
        Assert.Equal(note, (await _repository.GetByIdAsync(note.Id)).Value);
        AssertCode("NOT_FOUND", await otherPartition.GetByIdAsync(note.Id));
        AssertCode("NOT_FOUND", _repository.GetById("missing"));
        // A null id throws instead of returning a failed result.
        Assert.Throws<ArgumentNullException>(() => _repository.GetById(null!));
    }

    [Fact]
    public async Task AddStoresTheEntityOnce()
    {
        var note = NewNote();
        var other = NewNote();

        Assert.True(_repository.Add(note).IsSuccess);
        Assert.True((await _repository.AddAsync(other)).IsSuccess);
        Assert.Equal(other, _repository.GetById(other.Id).Value);
        AssertCode("DUPLICATE", await _repository.AddAsync(note));
        Assert.Throws<ArgumentNullException>(() => _repository.Add(null!));
    }

    [Fact]
    public async Task UpdateReplacesTheStoredValues()
    {
        var note = NewNote();
        _repository.Add(note);

        // with copies the record under the same Id with new Text, so the update replaces the
        // stored item.
        Assert.True(_repository.Update(note with { Text = "second" }).IsSuccess);
        Assert.Equal("second", _repository.GetById(note.Id).Value!.Text);
        Assert.True((await _repository.UpdateAsync(note with { Text = "third" })).IsSuccess);
        Assert.Equal("third", _repository.GetById(note.Id).Value!.Text);
        // Updating a note that was never added yields NOT_FOUND, not an insert.
        AssertCode("NOT_FOUND", _repository.Update(NewNote()));
    }

    [Fact]
    public async Task RemoveDeletesTheEntity()
    {
        var note = NewNote();
        var other = NewNote();
        _repository.Add(note);
        _repository.Add(other);

        Assert.True(_repository.Remove(note).IsSuccess);
        Assert.True((await _repository.RemoveAsync(other)).IsSuccess);
        AssertCode("NOT_FOUND", _repository.GetById(note.Id));
        AssertCode("NOT_FOUND", await _repository.GetByIdAsync(other.Id));
        // Removing the same note a second time yields NOT_FOUND.
        AssertCode("NOT_FOUND", _repository.Remove(note));
    }

    /// <summary>
    /// The folder inbox matches the partition key of _repository.
    /// </summary>
    private static Note NewNote() => new(Guid.NewGuid().ToString(), "inbox", "first");

    private static void AssertCode(string code, Result.Result result) =>
        Assert.Equal(code, Assert.IsType<SimpleError>(result.Failure).Code);
}
