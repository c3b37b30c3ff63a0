/*
 * Tests the PST search in two ways: through the form, and by calling FileSearcher with a worker
 * that is never started. The tests check that files in every folder are listed with their name,
 * path, size and date, and that Stop Search ends a search early. They also check that cancelling
 * ends the search at the next folder and that an unreadable folder is passed over. The last test
 * calls libc for uids and file modes, so it needs a Unix-like system.
 */
using PSTUploadApplication.Classes.FileProcessor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace PSTUploadApplication.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// These libc calls switch the effective user and lock a folder for the skip test.
        /// </summary>
        [DllImport("libc")]
        private static extern uint geteuid();

        [DllImport("libc")]
        private static extern int seteuid(uint euid);

        [DllImport("libc")]
        private static extern int chmod(string path, uint mode);

        [Fact]
        public void SearchForPSTs_ListsFilesOfEveryFolder_AndStopSearchEndsItEarly()
        {
            string first = FormDriver.TempFile("first.pst", 3000);
            // At 5 MiB this file shows as "5MB", and the 3000-byte file shows as "2KB" (3000 /
            // 1024 = 2.93, rounded down).
            string second = FormDriver.TempFile("second.pst", 5 * 1024 * 1024);
            FormDriver.Run(driver =>
            {
                Label status = driver.Get<Label>("lblSearchStatus");
                ListView list = driver.Get<ListView>("listViewPSTSearch");
                driver.Press("btnLogin");
                driver.Press("btnSearchPST");
                // A full search walks every fixed drive, so this wait allows up to 300 seconds.
                driver.WaitFor(() => status.Text == "Search Complete!", 300);
                // The drives may hold other .pst files, so only the two temp files are picked out.
                // Ordering by name puts first.pst at index 0.
                ListViewItem[] found = list.Items.Cast<ListViewItem>().Where(i => i.SubItems[1].Text == first || i.SubItems[1].Text == second).OrderBy(i => i.Text).ToArray();
                string today = DateTime.Today.ToShortDateString();
                Assert.Equal(new[] { "first.pst", first, "2KB", today }, found[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal(new[] { "second.pst", second, "5MB", today }, found[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                // The folder count of the full search comes from the last word of the label. It is
                // compared with the count of the stopped search below.
                int allFolders = int.Parse(driver.Get<Label>("lblFoldersSearched").Text.Split(' ').Last());

                driver.Press("btnSearchPST");
                // Stop is pressed right after the start, so this search covers fewer folders. It
                // still ends with "Search Complete!" and enables Search and Add again.
                driver.Press("btnStopSearch");
                driver.WaitFor(() => status.Text == "Search Complete!");
                Assert.True(int.Parse(driver.Get<Label>("lblFoldersSearched").Text.Split(' ').Last()) < allFolders);
                Assert.True(driver.Get<Button>("btnSearchPST").Enabled && driver.Get<Button>("btnAddUploadJobs").Enabled);
            });
        }

        [Fact]
        public void GetPSTFiles_StopsAtTheNextFolderOnceCancelled()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            List<string> reports = new List<string>();
            worker.ProgressChanged += (sender, e) =>
            {
                reports.Add((string)e.UserState);
                // The worker was never started, so ReportProgress runs this handler at once. The
                // while condition then sees the cancel before the next folder.
                worker.CancelAsync();
            };
            FileSearcher.GetPSTFiles(worker);
            // Both messages of the 200th folder are sent before the loop checks again, so there
            // are exactly two reports. This assumes the drives hold at least 200 folders.
            Assert.Equal(2, reports.Count);
            Assert.Equal("Folders Searched: 200", reports[0]);
            Assert.StartsWith("Files Found: ", reports[1]);
        }

        [Fact]
        public void GetPSTFiles_PassesOverFoldersItMayNotRead()
        {
            string readable = FormDriver.TempFile("readable.pst", 100);
            string locked = FormDriver.TempFile("locked.pst", 100);
            string lockedFolder = Path.GetDirectoryName(locked);
            // With mode 0, reading the folder throws UnauthorizedAccessException, which
            // GetPSTFiles catches and skips.
            chmod(lockedFolder, 0);
            // Root may read every folder, so the search runs as nobody.
            bool root = geteuid() == 0;
            List<FileSystemInfo> found;
            if (root)
            {
                // Only the effective uid changes. The real uid stays 0, which lets seteuid(0)
                // below switch back.
                seteuid(65534);
            }
            try
            {
                // This worker has no cancellation support, but CancellationPending stays false, so
                // the whole tree is searched, including the test folder.
                found = FileSearcher.GetPSTFiles(new BackgroundWorker { WorkerReportsProgress = true });
            }
            finally
            {
                if (root)
                {
                    seteuid(0);
                }
                // The finally block gives the folder rwxr-xr-x again (755 parsed as octal), so
                // later runs can list it and delete it.
                chmod(lockedFolder, Convert.ToUInt32("755", 8));
            }
            Assert.Contains(readable, found.Select(f => f.FullName));
            Assert.DoesNotContain(locked, found.Select(f => f.FullName));
        }
    }
}
