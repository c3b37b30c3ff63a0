// Part of the local Azure Blob Storage stand-in: creates the container named on the command line
// in Azurite, with the account and key of AZURITE_ACCOUNTS, once Azurite answers.
const { BlobServiceClient, StorageSharedKeyCredential } = require("@azure/storage-blob");

const [account, key] = process.env.AZURITE_ACCOUNTS.split(":");
const service = new BlobServiceClient(`http://127.0.0.1:10000/${account}`, new StorageSharedKeyCredential(account, key));

(async () => {
  for (let attempt = 1; ; attempt++) {
    try {
      await service.getContainerClient(process.argv[2]).createIfNotExists();
      return;
    } catch (err) {
      if (attempt === 50) throw err;
      await new Promise((resolve) => setTimeout(resolve, 200));
    }
  }
})().catch((err) => {
  console.error(err.message);
  process.exit(1);
});
