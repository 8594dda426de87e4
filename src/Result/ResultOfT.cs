using Velreza.Result.Errors;

namespace Velreza.Result;

/// <summary>
/// A result that carries a value when it succeeds.
/// </summary>
public sealed class Result<T> : Result
{
    internal Result(T? value, IError? failure)
        : base(failure)
    {
        Value = value;
    }

    /// <summary>
    /// The value of a successful result; default on failure.
    /// </summary>
    public T? Value { get; }
}
