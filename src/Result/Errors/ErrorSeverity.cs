/*
 * Grades an error; SimpleError carries it, and Error is its only member.
 */
namespace Velreza.Result.Errors;

public enum ErrorSeverity
{
    Error
}
