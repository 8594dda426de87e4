namespace Velreza.Result.Errors;

/// <summary>
/// An error told by its message and a code that callers can match on.
/// </summary>
public sealed record SimpleError(string Message, string Code, ErrorSeverity Severity) : IError;
