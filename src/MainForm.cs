/*
 * Finds PST files on disk, either by a background search or through a file dialog, and uploads the
 * checked ones to Azure Blob Storage, one BackgroundWorker per job, with each job's status, size
 * and progress shown by controls laid over its list view row. Login has to come first: it sets the
 * static upload service and account name that BeginUpload passes on, and it enables the buttons.
 * All handlers share the static uploadJobs list. That list is saved to a JSON file in the common
 * application data folder after every change of a job's status and is read back when the form is
 * shown. A row is matched to its job by file path, and to its overlay controls by job number.
 * Minimizing or closing hides the window to the tray icon; only the two Exit handlers end the
 * program.
 */
using Azure.Storage.Blobs;
using PSTUploadApplication.Classes.CustomForms;
using PSTUploadApplication.Classes.DataModels;
using PSTUploadApplication.Classes.Enums;
using PSTUploadApplication.Classes.FileProcessor;
using PSTUploadApplication.Classes.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;

namespace PSTUploadApplication.Forms
{
    public partial class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// Created by AzureLogin and set to null by AzureLogout. BeginUpload calls through it on
        /// each upload worker's thread, so it must be set before any upload starts.
        /// </summary>
        private static BlobUploadService blobUploadService;
        /// <summary>
        /// Account name read at login and passed with every upload. Logout clears it.
        /// </summary>
        private static string currentSamAccount;
        /// <summary>
        /// Buffer that the search worker fills on its own thread and that RunWorkerCompleted reads
        /// on the UI thread. btnBrowse_Click also uses it, holding one entry at a time.
        /// </summary>
        private List<PSTFileInfo> resultFilePaths = new List<PSTFileInfo>();
        /// <summary>
        /// Number given to the most recently added job. It is recomputed from the list on each add
        /// rather than counted up.
        /// </summary>
        private static int jobNum = 0;
        /// <summary>
        /// Every upload job known to the form. List view rows, menus, buttons and the JSON file are
        /// all kept in step with it.
        /// </summary>
        private static List<FileUploadJob> uploadJobs = new List<FileUploadJob>();
        /// <summary>
        /// Set only by the two Exit handlers, so MainForm_FormClosing lets the close go through
        /// instead of hiding to the tray.
        /// </summary>
        private static bool exitApp = false;
        /// <summary>
        /// Units for FormatSize, indexed by how many times the value was divided by 1024.
        /// </summary>
        private static readonly string[] suffixes = new string[] { "Bytes", "KB", "MB", "GB", "TB", "PB" };
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeSearchBackgroundWorker must run after InitializeComponent. It replaces the
        /// worker that InitializeComponent creates with one wired to this form's search handlers.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            InitializeSearchBackgroundWorker();
        }
        #endregion

        #region Forms
        /// <summary>
        /// Loads the saved jobs and builds their rows once the form is on screen.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            GetExistingJobs();
        }

        /// <summary>
        /// Minimizing behaves like closing: the window is hidden and the tray icon shows a balloon
        /// for 3000 ms. Uploads keep running.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                notifyIcon.Visible = true;
                notifyIcon.ShowBalloonTip(3000);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window only hides it to the tray. exitApp is set by the two Exit
            // handlers just before Application.Exit, which raises this event again and then lets
            // it through. A close that the user did not ask for, such as a Windows shutdown, is
            // let through too; the job file is saved at every change of a job's status.
            if (!exitApp && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                notifyIcon.Visible = true;
                notifyIcon.ShowBalloonTip(3000);
            }
        }
        #endregion

        #region Azure Calls
        /// <summary>
        /// Call to login to azure.
        /// </summary>
        public void AzureLogin(string storageAccountName, string containerName)
        {
            // UserPrincipal.Current looks the user up in the domain directory. When no domain
            // server can be reached, the resulting exception is turned into a message asking the
            // user to connect to the network first. No upload service is created in that case.
            try
            {
                currentSamAccount = UserPrincipal.Current.SamAccountName;
            }
            catch (PrincipalServerDownException)
            {
                throw new Exception("Please ensure you are connected to Torritix's VPN using Global Protect before logging in.");
            }
            // The service is created and logged in only after the account lookup succeeds, so a
            // failed lookup leaves any earlier blobUploadService as it was.
            blobUploadService = new BlobUploadService(storageAccountName, containerName);
            blobUploadService.Login();
        }

        /// <summary>
        /// Calls to return the first blob in the container to check login was successful.
        /// </summary>
        public static string GetFirstContainerBlob(string storageAccountName, string containerName)
        {
            // btnLogin_Click calls this right after AzureLogin as a check that the login works.
            // The returned name is not used there; only a thrown exception matters, and it reaches
            // the login handler's catch.
            try
            {
                return blobUploadService.ListFirstContainerBlob(storageAccountName, containerName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Logout of the Azure account and stop any in progress uploads.
        /// </summary>
        public static void AzureLogout()
        {
            // Only Uploading jobs are touched. Each is marked Stopped before CancelAsync, so that
            // when the worker ends its DoWork sets e.Cancel and the job is not marked Complete.
            foreach (FileUploadJob uploadJob in uploadJobs)
            {
                if (uploadJob.JobStatus == JobStatus.Uploading)
                {
                    uploadJob.JobStatus = JobStatus.Stopped;
                    uploadJob.JobStatusLabel.Text = JobStatus.Stopped.ToString();
                    uploadJob.WorkerThread.CancelAsync();
                }
            }
            // Saved before the service is dropped so the Stopped statuses survive a restart.
            SerializeUploadJobs();
            blobUploadService = null;
        }
        #endregion

        #region Upload Jobs
        /// <summary>
        /// Method to populate the upload jobs list with any existing jobs.
        /// </summary>
        private void GetExistingJobs()
        {
            // The job file path is built the same way as in SerializeUploadJobs and
            // DeserializeUploadJobs. If the file is absent, nothing is loaded and the list stays
            // empty.
            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string dir = Path.Combine(commonAppData, "PSTUploadData");
            dir = Path.Combine(dir, "UploadJobs.json");

            if (File.Exists(dir))
            {
                DeserializeUploadJobs();

                // Rebuilds each row's display from the saved status alone, since no progress is
                // saved. Labels and bars for a job start out empty after loading.
                foreach (FileUploadJob job in uploadJobs)
                {
                    if (job.JobStatus == JobStatus.Uploading)
                    {
                        job.JobStatusLabel.Text = JobStatus.Uploading.ToString();
                    }
                    // For a Complete job the size cell reads as "size/size", for example
                    // "1.5GB/1.5GB", taken from the file on disk if it still exists. Otherwise it
                    // just says Complete.
                    if (job.JobStatus == JobStatus.Complete)
                    {
                        if (File.Exists(job.FilePath))
                        {
                            string fileSize = FormatSize(new FileInfo(job.FilePath).Length);
                            job.FileSizeProgress.Text = fileSize + "/" + fileSize;
                        }
                        else
                        {
                            job.FileSizeProgress.Text = "Complete";
                        }
                        job.JobProgress.Value = 100;
                        job.JobStatusLabel.Text = "Complete";
                        job.progressStatusString = "Complete";
                    }
                    if (job.JobStatus == JobStatus.Stopped)
                    {
                        job.FileSizeProgress.Text = "Stopped";
                        job.JobProgress.Value = 100;
                        job.JobStatusLabel.Text = "Stopped";
                        job.progressStatusString = "Stopped";
                    }
                    // AddLVItem sets the bar back to 0 for every status except Complete, so the
                    // 100 set above for Stopped does not stay on the bar.
                    AddLVItem(job.JobNum.ToString(), job.FileName, job.FilePath, job.FileSizeProgress, job.JobStatus, job.JobProgress, job.JobStatusLabel);
                }
            }
        }

        /// <summary>
        /// Method to serialize upload jobs to the json file UploadJobs.json. 
        /// Json file is stored in C:\ProgramData\PSTUploadData on the users pc.
        /// </summary>
        private static void SerializeUploadJobs()
        {
            // Only the plain fields are copied into SerializeUploadJob. Labels, bars and workers
            // cannot be written to JSON and are rebuilt by DeserializeUploadJobs.
            List<SerializeUploadJob> serializeJobs = new List<SerializeUploadJob>();

            foreach (var job in uploadJobs)
            {
                serializeJobs.Add(new SerializeUploadJob(job.JobNum, job.FileName, job.FilePath, job.UploadUrl, job.JobStatus, job.UniqueID));
            }

            var jobs = new FileUploadJobCollection(serializeJobs);

            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string dir = Path.Combine(commonAppData, "PSTUploadData");
            // CreateDirectory does nothing if the folder already exists, so a first save on a
            // fresh machine also works.
            System.IO.Directory.CreateDirectory(dir);
            dir = Path.Combine(dir, "UploadJobs.json");

            // The whole list is written each time, replacing the file. A job removed from
            // uploadJobs therefore disappears from the file on the next save.
            string jsonString = JsonSerializer.Serialize(jobs);
            File.WriteAllText(dir, jsonString);
        }

        /// <summary>
        /// Method to de-serialize upload jobs from the UploadJobs.json file.
        /// </summary>
        private void DeserializeUploadJobs()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string dir = Path.Combine(appData, "PSTUploadData");
            dir = Path.Combine(dir, "UploadJobs.json");

            string jsonString = File.ReadAllText(dir);
            var container = JsonSerializer.Deserialize<FileUploadJobCollection>(jsonString);
            List<SerializeUploadJob> serializeJobs = container.UploadJobs;

            // The loaded jobs replace the static list completely.
            uploadJobs = new List<FileUploadJob>();

            //Re-creating Upload job list
            foreach (SerializeUploadJob serializeJob in serializeJobs)
            {
                // Each job gets new controls: a status label holding the saved status, an empty
                // size label and a zero progress bar. Its progress string starts empty.
                var statusLabel = new Label();
                statusLabel.Text = serializeJob.JobStatus.ToString();
                var uploadJob = new FileUploadJob(serializeJob.JobNum, serializeJob.FileName, serializeJob.FilePath, new Label(), serializeJob.UploadUrl, new ProgressBar(), serializeJob.JobStatus, statusLabel, "", serializeJob.UniqueID, new BackgroundWorker());
                // Every loaded job gets a wired worker here, so WorkerThread is never null when
                // the resume handlers test IsBusy.
                InitializeUploadBackgroundWorker(uploadJob);
                uploadJobs.Add(uploadJob);
            }
        }

        /// <summary>
        /// Sets up the upload background worker to allow async uploads.
        /// </summary>
        private void InitializeUploadBackgroundWorker(FileUploadJob job)
        {
            // A new worker is made on every start, replacing the old one. The callers test IsBusy
            // on the old worker first, so a worker that is still running is never replaced. After
            // this, CancelAsync reaches only the newest run.
            job.WorkerThread = new System.ComponentModel.BackgroundWorker();
            job.WorkerThread.DoWork += new System.ComponentModel.DoWorkEventHandler(uploadPSTBackgroundWorker_DoWork);
            job.WorkerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(uploadPSTBackgroundWorker_RunWorkerCompleted);
            job.WorkerThread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(uploadPSTBackgroundWorker_ProgressChanged);
            // Both flags are required. Without them, ReportProgress and CancelAsync on this worker
            // throw InvalidOperationException.
            job.WorkerThread.WorkerReportsProgress = true;
            job.WorkerThread.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Run background worker instance to upload specific job.
        /// </summary>
        private static void RunUploadBackgroundWorker(FileUploadJob job)
        {
            // A second start on a busy worker would throw in RunWorkerAsync, so the call is
            // skipped and nothing is logged.
            if (!job.WorkerThread.IsBusy)
            {
                // The job is the worker's argument; DoWork reads it back from e.Argument and
                // ProgressChanged from e.UserState.
                job.WorkerThread.RunWorkerAsync(job);
                WriteLog(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " - Upload Started for file " + job.FilePath);
            }
        }

        /// <summary>
        /// Opens a stream to the local file and workes through uploading it to Azure in chunks.
        /// </summary>
        private void uploadPSTBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This runs on the worker's thread. The upload blocks here until UploadBlockBlob
                // returns.
                FileUploadJob job = (FileUploadJob)e.Argument;
                BeginUpload(job.FilePath, job);
                
                // BeginUpload returns both when the upload finishes and after a stop.
                // CancellationPending is what tells the two apart. Setting e.Cancel makes
                // RunWorkerCompleted see Cancelled, so a stopped job is not marked Complete there.
                // This runs on the worker's thread, so the row's labels are set on the UI thread.
                if (job.WorkerThread.CancellationPending)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        job.FileSizeProgress.Text = job.progressStatusString;
                        job.JobStatus = JobStatus.Stopped;
                        job.JobStatusLabel.Text = JobStatus.Stopped.ToString();
                    }));
                    e.Cancel = true;
                    e.Result = job;
                }
                else
                {
                    e.Result = job;
                }
                
            }
            catch (Exception ex)
            {
                FileUploadJob job = (FileUploadJob)e.Argument;
                e.Result = job;
                throw ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread. The size text comes from the job's progressStatusString and the
        /// bar value from the reported percentage, which must be 0 to 100 or setting the bar's
        /// Value throws.
        /// </summary>
        private void uploadPSTBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FileUploadJob job = (FileUploadJob)e.UserState;
            job.FileSizeProgress.Text = job.progressStatusString;
            job.JobProgress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// e.Result is read only in the success branch. Reading it when Cancelled or Error is set
        /// throws, which is why the error branch finds the job through sender.
        /// </summary>
        private void uploadPSTBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(e.Error == null)
            {
                // A cancelled run was already marked Stopped inside DoWork, so only the save below
                // applies to it.
                if(!e.Cancelled)
                {
                    FileUploadJob job = (FileUploadJob)e.Result;
                    job.FileSizeProgress.Text = job.progressStatusString;
                    job.JobStatus = JobStatus.Complete;
                    job.JobStatusLabel.Text = JobStatus.Complete.ToString();
                    job.JobProgress.Value = 100;
                    WriteLog(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " - Upload Completed for file " + job.FilePath);
                }
                
            }
            else
            {
                try
                {
                    // The failing job is the one that this worker ran. If the job has been deleted
                    // since, job is null, and the first member access throws into the catch below.
                    FileUploadJob job = uploadJobs.FirstOrDefault(j => j.WorkerThread == sender);
                    job.FileSizeProgress.Text = job.progressStatusString;
                    job.JobStatus = JobStatus.Stopped;
                    job.JobStatusLabel.Text = "Error";
                    MessageBoxEx.Show(this, e.Error.Message, "Upload Error", MessageBoxButtons.OK);
                    WriteLog(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " - Error occurred uploading file " + job.FilePath);
                }
                catch(Exception ex)
                {
                    MessageBoxEx.Show(this, "Error occured, you may need to delete file C:\\ProgramData\\PSTUploadData\\UploadJobs.json and re-add any previously existing uploads. \n\n" + ex.Message, "Error", MessageBoxButtons.OK);
                }
            }
            // Runs for every outcome, including a job deleted while its worker was still ending.
            // That job is no longer in the list, so it is not saved.
            SerializeUploadJobs();
        }

        /// <summary>
        /// Calls to begin uploading a file.
        /// </summary>
        /// <param name="FileLoc">String of the location of the file to be uploaded</param>
        public static void BeginUpload(string FileLoc, FileUploadJob job)
        {
            // Runs on an upload worker's thread and uses the static service and account set at
            // login. The job object carries the worker, so the upload can report progress and see
            // a stop request.
            blobUploadService.UploadBlockBlob(FileLoc, job, currentSamAccount);
        }
        #endregion

        #region Search
        /// <summary>
        /// Sets up the background worker that allows the PST search to be run in the background without freezing the UI.
        /// </summary>
        private void InitializeSearchBackgroundWorker()
        {
            // The designer's worker is replaced here so that its events reach the handlers below
            // and so it accepts progress reports and cancellation.
            searchPSTBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            searchPSTBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(searchPSTBackgroundWorker_SearchPSTs);
            searchPSTBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(searchPSTBackgroundWorker_RunWorkerCompleted);
            searchPSTBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(searchPSTBackgroundWorker_ProgressChanged);
            searchPSTBackgroundWorker.WorkerReportsProgress = true;
            searchPSTBackgroundWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Run the searcher method in the background when load button is clicked.
        /// </summary>
        private void searchPSTBackgroundWorker_SearchPSTs(object sender, DoWorkEventArgs e)
        {
            // The search runs on the worker's thread. Progress reports sent through the worker by
            // FileSearcher reach searchPSTBackgroundWorker_ProgressChanged on the UI thread.
            try
            {
                //Getting list of file info for the found PSTs
                List<FileSystemInfo> fileInfos = FileSearcher.GetPSTFiles(searchPSTBackgroundWorker);

                //parsing fileinfo into PSTFileInfo list
                foreach (FileSystemInfo file in fileInfos)
                {
                    // The cast assumes every entry is a file. Any exception here ends the worker
                    // and is shown by RunWorkerCompleted.
                    var foundFile = (FileInfo)file;
                    PSTFileInfo pstFileInfo = new PSTFileInfo();
                    pstFileInfo.FileName = foundFile.Name;
                    pstFileInfo.FilePath = foundFile.FullName;

                    //Formatting file size.
                    if (foundFile.Length < 1024)
                    {
                        pstFileInfo.FileSize = foundFile.Length.ToString() + "B";
                    }
                    else if (foundFile.Length > 1023 && foundFile.Length < 1048576)
                    {
                        int bytesToKB = (int)foundFile.Length / 1024;
                        pstFileInfo.FileSize = bytesToKB.ToString() + "KB";
                    }
                    else if (foundFile.Length > 1048575 && foundFile.Length < 1073741824)
                    {
                        int bytesToMB = (int)foundFile.Length / 1048576;
                        pstFileInfo.FileSize = bytesToMB.ToString() + "MB";
                    }
                    else if (foundFile.Length > 1073741823)
                    {
                        int bytesToGB = (int)(foundFile.Length / 1073741824);
                        pstFileInfo.FileSize = bytesToGB.ToString() + "GB";
                    }
                    else
                    {
                        pstFileInfo.FileSize = foundFile.Length.ToString() + "B";
                    }

                    // Only the modified date is kept; the list shows it as a short date.
                    pstFileInfo.DateModified = foundFile.LastWriteTime;
                    resultFilePaths.Add(pstFileInfo);
                }
            }
            catch (Exception)
            {
                // RunWorkerCompleted shows the error on the UI thread and reports the search failed.
                throw;
            }
        }

        /// <summary>
        /// The report text decides which label it goes to. For example, "Folders Searched: 12" goes
        /// to lblFoldersSearched. Text containing neither prefix is ignored.
        /// </summary>
        private void searchPSTBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState.ToString().Contains("Files Found: "))
            {
                lblFilesFound.Text = e.UserState.ToString();
            }
            else if (e.UserState.ToString().Contains("Folders Searched: "))
            {
                lblFoldersSearched.Text = e.UserState.ToString();
            }
        }

        /// <summary>
        /// Runs on the UI thread after the search ends. e.Cancelled is not checked, so the results
        /// gathered in resultFilePaths are listed whenever there is no error.
        /// </summary>
        private void searchPSTBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                foreach (PSTFileInfo info in resultFilePaths)
                {
                    // Each row has four cells: name, path, size and date. The path in cell 1 is
                    // what btnAddUploadJobs_Click uses to find duplicates.
                    listViewPSTSearch.Items.Add(new ListViewItem(new string[] { info.FileName, info.FilePath, info.FileSize, info.DateModified.ToShortDateString() }));
                }
                lblSearchStatus.Text = "Search Complete!";
                // These buttons were turned off by btnSearchPST_Click and are turned back on
                // whether the search worked or failed.
                btnSearchPST.Enabled = true;
                btnBrowse.Enabled = true;
                btnAddUploadJobs.Enabled = true;
                listViewPSTSearch.Enabled = true;
            }
            else
            {
                MessageBoxEx.Show(this, e.Error.Message, "Search Error");
                lblSearchStatus.Text = "Search error.";
                btnSearchPST.Enabled = true;
                btnBrowse.Enabled = true;
                btnAddUploadJobs.Enabled = true;
                listViewPSTSearch.Enabled = true;
            }
        }
        #endregion

        #region Upload Button Clicks
        //Resume all file uploads
        private void btnResumeAllUploadPST_Click(object sender, EventArgs e)
        {
            // A resumed job restarts on a new worker through InitializeUploadBackgroundWorker.
            // Where the transfer picks up is decided inside the upload service.
            foreach (var uploadJob in uploadJobs)
            {
                // Only New and Stopped jobs are restarted. Complete and Uploading jobs are left
                // untouched, and so is a stopped job whose worker has not ended yet.
                if ((uploadJob.JobStatus == JobStatus.New || uploadJob.JobStatus == JobStatus.Stopped) && !uploadJob.WorkerThread.IsBusy)
                {
                    uploadJob.JobStatus = JobStatus.Uploading;
                    uploadJob.JobStatusLabel.Text = JobStatus.Uploading.ToString();
                    InitializeUploadBackgroundWorker(uploadJob);
                    RunUploadBackgroundWorker(uploadJob);
                }
            }
            SerializeUploadJobs();
        }

        //Stop all file uploads
        private void btnStopAllPSTUploads_Click(object sender, EventArgs e)
        {
            // Only Uploading jobs are stopped. CancelAsync only sets a flag; the upload ends when
            // BeginUpload returns, and DoWork then marks the row Stopped again.
            foreach (var uploadJob in uploadJobs)
            {
                if (uploadJob.JobStatus == JobStatus.Uploading)
                {
                    uploadJob.JobStatus = JobStatus.Stopped;
                    uploadJob.JobStatusLabel.Text = JobStatus.Stopped.ToString();
                    uploadJob.WorkerThread.CancelAsync();
                }
            }
            SerializeUploadJobs();
        }

        //Remove all upload jobs from the list
        private void btnRemoveAllPSTJobs_Click(object sender, EventArgs e)
        {
            // With no jobs nothing is asked. The check counts jobs, not rows.
            if (uploadJobs.Count > 0)
            {
                DialogResult dialogResult = MessageBoxEx.Show(this, "Are you sure you want to remove all pst file uploads?", "Confirm Upload Job Deletion", MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.Yes)
                {
                    foreach (ListViewItem item in listViewUploadJobs.Items)
                    {
                        // The job is found by the row's path, in cell 1. This relies on
                        // btnAddUploadJobs_Click never adding a second job for the same path.
                        var job = uploadJobs.FirstOrDefault(j => j.FilePath == item.SubItems[1].Text);

                        if (job.JobStatus == JobStatus.Uploading)
                        {
                            //Stop any uploading jobs first.
                            job.JobStatus = JobStatus.Stopped;
                            job.JobStatusLabel.Text = JobStatus.Stopped.ToString();
                            job.WorkerThread.CancelAsync();
                        }
                        // Matching controls are gathered first and removed afterwards, because
                        // removing them during the foreach would change the Controls collection
                        // while it is being walked. The three names match AddLVItem's: the bar is
                        // named by the key alone, and the labels by a prefix plus the key.
                        List<Control> ControlsToRemove = new List<Control>();
                        foreach (Control control in listViewUploadJobs.Controls)
                        {
                            if (control.Name.Equals(item.SubItems[5].Text) || control.Name.Equals("lblJobStatus" + item.SubItems[5].Text) || control.Name.Equals("lblFileSize" + item.SubItems[5].Text))
                            {
                                ControlsToRemove.Add(control);
                            }
                        }
                        foreach (Control control in ControlsToRemove)
                        {
                            listViewUploadJobs.Controls.Remove(control);
                        }
                    }
                    // Workers that were cancelled may still be running. When they end, their
                    // RunWorkerCompleted saves an empty list.
                    uploadJobs.Clear();
                    listViewUploadJobs.Items.Clear();
                    SerializeUploadJobs();
                }
            }
        }
        #endregion

        #region Buttons
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // If either call throws, the catch below shows the message and no buttons are
                // enabled.
                AzureLogin("examplestorageaccount", "psttest2");
                GetFirstContainerBlob("examplestorageaccount", "psttest2");
                btnBrowse.Enabled = true;
                btnSearchPST.Enabled = true;
                btnStopSearch.Enabled = true;
                btnAddUploadJobs.Enabled = true;
                btnUploadPST.Enabled = true;
                btnStopPSTUploads.Enabled = true;
                btnRemoveAllPSTJobs.Enabled = true;
                // btnLogin being disabled serves as the logged-in flag that
                // listViewUploadJobs_MouseClick tests before showing the job menu.
                btnLogin.Enabled = false;
                btnLogout.Enabled = true;
                toolStripMenuResume.Enabled = true;
                toolStripMenuStop.Enabled = true;
                toolStripMenuDeleteJob.Enabled = true;


                bool unfinishedJob = false;
                foreach (FileUploadJob job in uploadJobs)
                {
                    // Uploading is included here, unlike in btnResumeAllUploadPST_Click. Jobs
                    // loaded from the file can still say Uploading even though no worker is
                    // running for them after a restart.
                    if (job.JobStatus == JobStatus.New || job.JobStatus == JobStatus.Stopped || job.JobStatus == JobStatus.Uploading)
                    {
                        unfinishedJob = true;
                        break;
                    }
                }

                if (unfinishedJob == true)
                {
                    DialogResult dialogResult = MessageBoxEx.Show(this, "Do you want to resume all uploads?", "Confirm Upload", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        foreach (FileUploadJob uploadJob in uploadJobs)
                        {
                            // The IsBusy test skips any job whose worker is actually running, so
                            // only loaded jobs that merely say Uploading are restarted.
                            if ((uploadJob.JobStatus == JobStatus.New || uploadJob.JobStatus == JobStatus.Stopped || uploadJob.JobStatus == JobStatus.Uploading) && !uploadJob.WorkerThread.IsBusy)
                            {
                                uploadJob.JobStatus = JobStatus.Uploading;
                                uploadJob.JobStatusLabel.Text = JobStatus.Uploading.ToString();
                                InitializeUploadBackgroundWorker(uploadJob);
                                RunUploadBackgroundWorker(uploadJob);
                            }
                        }

                        SerializeUploadJobs();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "Error occurred during login - " + ex.Message, "Login error");
            }
        }

        //Log out and cancel any current uploads
        private void btnLogout_Click(object sender, EventArgs e)
        {
            // The account name is cleared first; AzureLogout then stops uploads, saves, and drops
            // the service.
            currentSamAccount = null;
            AzureLogout();
            btnBrowse.Enabled = false;
            btnSearchPST.Enabled = false;
            btnStopSearch.Enabled = false;
            btnAddUploadJobs.Enabled = false;
            btnUploadPST.Enabled = false;
            btnStopPSTUploads.Enabled = false;
            btnRemoveAllPSTJobs.Enabled = false;
            btnLogin.Enabled = true;
            btnLogout.Enabled = false;
            toolStripMenuResume.Enabled = false;
            toolStripMenuStop.Enabled = false;
            toolStripMenuDeleteJob.Enabled = false;
        }

        //Exit
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Saves, then sets exitApp so MainForm_FormClosing lets the close that
            // Application.Exit starts go through.
            SerializeUploadJobs();
            exitApp = true;
            Application.Exit();
        }

        //Manual file selection
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Both the buffer and the result list are cleared, so browsing replaces any search
            // results.
            resultFilePaths.Clear();
            listViewPSTSearch.Items.Clear();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Multiselect = true;
            // The filter offers only .pst files. The Contains test below still checks each chosen
            // name and skips the others.
            openFileDialog.Filter = "PST Files |*.pst";
            openFileDialog.DefaultExt = ".pst";

            DialogResult dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                // One PSTFileInfo is reused for every chosen file. This works because the buffer
                // is cleared after each file and each row keeps its own copy of the text.
                PSTFileInfo pstFileInfo = new PSTFileInfo();

                foreach (String file in openFileDialog.FileNames)
                {
                    if (file.Contains(".pst"))
                    {
                        FileInfo foundFile = new FileInfo(file);
                        pstFileInfo.FileName = foundFile.Name;
                        pstFileInfo.FilePath = foundFile.FullName;

                        //Formatting file size
                        if (foundFile.Length < 1024)
                        {
                            pstFileInfo.FileSize = foundFile.Length.ToString() + "B";
                        }
                        else if (foundFile.Length > 1023 && foundFile.Length < 1048576)
                        {
                            int bytesToKB = (int)foundFile.Length / 1024;
                            pstFileInfo.FileSize = bytesToKB.ToString() + "KB";
                        }
                        else if (foundFile.Length > 1048575 && foundFile.Length < 1073741824)
                        {
                            int bytesToMB = (int)foundFile.Length / 1048576;
                            pstFileInfo.FileSize = bytesToMB.ToString() + "MB";
                        }
                        else if (foundFile.Length > 1073741823)
                        {
                            int bytesToGB = (int)(foundFile.Length / 1073741824);
                            pstFileInfo.FileSize = bytesToGB.ToString() + "GB";
                        }
                        else
                        {
                            pstFileInfo.FileSize = foundFile.Length.ToString() + "B";
                        }

                        pstFileInfo.DateModified = foundFile.LastWriteTime;
                        resultFilePaths.Add(pstFileInfo);

                        // The buffer holds only the current file at this point, so each pass adds
                        // exactly one row.
                        foreach (PSTFileInfo info in resultFilePaths)
                        {
                            listViewPSTSearch.Items.Add(new ListViewItem(new string[] { info.FileName, info.FilePath, info.FileSize, info.DateModified.ToShortDateString() }));
                        }
                        resultFilePaths.Clear();
                    }
                }
            }
        }

        //Run search in background
        private void btnSearchPST_Click(object sender, EventArgs e)
        {
            // A click while a search is running is ignored, because RunWorkerAsync on a busy
            // worker would throw.
            if (!searchPSTBackgroundWorker.IsBusy)
            {
                resultFilePaths.Clear();
                listViewPSTSearch.Items.Clear();
                lblSearchStatus.Text = "Searching for PSTs...";
                lblFoldersSearched.Text = "Folders Searched: 0";
                lblFilesFound.Text = "Files found: 0";
                // These stay off until searchPSTBackgroundWorker_RunWorkerCompleted turns them
                // back on. Stop Search stays enabled.
                btnSearchPST.Enabled = false;
                btnAddUploadJobs.Enabled = false;
                btnBrowse.Enabled = false;
                searchPSTBackgroundWorker.RunWorkerAsync();
            }
        }

        //Stop search in background
        private void btnStopSearch_Click(object sender, EventArgs e)
        {
            if (searchPSTBackgroundWorker.IsBusy)
            {
                // This only sets CancellationPending on the worker. Whether and when the search
                // stops is up to the code running in DoWork.
                searchPSTBackgroundWorker.CancelAsync();
            }
        }

        //Add checked jobs to upload queue.
        private void btnAddUploadJobs_Click(object sender, EventArgs e)
        {
            bool checkedItem = false;

            // The first pass only checks whether anything is checked, so the confirmation is not
            // asked for an empty selection.
            foreach (ListViewItem item in listViewPSTSearch.Items)
            {
                if (item.Checked)
                {
                    checkedItem = true;
                    break;
                }
            }

            if (checkedItem)
            {
                DialogResult dialogResult = MessageBoxEx.Show(this, "Are you sure you want to upload the checked files?", "Confirm Upload", MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.Yes)
                {
                    foreach (ListViewItem item in listViewPSTSearch.Items)
                    {
                        if (item.Checked == true)
                        {
                            // A file is added at most once: a path already in the job list, in any
                            // status, is reported and skipped.
                            var foundJob = uploadJobs.FirstOrDefault(j => j.FilePath == item.SubItems[1].Text);

                            if (foundJob != null)
                            {
                                MessageBoxEx.Show(this, "Upload job for " + foundJob.FilePath + " already exists.", "Job already exists", MessageBoxButtons.OK);
                            }
                            else
                            {
                                string url = "";
                                // The job number is one more than the highest in the list, so no
                                // two rows share one. It becomes the key that names the row's
                                // overlay controls.
                                jobNum = uploadJobs.Select(j => j.JobNum).DefaultIfEmpty().Max() + 1;
                                // For example, with jobs numbered 1, 2 and 5 the new job gets 6;
                                // with no jobs DefaultIfEmpty gives 0, so it gets 1. The size
                                // label starts out showing the search row's size text.
                                var fileSize = new Label();
                                fileSize.Text = item.SubItems[2].Text;
                                var statusLabel = new Label();
                                statusLabel.Text = JobStatus.New.ToString();
                                string uniqueID = Guid.NewGuid().ToString();
                                // The new job is not shown yet. The loop below gives it a row and
                                // starts it.
                                uploadJobs.Add(new FileUploadJob(jobNum, item.SubItems[0].Text, item.SubItems[1].Text, fileSize, url, new ProgressBar(), JobStatus.New, statusLabel, "", uniqueID, new BackgroundWorker()));
                            }
                        }
                    }

                    // Every job still marked New gets a row, is set to Uploading, and starts on a
                    // new worker. Then the whole list is saved once.
                    foreach (FileUploadJob job in uploadJobs)
                    {
                        if (job.JobStatus == JobStatus.New)
                        {
                            job.JobStatus = JobStatus.Uploading;
                            job.JobStatusLabel.Text = JobStatus.Uploading.ToString();
                            AddLVItem(job.JobNum.ToString(), job.FileName, job.FilePath, job.FileSizeProgress, job.JobStatus, job.JobProgress, job.JobStatusLabel);
                            InitializeUploadBackgroundWorker(job);
                            RunUploadBackgroundWorker(job);
                        }
                    }
                    SerializeUploadJobs();
                }
                else
                {
                    //If user declines do nothing
                }
            }
            else
            {
                MessageBoxEx.Show(this, "No files selected for upload.", "No files selected", MessageBoxButtons.OK);
            }
        }

        private void listViewPSTSearch_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Call the sorter with the clicked column.
            Console.WriteLine("Sender" + sender);
            Console.WriteLine("Click" + e.Column.ToString());
            // Assigning ListViewItemSorter sorts the list at once. A new comparer on each click
            // always sorts ascending by the clicked column.
            listViewPSTSearch.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }
        #endregion

        #region Viewing Upload Progress
        /// <summary>
        /// On a mouse click the check of each selected row is toggled. With MultiSelect off, there
        /// is at most one such row.
        /// </summary>
        private void listViewPSTSearch_Click(object sender, MouseEventArgs e)
        {
            //foreach item selected (this should be one) 
            for (int i = 0; i < listViewPSTSearch.SelectedItems.Count; i++)
            {
                //If the checkbox isn't checked, check it.
                if (!listViewPSTSearch.SelectedItems[i].Checked)
                {
                    listViewPSTSearch.SelectedItems[i].Checked = true;
                }
                else
                {
                    //Otherwise, uncheck it.
                    listViewPSTSearch.SelectedItems[i].Checked = false;
                }
            }
        }

        // Handler for LV mouse click event to keep the progress graph visible in place when lv is scrolled
        private void listViewUploadJobs_Click(object sender, EventArgs e)
        {
            // A ListView gives no event for scrolling, so the overlay controls are moved back onto
            // their cells on click. Each row's key in cell 5 finds its two labels and its bar by
            // the names AddLVItem gave them.
            foreach (ListViewItem item in listViewUploadJobs.Items)
            {
                string key = item.SubItems[5].Text;

                //Status
                var statusBounds = item.SubItems[2].Bounds;
                // The code expects each of the three controls to exist for the key. FirstOrDefault
                // gives null when one is missing, and SetBounds then throws.
                var statusLabel = listViewUploadJobs.Controls.OfType<Label>().FirstOrDefault(q => q.Name == "lblJobStatus" + key);
                statusLabel.SetBounds(statusBounds.X, statusBounds.Y, statusBounds.Width, statusBounds.Height);
                //Status


                //File size
                var sizeBounds = item.SubItems[3].Bounds;
                var sizeLabel = listViewUploadJobs.Controls.OfType<Label>().FirstOrDefault(q => q.Name == "lblFileSize" + key);
                sizeLabel.SetBounds(sizeBounds.X, sizeBounds.Y, sizeBounds.Width, sizeBounds.Height);
                //File size

                //Progress
                var progressBounds = item.SubItems[4].Bounds;
                var pb = listViewUploadJobs.Controls.OfType<ProgressBar>().FirstOrDefault(q => q.Name == key);
                pb.SetBounds(progressBounds.X, progressBounds.Y, progressBounds.Width, progressBounds.Height);
                //Progress
            }
        }

        //Controls moved to position of edited column :D
        private void listViewUploadJobs_ColumnWidthChanged(object sender, EventArgs e)
        {
            // Same realignment as on click, run once a column's new width is set, so the overlays
            // follow the moved cells.
            foreach (ListViewItem item in listViewUploadJobs.Items)
            {
                string key = item.SubItems[5].Text;

                //Status
                var statusBounds = item.SubItems[2].Bounds;
                var statusLabel = listViewUploadJobs.Controls.OfType<Label>().FirstOrDefault(q => q.Name == "lblJobStatus" + key);
                statusLabel.SetBounds(statusBounds.X, statusBounds.Y, statusBounds.Width, statusBounds.Height);
                //Status


                //File size
                var sizeBounds = item.SubItems[3].Bounds;
                var sizeLabel = listViewUploadJobs.Controls.OfType<Label>().FirstOrDefault(q => q.Name == "lblFileSize" + key);
                sizeLabel.SetBounds(sizeBounds.X, sizeBounds.Y, sizeBounds.Width, sizeBounds.Height);
                //File size

                //Progress
                var progressBounds = item.SubItems[4].Bounds;
                var pb = listViewUploadJobs.Controls.OfType<ProgressBar>().FirstOrDefault(q => q.Name == key);
                pb.SetBounds(progressBounds.X, progressBounds.Y, progressBounds.Width, progressBounds.Height);
                //Progress
            }
        }

        //Controls moved to position of edited column whilst sliding (before the column is released)
        private void listViewUploadJobs_ColumnWidthChanging(object sender, EventArgs e)
        {
            // Runs repeatedly while a column edge is dragged, so the overlays follow before the
            // mouse is released.
            foreach (ListViewItem item in listViewUploadJobs.Items)
            {
                string key = item.SubItems[5].Text;

                //Status
                var statusBounds = item.SubItems[2].Bounds;
                var statusLabel = listViewUploadJobs.Controls.OfType<Label>().FirstOrDefault(q => q.Name == "lblJobStatus" + key);
                statusLabel.SetBounds(statusBounds.X, statusBounds.Y, statusBounds.Width, statusBounds.Height);
                //Status


                //File size
                var sizeBounds = item.SubItems[3].Bounds;
                var sizeLabel = listViewUploadJobs.Controls.OfType<Label>().FirstOrDefault(q => q.Name == "lblFileSize" + key);
                sizeLabel.SetBounds(sizeBounds.X, sizeBounds.Y, sizeBounds.Width, sizeBounds.Height);
                //File size

                //Progress
                var progressBounds = item.SubItems[4].Bounds;
                var pb = listViewUploadJobs.Controls.OfType<ProgressBar>().FirstOrDefault(q => q.Name == key);
                pb.SetBounds(progressBounds.X, progressBounds.Y, progressBounds.Width, progressBounds.Height);
                //Progress
            }
        }

        // Handler for right clicking a job to get job options
        private void listViewUploadJobs_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu shows only when the right click lands on the focused row, not on empty
                // space.
                ListViewItem item = listViewUploadJobs.FocusedItem;

                if (item != null && item.Bounds.Contains(e.Location))
                {
                    var job = uploadJobs.FirstOrDefault(j => j.FilePath == item.SubItems[1].Text);

                    // The menu is offered only when logged in, which btnLogin being disabled
                    // shows.
                    if (btnLogin.Enabled == false)
                    {
                        // The status decides which items are enabled. Complete allows only Delete;
                        // Stopped allows Resume and Delete; New allows all three; Uploading allows
                        // Stop and Delete.
                        if (job.JobStatus == JobStatus.Complete)
                        {
                            toolStripMenuResume.Enabled = false;
                            toolStripMenuStop.Enabled = false;
                            toolStripMenuDeleteJob.Enabled = true;
                        }
                        else if (job.JobStatus == JobStatus.Stopped)
                        {
                            toolStripMenuResume.Enabled = true;
                            toolStripMenuStop.Enabled = false;
                            toolStripMenuDeleteJob.Enabled = true;
                        }
                        else if (job.JobStatus == JobStatus.New)
                        {
                            toolStripMenuResume.Enabled = true;
                            toolStripMenuStop.Enabled = true;
                            toolStripMenuDeleteJob.Enabled = true;
                        }
                        else if (job.JobStatus == JobStatus.Uploading)
                        {
                            toolStripMenuResume.Enabled = false;
                            toolStripMenuStop.Enabled = true;
                            toolStripMenuDeleteJob.Enabled = true;
                        }
                        ctxMenuUploadJobs.Show(Cursor.Position);
                    }
                }
            }
        }

        //Resume chosen upload job
        private void toolStripMenuResume_Click(object sender, EventArgs e)
        {
            // With MultiSelect off, this runs for at most one row. The same New or Stopped and
            // not-busy rule as the Resume All button applies.
            foreach (ListViewItem item in listViewUploadJobs.SelectedItems)
            {
                var job = uploadJobs.FirstOrDefault(j => j.FilePath == item.SubItems[1].Text);
                if ((job.JobStatus == JobStatus.New || job.JobStatus == JobStatus.Stopped) && !job.WorkerThread.IsBusy)
                {
                    job.JobStatus = JobStatus.Uploading;
                    job.JobStatusLabel.Text = JobStatus.Uploading.ToString();
                    InitializeUploadBackgroundWorker(job);
                    RunUploadBackgroundWorker(job);
                }
            }
            SerializeUploadJobs();
        }

        //Stop chosen upload job
        private void toolStripMenuStop_Click(object sender, EventArgs e)
        {
            // The save runs once per selected row, whether or not the job was stopped.
            foreach (ListViewItem item in listViewUploadJobs.SelectedItems)
            {
                var job = uploadJobs.FirstOrDefault(j => j.FilePath == item.SubItems[1].Text);
                if (job.JobStatus == JobStatus.Uploading)
                {
                    job.JobStatus = JobStatus.Stopped;
                    job.JobStatusLabel.Text = JobStatus.Stopped.ToString();
                    job.WorkerThread.CancelAsync();
                }
                SerializeUploadJobs();
            }
        }

        //Remove chosen upload job
        private void toolStripMenuDeleteJob_Click(object sender, EventArgs e)
        {
            // The prompt is shown even when no row is selected; if so, the loop does nothing and
            // the list is saved unchanged.
            DialogResult dialogResult = MessageBoxEx.Show(this, "Are you sure you want to remove this pst file upload?", "Confirm Upload Job Deletion", MessageBoxButtons.YesNo);

            if (dialogResult == DialogResult.Yes)
            {
                foreach (ListViewItem item in listViewUploadJobs.SelectedItems)
                {
                    var job = uploadJobs.FirstOrDefault(j => j.FilePath == item.SubItems[1].Text);

                    if (job.JobStatus == JobStatus.Uploading)
                    {
                        //Stop any uploading jobs first.
                        job.JobStatus = JobStatus.Stopped;
                        job.JobStatusLabel.Text = JobStatus.Stopped.ToString();
                        job.WorkerThread.CancelAsync();
                    }
                    // The controls are gathered first and removed afterwards so the Controls
                    // collection is not changed while it is being walked. The job and its row are
                    // removed after its overlays.
                    List<Control> ControlsToRemove = new List<Control>();
                    foreach (Control control in listViewUploadJobs.Controls)
                    {
                        if (control.Name.Equals(item.SubItems[5].Text) || control.Name.Equals("lblJobStatus" + item.SubItems[5].Text) || control.Name.Equals("lblFileSize" + item.SubItems[5].Text))
                        {
                            ControlsToRemove.Add(control);
                        }
                    }
                    foreach (Control control in ControlsToRemove)
                    {
                        listViewUploadJobs.Controls.Remove(control);
                    }
                    uploadJobs.Remove(job);
                    listViewUploadJobs.Items.Remove(item);
                }
                SerializeUploadJobs();
            }
            else
            {
                //If user declines do nothing
            }
        }
        #endregion

        #region Add Progress Bar
        /// <summary>
        /// Builds a row with six cells and lays the job's own status label, size label and bar over
        /// cells 2 to 4. The labels and bar are the job's objects, so later text and value changes
        /// show up in the row directly. Only five columns exist, so cell 5 holds the key without
        /// showing it.
        /// </summary>
        private void AddLVItem(string key, string fileName, string filePath, Label fileSize, JobStatus jobStatus, ProgressBar pb, Label jobStatusLabel)
        {
            ListViewItem item = new ListViewItem();
            item.SubItems[0].Text = fileName; //this is used for column name
            item.SubItems.Add(filePath); //this is used as tag for controls
            item.SubItems.Add("            "); //wider spaces were used for A LOT OF REASONS! DON'T TOUCH THIS OR THE WHOLE THING COLLAPSES!
            item.SubItems.Add("            ");  //one by one are created and token Bounding of the below listview subitem
            item.SubItems.Add("            ");
            item.SubItems.Add(key); //for NULL reference prevention when controls move
            // The row is added before its cells' bounds are read, because a cell has no position
            // until its item is in the list.
            listViewUploadJobs.Items.Add(item);

            #region Status
            var statusBounds = item.SubItems[2].Bounds;
            jobStatusLabel.SetBounds(statusBounds.X, statusBounds.Y, statusBounds.Width, statusBounds.Height);
            // The names built from the key are what the realign and delete handlers search for.
            // For example, key 3 gives "lblJobStatus3", "lblFileSize3" and a bar named "3".
            jobStatusLabel.Name = "lblJobStatus" + key;
            listViewUploadJobs.Controls.Add(jobStatusLabel);
            #endregion

            #region File size
            var sizeBounds = item.SubItems[3].Bounds;
            fileSize.SetBounds(sizeBounds.X, sizeBounds.Y, sizeBounds.Width, sizeBounds.Height);
            fileSize.Name = "lblFileSize" + key;
            listViewUploadJobs.Controls.Add(fileSize);
            #endregion

            #region  Progress
            var progressBounds = item.SubItems[4].Bounds;
            pb.SetBounds(progressBounds.X, progressBounds.Y, progressBounds.Width, progressBounds.Height);
            // Only Complete starts the bar full; every other status starts it at 0.
            if (jobStatus == JobStatus.Complete)
            {
                pb.Value = 100;
            }
            else
            {
                pb.Value = 0;
            }
            pb.Name = key;
            listViewUploadJobs.Controls.Add(pb);
            #endregion
        }
        #endregion

        #region Taskbar
        /// <summary>
        /// Shows the window again and hides the tray icon. This undoes what MainForm_Resize and
        /// MainForm_FormClosing did.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            notifyIcon.Visible = false;
        }

        private void toolStripOpen_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            notifyIcon.Visible = false;
        }

        /// <summary>
        /// Same steps as btnExit_Click: save, set exitApp, then exit.
        /// </summary>
        private void toolStripExit_Click(object sender, EventArgs e)
        {
            SerializeUploadJobs();
            exitApp = true;
            Application.Exit();
        }

        #endregion

        #region Classes
        /// <summary>
        /// Class used to compare column data to sort columns by.
        /// </summary>
        private class ListViewItemComparer : System.Collections.IComparer
        {
            private int col = 0;
            public ListViewItemComparer(int column)
            {
                col = column;
            }
            /// <summary>
            /// Compares the two rows' text in the chosen column, ignoring case and using the
            /// current culture. Sizes and dates are therefore ordered as text, so "10MB" comes
            /// before "9MB".
            /// </summary>
            public int Compare(object x, object y)
            {
                //x and y returned objects by index which are assigned to strings here
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
        }
        #endregion

        #region Utility methods
        /// <summary>
        /// Formats size bytes for human readability.
        /// </summary>
        ///<param name="bytes">bytes to format</param> 
        internal static string FormatSize(Int64 bytes)
        {
            // The loop divides by 1024 while the next unit would round to at least 1. For example,
            // 1536 gives 1.5, which rounds to 2, so the result is "1.5KB". 600 gives 0.59, which
            // rounds to 1, so the result is "0.6KB". 512 gives 0.5, which rounds to even 0, so the
            // result is "512.0Bytes".
            int counter = 0;
            decimal number = bytes;
            while (Math.Round(number / 1024) >= 1)
            {
                number /= 1024;
                counter++;
            }
            // n1 prints one decimal place with the culture's group separators, and no space before
            // the unit.
            return string.Format("{0:n1}{1}", number, suffixes[counter]);
        }

        /// <summary>
        /// Function to write to a log file.
        /// C:\ProgramData\PSTUploadData\Log.txt
        /// </summary>
        /// <param name="text">The string that needs to be written to the log file</param>
        public static void WriteLog(string text)
        {

            // The folder is created if it is missing. On first use the file gets a single heading
            // line; after that each call appends one line.
            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string dir = Path.Combine(commonAppData, "PSTUploadData");
            System.IO.Directory.CreateDirectory(dir);
            dir = Path.Combine(dir, "Log.txt");

            if (!File.Exists(dir))
            {
                using (StreamWriter sw = File.CreateText(dir))
                {
                    sw.WriteLine("Log File for Torritix PST Uploader");
                }
            }

            using (StreamWriter sw = File.AppendText(dir))
            {
                sw.WriteLine(text);
            }
        }
        #endregion
    }
}
