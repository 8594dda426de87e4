// Stand-in for Azure Cosmos DB, which can't be had here: the in-memory server of the npm package
// @vercel/cosmosdb-server, over HTTP on localhost (port COSMOS_PORT, 8081 unless set).
// One change: its read of an item that is missing, or only in another partition, throws in its
// handler and answers 500; here that read answers 404 NotFound, as Cosmos DB does.
const readDocument = require("@vercel/cosmosdb-server/lib/handler/read-document");

const read = readDocument.default;
readDocument.default = (account, req, res, params) => {
  try {
    return read(account, req, res, params);
  } catch (error) {
    if (!(error instanceof TypeError)) throw error;
    res.statusCode = 404;
    return { code: "NotFound", message: "Entity with the specified id does not exist in the system." };
  }
};

// Required after the wrap: the package's route table copies the handler when it loads.
const { createHttpServer } = require("@vercel/cosmosdb-server");

const port = Number(process.env.COSMOS_PORT || 8081);
createHttpServer().listen(port, "localhost", () => console.log(`Cosmos DB stand-in listening on http://localhost:${port}`));
