using PSTUploadApplication.Classes.Enums;
using System.ComponentModel;
using System.Windows.Forms;

namespace PSTUploadApplication.Classes.DataModels
{
    /// <summary>
    /// One upload job with the controls that show it in the upload list and the worker that runs
    /// it. The file path is the job's identity.
    /// </summary>
    public class FileUploadJob
    {
        public int JobNum { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public Label FileSizeProgress { get; set; }
        public string UploadUrl { get; set; }
        public ProgressBar JobProgress { get; set; }
        public JobStatus JobStatus { get; set; }
        public Label JobStatusLabel { get; set; }
        /// <summary>
        /// "sent/total" text, set by the upload after each block and copied to FileSizeProgress.
        /// </summary>
        public string progressStatusString { get; set; }
        public string UniqueID { get; set; }
        public BackgroundWorker WorkerThread { get; set; }

        public FileUploadJob(int jobNum, string fileName, string filePath, Label fileSizeProgress, string uploadUrl, ProgressBar jobProgress, JobStatus jobStatus, Label jobStatusLabel, string progressStatusString, string uniqueID, BackgroundWorker workerThread)
        {
            JobNum = jobNum;
            FileName = fileName;
            FilePath = filePath;
            FileSizeProgress = fileSizeProgress;
            UploadUrl = uploadUrl;
            JobProgress = jobProgress;
            JobStatus = jobStatus;
            JobStatusLabel = jobStatusLabel;
            this.progressStatusString = progressStatusString;
            UniqueID = uniqueID;
            WorkerThread = workerThread;
        }
    }
}
