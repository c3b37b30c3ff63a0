using Azure;
using Azure.Storage;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Azure.Storage.Blobs.Specialized;
using PSTUploadApplication.Classes.DataModels;
using PSTUploadApplication.Forms;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace PSTUploadApplication.Classes.Utilities
{
    /// <summary>
    /// Uploads files to one Azure Blob Storage container, signed with the storage account's shared
    /// key. The container's address (ContainerUrl) and the key (StorageAccountKey) are read from
    /// App.config.
    /// </summary>
    public class BlobUploadService
    {
        /// <summary>
        /// Size of each staged block. A stopped upload resumes at a block boundary.
        /// </summary>
        private const int BlockSize = 4 * 1024 * 1024;

        private readonly string storageAccountName;
        private readonly string containerName;
        private BlobContainerClient containerClient;

        public BlobUploadService(string storageAccountName, string containerName)
        {
            this.storageAccountName = storageAccountName;
            this.containerName = containerName;
        }

        /// <summary>
        /// Connects to the container. Nothing is sent until the first call that uses it.
        /// </summary>
        public void Login()
        {
            containerClient = GetContainerClient(storageAccountName, containerName);
        }

        /// <summary>
        /// Returns the name of the first blob in the container, or null when it is empty. A wrong
        /// key, a missing container or no server throws.
        /// </summary>
        public string ListFirstContainerBlob(string storageAccountName, string containerName)
        {
            BlobItem firstBlob = GetContainerClient(storageAccountName, containerName).GetBlobs().FirstOrDefault();
            return firstBlob?.Name;
        }

        /// <summary>
        /// Uploads the file as the block blob "samAccount/UniqueID/FileName", one block at a time,
        /// reporting "sent/total" through the job's worker after each block. When the worker is
        /// cancelled it returns between blocks and leaves the staged blocks uncommitted, and the
        /// next run of the job stages only the blocks that are not staged yet. A failure is thrown
        /// again with FileLoc in its message, so that the error shown names the file.
        /// </summary>
        /// <param name="FileLoc">String of the location of the file to be uploaded</param>
        public void UploadBlockBlob(string FileLoc, FileUploadJob job, string samAccount)
        {
            try
            {
                BlockBlobClient blob = containerClient.GetBlockBlobClient(samAccount + "/" + job.UniqueID + "/" + job.FileName);
                job.UploadUrl = blob.Uri.ToString();
                HashSet<string> stagedBlocks = GetUncommittedBlocks(blob);
                List<string> blockIds = new List<string>();
                byte[] buffer = new byte[BlockSize];

                using (FileStream file = File.OpenRead(FileLoc))
                {
                    long total = file.Length;
                    while (file.Position < total)
                    {
                        if (job.WorkerThread.CancellationPending)
                        {
                            return;
                        }
                        // Block ids must all have the same length, so the block number is padded.
                        string blockId = Convert.ToBase64String(Encoding.ASCII.GetBytes(blockIds.Count.ToString("d6")));
                        int length = (int)Math.Min(BlockSize, total - file.Position);
                        if (stagedBlocks.Contains(blockId))
                        {
                            file.Seek(length, SeekOrigin.Current);
                        }
                        else
                        {
                            length = file.Read(buffer, 0, length);
                            blob.StageBlock(blockId, new MemoryStream(buffer, 0, length));
                        }
                        blockIds.Add(blockId);
                        job.progressStatusString = MainForm.FormatSize(file.Position) + "/" + MainForm.FormatSize(total);
                        job.WorkerThread.ReportProgress((int)(file.Position * 100 / total), job);
                    }
                }
                blob.CommitBlockList(blockIds);
            }
            catch (Exception ex)
            {
                throw new Exception("Upload of " + FileLoc + " failed: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Ids of the blocks that an earlier, stopped run staged and did not commit.
        /// </summary>
        private static HashSet<string> GetUncommittedBlocks(BlockBlobClient blob)
        {
            try
            {
                return new HashSet<string>(blob.GetBlockList(BlockListTypes.Uncommitted).Value.UncommittedBlocks.Select(block => block.Name));
            }
            catch (RequestFailedException ex) when (ex.Status == 404)
            {
                // Nothing has been staged for this blob yet.
                return new HashSet<string>();
            }
        }

        private static BlobContainerClient GetContainerClient(string storageAccountName, string containerName)
        {
            Uri containerUrl = new Uri(string.Format(ConfigurationManager.AppSettings["ContainerUrl"], storageAccountName, containerName));
            StorageSharedKeyCredential credential = new StorageSharedKeyCredential(storageAccountName, ConfigurationManager.AppSettings["StorageAccountKey"]);
            return new BlobContainerClient(containerUrl, credential);
        }
    }
}
