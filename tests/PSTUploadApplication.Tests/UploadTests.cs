/*
 * Runs MainForm and BlobUploadService against one blob container. The tests check login, adding
 * upload jobs and the bytes uploaded, and stopping and resuming from the buttons, the row menu,
 * and logout followed by a restart. They also cover an upload error, deleting jobs, scrolling of
 * the job rows and the JSON job file. The form tests share the data folder's UploadJobs.json and
 * Log.txt, so the file contents depend on FormDriver.Run resetting the job file unless keepJobs is
 * set. The uploaded bytes are checked by downloading the committed blob at the job's UploadUrl.
 */
using Azure.Storage;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Azure.Storage.Blobs.Specialized;
using PSTUploadApplication.Classes.DataModels;
using PSTUploadApplication.Classes.Enums;
using PSTUploadApplication.Classes.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace PSTUploadApplication.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Ten blocks of 4 MiB, so that a stop lands before the last one.
        /// </summary>
        private const int LargeFile = 40 * 1024 * 1024;

        /// <summary>
        /// Downloads the committed blob at the job's address so it can be compared byte for byte
        /// with the file on disk.
        /// </summary>
        private static byte[] Uploaded(string path)
        {
            return FormDriver.Blob(FormDriver.Job(path).UploadUrl).DownloadContent().Value.Content.ToArray();
        }

        /// <summary>
        /// Reads the form's log, where the upload start, completion and error lines checked below
        /// are written.
        /// </summary>
        private static string Log()
        {
            return File.ReadAllText(Path.Combine(FormDriver.DataFolder, "Log.txt"));
        }

        /// <summary>
        /// Builds a job that no form shows. The new Guid gives each job its own blob name. The
        /// worker allows both progress and cancellation, which UploadBlockBlob relies on.
        /// </summary>
        private static FileUploadJob NewJob(string path)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            return new FileUploadJob(1, Path.GetFileName(path), path, new Label(), "", new ProgressBar(), JobStatus.New, new Label(), "", Guid.NewGuid().ToString(), worker);
        }

        [Fact]
        public void Login_ShowsTheErrorWhileTheContainerIsMissing_ThenEnablesTheButtons()
        {
            // Deletes the psttest2 container in the configured account so that the first login
            // below finds it missing.
            BlobContainerClient container = new BlobContainerClient(new Uri(string.Format(ConfigurationManager.AppSettings["ContainerUrl"], "examplestorageaccount", "psttest2")), new StorageSharedKeyCredential("examplestorageaccount", ConfigurationManager.AppSettings["StorageAccountKey"]));
            container.Delete();
            try
            {
                FormDriver.Run(driver =>
                {
                    driver.Press("btnLogin");
                    // A failed login shows exactly one "Login error" box. It leaves Login enabled
                    // and Browse disabled.
                    Assert.Equal(new[] { "Login error" }, driver.Captions);
                    Assert.True(driver.Get<Button>("btnLogin").Enabled);
                    Assert.False(driver.Get<Button>("btnBrowse").Enabled);

                    // Once the container exists, the same button logs in. That disables Login and
                    // enables Browse and Logout.
                    container.Create();
                    driver.Press("btnLogin");
                    Assert.False(driver.Get<Button>("btnLogin").Enabled);
                    Assert.True(driver.Get<Button>("btnBrowse").Enabled && driver.Get<Button>("btnLogout").Enabled);
                });
            }
            finally
            {
                // The container is restored in finally, even if an assert failed, because the
                // other tests upload into it.
                container.CreateIfNotExists();
            }
        }

        [Fact]
        public void AddUploadJobs_UploadsTheCheckedFile_AndRefusesDuplicatesAndEmptySelections()
        {
            // 10 MiB is three 4-MiB blocks, the last one only 2 MiB, so the commit includes a
            // partial block.
            string path = FormDriver.TempFile("upload.pst", 10 * 1024 * 1024);
            FormDriver.Run(driver =>
            {
                driver.Press("btnLogin");
                driver.Browse(path);
                driver.AddUploadJobs(path);
                Assert.Equal("Complete", driver.WaitForJob(path));
                Assert.Equal(File.ReadAllBytes(path), Uploaded(path));
                // "10.0MB/10.0MB" is the sent/total text set after the last block.
                Assert.Equal("10.0MB/10.0MB", FormDriver.Job(path).FileSizeProgress.Text);
                Assert.Contains("Upload Started for file " + path, Log());
                Assert.Contains("Upload Completed for file " + path, Log());

                // Adding the same path again asks "Confirm Upload" and is then refused with "Job
                // already exists". An add with nothing checked shows "No files selected" without
                // asking, which gives the four captions below.
                driver.AddUploadJobs(path);
                driver.AddUploadJobs();
                Assert.Equal(new[] { "Confirm Upload", "Confirm Upload", "Job already exists", "No files selected" }, driver.Captions);
                // The refused add leaves the job list with its one row.
                Assert.Single(driver.Get<ListView>("listViewUploadJobs").Items);
            });
        }

        [Fact]
        public void StopAndStartResumeUploads_FinishTheStoppedJob_AndRemoveAllClearsTheList()
        {
            string path = FormDriver.TempFile("resume.pst", LargeFile);
            FormDriver.Run(driver =>
            {
                driver.Press("btnLogin");
                driver.Browse(path);
                driver.AddUploadJobs(path);
                // Stop right after the start makes the upload return between blocks, well before
                // the tenth.
                driver.Press("btnStopPSTUploads");
                // A start before the stopped worker has ended leaves the job to that worker.
                driver.Press("btnUploadPST");
                Assert.Equal("Stopped", driver.WaitForJob(path));
                // No blob exists yet because staged blocks stay uncommitted until CommitBlockList
                // at the end.
                Assert.False(FormDriver.Blob(FormDriver.Job(path).UploadUrl).Exists());

                driver.Press("btnUploadPST");
                Assert.Equal("Complete", driver.WaitForJob(path));
                Assert.Equal(File.ReadAllBytes(path), Uploaded(path));
                // Exactly one completion line is logged: the stopped run returned early and wrote
                // none.
                Assert.Single(Regex.Matches(Log(), "Upload Completed for file " + Regex.Escape(path)));

                // Remove All asks "Confirm Upload Job Deletion". It empties the rows, takes the
                // row controls off the list and writes an empty job list to the file.
                driver.Press("btnRemoveAllPSTJobs");
                ListView jobs = driver.Get<ListView>("listViewUploadJobs");
                Assert.Empty(jobs.Items);
                Assert.Empty(jobs.Controls);
                Assert.Equal("{\"UploadJobs\":[]}", File.ReadAllText(Path.Combine(FormDriver.DataFolder, "UploadJobs.json")));
                Assert.Equal(new[] { "Confirm Upload", "Confirm Upload Job Deletion" }, driver.Captions);
            });
        }

        [Fact]
        public void JobList_ScrollsToEverySavedJob_AndAJobAddedAfterADeletionGetsANumberOfItsOwn()
        {
            // More saved jobs than the list shows at once.
            List<SerializeUploadJob> saved = Enumerable.Range(1, 20).Select(n => new SerializeUploadJob(n, n + ".pst", "/saved/" + n + ".pst", "", JobStatus.Complete, "id-" + n)).ToList();
            Directory.CreateDirectory(FormDriver.DataFolder);
            // Twenty completed jobs are written as the job file. keepJobs: true stops Run from
            // replacing it.
            File.WriteAllText(Path.Combine(FormDriver.DataFolder, "UploadJobs.json"), JsonSerializer.Serialize(new FileUploadJobCollection(saved)));
            string path = FormDriver.TempFile("added.pst", 1000);
            FormDriver.Run(driver =>
            {
                ListView jobs = driver.Get<ListView>("listViewUploadJobs");
                jobs.Items[19].EnsureVisible();
                // The last row is scrolled into view and then the list's Click handler is raised.
                // After that, job 20's status label must lie inside the list's visible area.
                driver.Raise("listViewUploadJobs_Click", jobs, EventArgs.Empty);
                Label status = FormDriver.Job("/saved/20.pst").JobStatusLabel;
                Assert.True(jobs.ClientRectangle.Contains(status.Bounds));

                driver.Press("btnLogin");
                // Row 9 holds job 10. Deleting it leaves 19 saved jobs before the new job is
                // added.
                jobs.Items[9].Selected = true;
                driver.Press("toolStripMenuDeleteJob");
                driver.Browse(path);
                driver.AddUploadJobs(path);
                Assert.Equal("Complete", driver.WaitForJob(path));
                // Row 19 is the last row, which the added job occupies here, so deleting it brings
                // the list back to 19 rows.
                jobs.Items[19].Selected = true;
                driver.Press("toolStripMenuDeleteJob");
                Assert.Equal(19, jobs.Items.Count);
                // Each remaining row keeps three controls in the list: 3 × 19 = 57.
                Assert.Equal(3 * 19, jobs.Controls.Count);
                // Job 20's status label is still inside the list, so the second deletion did not
                // take its controls.
                Assert.Same(jobs, status.Parent);
            }, keepJobs: true);
        }

        [Fact]
        public void JobMenu_StopsResumesAndDeletesTheSelectedJob()
        {
            string path = FormDriver.TempFile("menu.pst", LargeFile);
            FormDriver.Run(driver =>
            {
                driver.Press("btnLogin");
                driver.Browse(path);
                driver.AddUploadJobs(path);
                ListView jobs = driver.Get<ListView>("listViewUploadJobs");
                jobs.Items[0].Selected = true;
                // The row menu acts on the selected row, here the only job.
                driver.Press("toolStripMenuStop");
                Assert.Equal("Stopped", driver.WaitForJob(path));
                driver.Press("toolStripMenuResume");
                Assert.Equal("Complete", driver.WaitForJob(path));

                driver.Press("toolStripMenuDeleteJob");
                Assert.Equal(new[] { "Confirm Upload", "Confirm Upload Job Deletion" }, driver.Captions);
                Assert.Empty(jobs.Items);
                // The job is gone from the form's job list as well as from the rows.
                Assert.Null(FormDriver.Job(path));
            });
        }

        [Fact]
        public void UploadOfAFileThatIsGone_ShowsUploadErrorAndMarksItsRow()
        {
            string path = FormDriver.TempFile("gone.pst", 1000);
            FormDriver.Run(driver =>
            {
                driver.Press("btnLogin");
                driver.Browse(path);
                // The file is deleted after it is listed but before the job is added, so opening
                // it fails inside the upload.
                File.Delete(path);
                driver.AddUploadJobs(path);
                Assert.Equal("Error", driver.WaitForJob(path));
                Assert.Equal(new[] { "Confirm Upload", "Upload Error" }, driver.Captions);
                // The row shows "Error" while the job's saved status is Stopped.
                Assert.Equal(JobStatus.Stopped, FormDriver.Job(path).JobStatus);
                Assert.Contains("Error occurred uploading file " + path, Log());
            });
        }

        [Fact]
        public void Logout_StopsUploads_ExitSavesThem_AndTheNextLoginResumesThem()
        {
            string path = FormDriver.TempFile("saved.pst", LargeFile);
            FormDriver.Run(driver =>
            {
                driver.Press("btnLogin");
                driver.Browse(path);
                driver.AddUploadJobs(path);
                // Logout stops the running upload and disables Upload.
                driver.Press("btnLogout");
                Assert.Equal("Stopped", driver.WaitForJob(path));
                Assert.False(driver.Get<Button>("btnUploadPST").Enabled);
            });
            // The second run keeps the job file written at exit. The stopped job returns with its
            // name, path and Stopped label.
            FormDriver.Run(driver =>
            {
                ListViewItem row = driver.Get<ListView>("listViewUploadJobs").Items[0];
                Assert.Equal(new[] { "saved.pst", path }, new[] { row.Text, row.SubItems[1].Text });
                Assert.Equal("Stopped", FormDriver.Job(path).JobStatusLabel.Text);

                driver.Press("btnLogin");
                // Login asks "Confirm Upload" once and then resumes the saved job to completion.
                Assert.Equal(new[] { "Confirm Upload" }, driver.Captions);
                Assert.Equal("Complete", driver.WaitForJob(path));
                Assert.Equal(File.ReadAllBytes(path), Uploaded(path));
            }, keepJobs: true);
        }

        [Fact]
        public void UploadBlockBlob_AfterAStop_StagesOnlyTheBlocksNotYetStaged()
        {
            string path = FormDriver.TempFile("blocks.pst", 10 * 1024 * 1024);
            BlobUploadService service = new BlobUploadService("examplestorageaccount", "psttest2");
            service.Login();
            FileUploadJob job = NewJob(path);
            // The worker was never started, so ReportProgress calls this handler at once. The
            // upload therefore returns before the second block, leaving one staged block.
            job.WorkerThread.ProgressChanged += (sender, e) => job.WorkerThread.CancelAsync();
            service.UploadBlockBlob(path, job, "tests");
            BlockBlobClient blob = FormDriver.Blob(job.UploadUrl);
            Assert.Single(blob.GetBlockList(BlockListTypes.Uncommitted).Value.UncommittedBlocks);
            Assert.False(blob.Exists());

            // The first block is staged already, so a change to it on disk is not sent again.
            byte[] original = File.ReadAllBytes(path);
            byte[] changed = (byte[])original.Clone();
            // This flips every bit of the first byte, which lies in block 0.
            changed[0] ^= 0xFF;
            File.WriteAllBytes(path, changed);
            // A fresh worker is needed because the old one still has a cancel pending. The job
            // keeps its UniqueID, so the blob name stays the same.
            job.WorkerThread = NewJob(path).WorkerThread;
            service.UploadBlockBlob(path, job, "tests");
            // The blob matches the original bytes: block 0's id was found already staged, so the
            // changed block was skipped and never sent.
            Assert.Equal(original, blob.DownloadContent().Value.Content.ToArray());
        }

        [Fact]
        public void JobFile_ComesBackWithEveryField()
        {
            SerializeUploadJob saved = new SerializeUploadJob(3, "a.pst", "/data/a.pst", "http://host/a.pst", JobStatus.Stopped, "id-3");
            string json = JsonSerializer.Serialize(new FileUploadJobCollection(new List<SerializeUploadJob> { saved }));
            SerializeUploadJob read = JsonSerializer.Deserialize<FileUploadJobCollection>(json).UploadJobs[0];
            // Every field, including the enum status, must survive a write and read through
            // System.Text.Json.
            Assert.Equal(new object[] { 3, "a.pst", "/data/a.pst", "http://host/a.pst", JobStatus.Stopped, "id-3" }, new object[] { read.JobNum, read.FileName, read.FilePath, read.UploadUrl, read.JobStatus, read.UniqueID });
        }
    }
}
