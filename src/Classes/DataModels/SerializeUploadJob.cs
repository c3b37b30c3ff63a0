/*
 * Holds the parts of an upload job that are saved: number, file name and path, blob address,
 * status and unique ID. It has no controls or worker. The constructor parameters match the
 * property names, so System.Text.Json can rebuild the object through that constructor.
 */
using PSTUploadApplication.Classes.Enums;

namespace PSTUploadApplication.Classes.DataModels
{
    /// <summary>
    /// The saved part of an upload job, as written to UploadJobs.json.
    /// </summary>
    public class SerializeUploadJob
    {
        public int JobNum { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string UploadUrl { get; set; }
        public JobStatus JobStatus { get; set; }
        public string UniqueID { get; set; }

        /// <summary>
        /// System.Text.Json matches these parameter names to the property names without regard to
        /// case, so renaming either one breaks reading the job file.
        /// </summary>
        public SerializeUploadJob(int jobNum, string fileName, string filePath, string uploadUrl, JobStatus jobStatus, string uniqueID)
        {
            JobNum = jobNum;
            FileName = fileName;
            FilePath = filePath;
            UploadUrl = uploadUrl;
            JobStatus = jobStatus;
            UniqueID = uniqueID;
        }
    }
}
