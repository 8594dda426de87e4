namespace Velreza.Repository;

/// <summary>
/// What a unit of work offers: its commit mode and the transaction features it has.
/// </summary>
public sealed class UnitOfWorkProfile
{
    public UnitOfWorkProfile(UnitOfWorkCommitMode commitMode, bool ambientTransaction, bool runsSaveChanges, bool supportsSavepointRollback)
    {
        CommitMode = commitMode;
        AmbientTransaction = ambientTransaction;
        RunsSaveChanges = runsSaveChanges;
        SupportsSavepointRollback = supportsSavepointRollback;
    }

    public UnitOfWorkCommitMode CommitMode { get; }

    public bool AmbientTransaction { get; }

    public bool RunsSaveChanges { get; }

    public bool SupportsSavepointRollback { get; }
}
