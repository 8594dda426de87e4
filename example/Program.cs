/*
 * Runs one book through a Cosmos DB container from start to end. It creates the library database
 * and the books container if they are missing. It then adds the book, adds it again, reads,
 * updates, removes and rereads it, and prints each result before the final commit.
 */
using Microsoft.Azure.Cosmos;
using Velreza.Repository.CosmosDb;
using Velreza.Repository.CosmosDb.Example;

// COSMOS_ENDPOINT points at the account; by default the stand-in of stubs/ on this machine.
var endpoint = Environment.GetEnvironmentVariable("COSMOS_ENDPOINT") ?? "http://localhost:8081";
// Camel case writes Shelf as shelf, which matches the /shelf partition path, and Id as the
// lowercase id that Cosmos DB requires.
var options = new CosmosClientOptions
{
    ConnectionMode = ConnectionMode.Gateway,
    LimitToEndpoint = true,
    SerializerOptions = new CosmosSerializationOptions { PropertyNamingPolicy = CosmosPropertyNamingPolicy.CamelCase },
};
// The stand-in checks no key: any base64 string does.
using var client = new CosmosClient(endpoint, Convert.ToBase64String("stand-in"u8), options);
Database database = await client.CreateDatabaseIfNotExistsAsync("library");
Container container = await database.CreateContainerIfNotExistsAsync("books", "/shelf");

var repository = new CosmosDbRepository<Book, string>(container, new PartitionKey("fiction"));
var book = new Book { Id = "dune", Shelf = "fiction", Title = "Dune" };

Print("add", await repository.AddAsync(book));
// Adding the same id a second time should fail, as the tests' DUPLICATE check shows.
Print("add again", await repository.AddAsync(book));
var read = await repository.GetByIdAsync(book.Id);
Print($"get '{read.Value?.Title}'", read);
book.Title = "Dune Messiah";
Print("update", await repository.UpdateAsync(book));
Print("remove", await repository.RemoveAsync(book));
Print("get removed", await repository.GetByIdAsync(book.Id));
// The commit has nothing left to write, because each call above was already persisted.
Print("commit", await new CosmosDbUnitOfWork().CommitAsync());

static void Print(string step, Velreza.Result.Result result) =>
    Console.WriteLine(result.IsSuccess ? $"{step}: success" : $"{step}: {result.Failure}");
