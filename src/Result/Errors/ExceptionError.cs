namespace Velreza.Result.Errors;

/// <summary>
/// An error that keeps the exception it came from.
/// </summary>
public sealed record ExceptionError(Exception Exception) : IError;
