using System;

namespace PSTUploadApplication.Classes.DataModels
{
    /// <summary>
    /// One row of the PST search list. FileSize is display text such as "12MB".
    /// </summary>
    public class PSTFileInfo
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileSize { get; set; }
        public DateTime DateModified { get; set; }
    }
}
