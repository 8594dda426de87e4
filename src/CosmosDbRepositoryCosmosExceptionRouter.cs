/*
 * Turns a CosmosException from a repository operation into a failed Result. For the status codes
 * each operation expects, it builds a coded SimpleError; for anything else, it wraps the exception
 * in an ExceptionError. Each method matches one repository operation, so a 404 reads as NOT_FOUND
 * for reads, replaces and deletes, while add checks only for a 409 conflict.
 */
using System.Net;
using Microsoft.Azure.Cosmos;
using Velreza.Domain;
using Velreza.Result;
using Velreza.Result.Errors;

namespace Velreza.Repository.CosmosDb;

internal static class CosmosDbRepositoryCosmosExceptionRouter
{
    internal static Result<TEntity> MapAfterGetById<TEntity, TId>(CosmosException ex, TId id)
        where TEntity : IEntity<TId>
    {
        if (ex.StatusCode == HttpStatusCode.NotFound)
        {
            // The id is formatted into the message, so an id of 42 yields "Entity with id '42' not
            // found."
            var error = new SimpleError($"Entity with id '{id}' not found.", "NOT_FOUND", ErrorSeverity.Error);

            return Result.Result.Error<TEntity>(error);
        }

        return Result.Result.Error<TEntity>(new ExceptionError(ex));
    }

    internal static Result.Result MapAfterAdd<TEntity, TId>(CosmosException ex, TEntity entity)
        where TEntity : IEntity<TId>
    {
        // A 409 Conflict on create means an item with this id already exists in the partition.
        if (ex.StatusCode == HttpStatusCode.Conflict)
        {
            var error = new SimpleError($"Entity with id '{entity.Id}' already exists.", "DUPLICATE", ErrorSeverity.Error);

            return Result.Result.Error(error);
        }

        return Result.Result.Error(new ExceptionError(ex));
    }

    internal static Result.Result MapAfterReplace<TEntity, TId>(CosmosException ex, TEntity entity)
        where TEntity : IEntity<TId>
    {
        if (ex.StatusCode == HttpStatusCode.NotFound)
        {
            var notFound = new SimpleError($"Entity with id '{entity.Id}' not found.", "NOT_FOUND", ErrorSeverity.Error);

            return Result.Result.Error(notFound);
        }

        // A 412 Precondition Failed is what Cosmos returns when a conditional write's ETag check
        // fails, and here it becomes CONCURRENCY.
        if (ex.StatusCode == HttpStatusCode.PreconditionFailed)
        {
            var conflict = new SimpleError($"Entity with id '{entity.Id}' was modified (concurrency).", "CONCURRENCY", ErrorSeverity.Error);

            return Result.Result.Error(conflict);
        }

        return Result.Result.Error(new ExceptionError(ex));
    }

    internal static Result.Result MapAfterDelete<TEntity, TId>(CosmosException ex, TEntity entity)
        where TEntity : IEntity<TId>
    {
        if (ex.StatusCode == HttpStatusCode.NotFound)
        {
            var error = new SimpleError($"Entity with id '{entity.Id}' not found.", "NOT_FOUND", ErrorSeverity.Error);

            return Result.Result.Error(error);
        }

        return Result.Result.Error(new ExceptionError(ex));
    }
}
