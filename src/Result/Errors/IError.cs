namespace Velreza.Result.Errors;

/// <summary>
/// An error that a failed result holds.
/// </summary>
public interface IError;
