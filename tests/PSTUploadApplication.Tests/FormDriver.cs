using Azure.Storage;
using Azure.Storage.Blobs.Specialized;
using PSTUploadApplication.Classes.DataModels;
using PSTUploadApplication.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PSTUploadApplication.Tests
{
    /// <summary>
    /// Runs a MainForm as Program does, on an STA thread of its own, and drives it as a user
    /// would: presses its buttons and menu items, answers its message boxes and its Browse dialog,
    /// and waits for its background workers.
    /// </summary>
    internal sealed class FormDriver
    {
        /// <summary>
        /// The tests' own files; those of the run before are deleted when this one starts.
        /// </summary>
        private static readonly string TestFolder = Path.Combine(Path.GetTempPath(), "PSTUploadApplication.Tests");
        public static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PSTUploadData");

        public MainForm Form { get; private set; }
        /// <summary>
        /// Captions of the message boxes shown so far, in order. Each is answered with Reply.
        /// </summary>
        public readonly List<string> Captions = new List<string>();
        public DialogResult Reply = DialogResult.Yes;
        private string[] browseFiles;

        /// <summary>
        /// Every form runs on this one STA thread: Mono's WindowsFormsSynchronizationContext posts
        /// the workers' events to the first UI thread it saw.
        /// </summary>
        private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

        static FormDriver()
        {
            if (Directory.Exists(TestFolder))
            {
                Directory.Delete(TestFolder, true);
            }
            // A control that a worker touches off the UI thread throws, as it does under a debugger.
            Control.CheckForIllegalCrossThreadCalls = true;
            Thread ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action work in uiWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>
        /// Starts the program, with an empty job file unless keepJobs, runs the script once the
        /// window is shown, then presses Exit.
        /// </summary>
        public static void Run(Action<FormDriver> script, bool keepJobs = false)
        {
            if (!keepJobs)
            {
                Directory.CreateDirectory(DataFolder);
                File.WriteAllText(Path.Combine(DataFolder, "UploadJobs.json"), "{\"UploadJobs\":[]}");
            }
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                uiWork.Add(() =>
                {
                    try
                    {
                        FormDriver driver = new FormDriver { Form = new MainForm() };
                        System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };
                        dialogs.Tick += driver.AnswerDialogs;
                        dialogs.Start();
                        driver.Form.Shown += (sender, e) =>
                        {
                            try
                            {
                                script(driver);
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                            }
                            driver.Press("btnExit");
                        };
                        Application.Run(driver.Form);
                        dialogs.Dispose();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// A private field of the form: a control, a menu item or a worker.
        /// </summary>
        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Press(string name)
        {
            object control = Get<object>(name);
            if (control is Button button)
            {
                button.PerformClick();
            }
            else
            {
                ((ToolStripItem)control).PerformClick();
            }
        }

        /// <summary>
        /// Presses Browse and picks the files in its dialog.
        /// </summary>
        public void Browse(params string[] files)
        {
            browseFiles = files;
            Press("btnBrowse");
        }

        /// <summary>
        /// Calls one of the form's event handlers, as its control would.
        /// </summary>
        public void Raise(string handler, object sender, EventArgs e)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { sender, e });
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds.
        /// </summary>
        public void WaitFor(Func<bool> condition, int seconds = 120)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("The form did not get there in " + seconds + " s.");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The job of a file path, from the form's job list.
        /// </summary>
        public static FileUploadJob Job(string path)
        {
            List<FileUploadJob> jobs = (List<FileUploadJob>)typeof(MainForm).GetField("uploadJobs", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return jobs.FirstOrDefault(j => j.FilePath == path);
        }

        /// <summary>
        /// Checks the search rows of these paths and presses Add Upload Job(s).
        /// </summary>
        public void AddUploadJobs(params string[] paths)
        {
            foreach (ListViewItem item in Get<ListView>("listViewPSTSearch").Items)
            {
                item.Checked = paths.Contains(item.SubItems[1].Text);
            }
            Press("btnAddUploadJobs");
        }

        /// <summary>
        /// Waits until the job's worker has ended and returns the status its row shows.
        /// </summary>
        public string WaitForJob(string path)
        {
            WaitFor(() => !Job(path).WorkerThread.IsBusy);
            return Job(path).JobStatusLabel.Text;
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                if (dialog.Text == "Open")
                {
                    ComboBox fileName = dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    fileName.Text = string.Join(" ", browseFiles.Select(f => "\"" + f + "\""));
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                else
                {
                    Captions.Add(dialog.Text);
                    dialog.DialogResult = Reply;
                }
            }
        }

        /// <summary>
        /// A new file of random bytes in a folder of its own.
        /// </summary>
        public static string TempFile(string name, int size)
        {
            string folder = Path.Combine(TestFolder, Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            byte[] bytes = new byte[size];
            new Random().NextBytes(bytes);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// The uploaded blob at this address in the storage stand-in.
        /// </summary>
        public static BlockBlobClient Blob(string url)
        {
            return new BlockBlobClient(new Uri(url), new StorageSharedKeyCredential("examplestorageaccount", ConfigurationManager.AppSettings["StorageAccountKey"]));
        }
    }
}
