/*
 * Root object of the saved job file, with one UploadJobs list. The constructor keeps the list
 * reference it is given, so it does not copy the list.
 */
using System.Collections.Generic;

namespace PSTUploadApplication.Classes.DataModels
{
    /// <summary>
    /// The root object of UploadJobs.json.
    /// </summary>
    public class FileUploadJobCollection
    {
        public List<SerializeUploadJob> UploadJobs { get; set; }

        public FileUploadJobCollection(List<SerializeUploadJob> uploadJobs)
        {
            UploadJobs = uploadJobs;
        }
    }
}
