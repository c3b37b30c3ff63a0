using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace PSTUploadApplication.Classes.FileProcessor
{
    /// <summary>
    /// Finds the .pst files on the PC's fixed drives.
    /// </summary>
    public static class FileSearcher
    {
        /// <summary>
        /// How many folders are searched between two progress reports.
        /// </summary>
        private const int FoldersPerReport = 200;

        /// <summary>
        /// Searches every ready fixed drive folder by folder and returns the .pst files found.
        /// Folders that can't be read and links to folders are passed over. Progress goes to the
        /// worker as "Folders Searched: N" and "Files Found: N". When the worker is cancelled the
        /// files found so far are returned.
        /// </summary>
        public static List<FileSystemInfo> GetPSTFiles(BackgroundWorker worker)
        {
            List<FileSystemInfo> pstFiles = new List<FileSystemInfo>();
            Stack<DirectoryInfo> folders = new Stack<DirectoryInfo>();
            int foldersSearched = 0;

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Fixed && drive.IsReady)
                {
                    folders.Push(drive.RootDirectory);
                }
            }

            while (folders.Count > 0 && !worker.CancellationPending)
            {
                DirectoryInfo folder = folders.Pop();
                try
                {
                    foreach (FileInfo file in folder.GetFiles())
                    {
                        if (string.Equals(file.Extension, ".pst", StringComparison.OrdinalIgnoreCase))
                        {
                            pstFiles.Add(file);
                        }
                    }
                    foreach (DirectoryInfo subFolder in folder.GetDirectories())
                    {
                        // A link to a folder can lead back up the tree, so it is not followed.
                        if ((subFolder.Attributes & FileAttributes.ReparsePoint) == 0)
                        {
                            folders.Push(subFolder);
                        }
                    }
                }
                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                {
                    // A folder that can't be read, or that is gone, is passed over.
                }

                foldersSearched++;
                if (foldersSearched % FoldersPerReport == 0 || folders.Count == 0)
                {
                    worker.ReportProgress(0, "Folders Searched: " + foldersSearched);
                    worker.ReportProgress(0, "Files Found: " + pstFiles.Count);
                }
            }
            return pstFiles;
        }
    }
}
