namespace PSTUploadApplication.Forms
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewUploadJobs = new System.Windows.Forms.ListView();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilePath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProgress = new System.Windows.Forms.ColumnHeader();
            this.btnLogout = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnStopSearch = new System.Windows.Forms.Button();
            this.btnRemoveAllPSTJobs = new System.Windows.Forms.Button();
            this.btnStopPSTUploads = new System.Windows.Forms.Button();
            this.btnAddUploadJobs = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblFoldersSearched = new System.Windows.Forms.Label();
            this.lblFilesFound = new System.Windows.Forms.Label();
            this.lblSearchStatus = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnUploadPST = new System.Windows.Forms.Button();
            this.btnSearchPST = new System.Windows.Forms.Button();
            this.lblPSTSearchResults = new System.Windows.Forms.Label();
            this.listViewPSTSearch = new System.Windows.Forms.ListView();
            this.columnHeaderSearchFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSearchFilePath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSearchFileSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSearchDateModified = new System.Windows.Forms.ColumnHeader();
            this.searchPSTBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ctxMenuUploadJobs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuResume = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDeleteJob = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.ctxMenuBackground = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripExit = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ctxMenuUploadJobs.SuspendLayout();
            this.ctxMenuBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 459);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewUploadJobs);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnLogout);
            this.splitContainer1.Panel2.Controls.Add(this.btnLogin);
            this.splitContainer1.Panel2.Controls.Add(this.btnStopSearch);
            this.splitContainer1.Panel2.Controls.Add(this.btnRemoveAllPSTJobs);
            this.splitContainer1.Panel2.Controls.Add(this.btnStopPSTUploads);
            this.splitContainer1.Panel2.Controls.Add(this.btnAddUploadJobs);
            this.splitContainer1.Panel2.Controls.Add(this.btnBrowse);
            this.splitContainer1.Panel2.Controls.Add(this.lblFoldersSearched);
            this.splitContainer1.Panel2.Controls.Add(this.lblFilesFound);
            this.splitContainer1.Panel2.Controls.Add(this.lblSearchStatus);
            this.splitContainer1.Panel2.Controls.Add(this.btnExit);
            this.splitContainer1.Panel2.Controls.Add(this.btnUploadPST);
            this.splitContainer1.Panel2.Controls.Add(this.btnSearchPST);
            this.splitContainer1.Panel2.Controls.Add(this.lblPSTSearchResults);
            this.splitContainer1.Panel2.Controls.Add(this.listViewPSTSearch);
            this.splitContainer1.Size = new System.Drawing.Size(984, 459);
            this.splitContainer1.SplitterDistance = 217;
            this.splitContainer1.TabIndex = 1;
            // 
            // listViewUploadJobs
            // 
            this.listViewUploadJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewUploadJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderFilePath,
            this.columnHeaderStatus,
            this.columnHeaderFileSize,
            this.columnHeaderProgress});
            this.listViewUploadJobs.FullRowSelect = true;
            this.listViewUploadJobs.HideSelection = false;
            this.listViewUploadJobs.Location = new System.Drawing.Point(3, 3);
            this.listViewUploadJobs.MultiSelect = false;
            this.listViewUploadJobs.Name = "listViewUploadJobs";
            this.listViewUploadJobs.Scrollable = true;
            this.listViewUploadJobs.Size = new System.Drawing.Size(978, 211);
            this.listViewUploadJobs.TabIndex = 0;
            this.listViewUploadJobs.UseCompatibleStateImageBehavior = false;
            this.listViewUploadJobs.View = System.Windows.Forms.View.Details;
            this.listViewUploadJobs.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listViewUploadJobs_ColumnWidthChanged);
            this.listViewUploadJobs.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listViewUploadJobs_ColumnWidthChanging);
            this.listViewUploadJobs.Click += new System.EventHandler(this.listViewUploadJobs_Click);
            this.listViewUploadJobs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewUploadJobs_MouseClick);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "File Name";
            this.columnHeaderFileName.Width = 150;
            // 
            // columnHeaderFilePath
            // 
            this.columnHeaderFilePath.Text = "File Path";
            this.columnHeaderFilePath.Width = 460;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "Status";
            this.columnHeaderStatus.Width = 100;
            // 
            // columnHeaderFileSize
            // 
            this.columnHeaderFileSize.Text = "File Size";
            this.columnHeaderFileSize.Width = 160;
            // 
            // columnHeaderProgress
            // 
            this.columnHeaderProgress.Text = "Progress";
            this.columnHeaderProgress.Width = 100;
            // 
            // btnLogout
            // 
            this.btnLogout.Enabled = false;
            this.btnLogout.Location = new System.Drawing.Point(811, 166);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(170, 30);
            this.btnLogout.TabIndex = 9;
            this.btnLogout.Text = "Logout";
            this.btnLogout.UseVisualStyleBackColor = true;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(811, 130);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(170, 30);
            this.btnLogin.TabIndex = 8;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnStopSearch
            // 
            this.btnStopSearch.Enabled = false;
            this.btnStopSearch.Location = new System.Drawing.Point(539, 202);
            this.btnStopSearch.Name = "btnStopSearch";
            this.btnStopSearch.Size = new System.Drawing.Size(130, 30);
            this.btnStopSearch.TabIndex = 3;
            this.btnStopSearch.Text = "Stop Search";
            this.btnStopSearch.UseVisualStyleBackColor = true;
            this.btnStopSearch.Click += new System.EventHandler(this.btnStopSearch_Click);
            // 
            // btnRemoveAllPSTJobs
            // 
            this.btnRemoveAllPSTJobs.Enabled = false;
            this.btnRemoveAllPSTJobs.Location = new System.Drawing.Point(811, 94);
            this.btnRemoveAllPSTJobs.Name = "btnRemoveAllPSTJobs";
            this.btnRemoveAllPSTJobs.Size = new System.Drawing.Size(170, 30);
            this.btnRemoveAllPSTJobs.TabIndex = 7;
            this.btnRemoveAllPSTJobs.Text = "Remove All PST Uploads";
            this.btnRemoveAllPSTJobs.UseVisualStyleBackColor = true;
            this.btnRemoveAllPSTJobs.Click += new System.EventHandler(this.btnRemoveAllPSTJobs_Click);
            // 
            // btnStopPSTUploads
            // 
            this.btnStopPSTUploads.Enabled = false;
            this.btnStopPSTUploads.Location = new System.Drawing.Point(811, 58);
            this.btnStopPSTUploads.Name = "btnStopPSTUploads";
            this.btnStopPSTUploads.Size = new System.Drawing.Size(170, 30);
            this.btnStopPSTUploads.TabIndex = 6;
            this.btnStopPSTUploads.Text = "Stop PST Uploads";
            this.btnStopPSTUploads.UseVisualStyleBackColor = true;
            this.btnStopPSTUploads.Click += new System.EventHandler(this.btnStopAllPSTUploads_Click);
            // 
            // btnAddUploadJobs
            // 
            this.btnAddUploadJobs.Enabled = false;
            this.btnAddUploadJobs.Location = new System.Drawing.Point(675, 202);
            this.btnAddUploadJobs.Name = "btnAddUploadJobs";
            this.btnAddUploadJobs.Size = new System.Drawing.Size(130, 30);
            this.btnAddUploadJobs.TabIndex = 4;
            this.btnAddUploadJobs.Text = "Add Upload Job(s)";
            this.btnAddUploadJobs.UseVisualStyleBackColor = true;
            this.btnAddUploadJobs.Click += new System.EventHandler(this.btnAddUploadJobs_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(267, 202);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(130, 30);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblFoldersSearched
            // 
            this.lblFoldersSearched.AutoSize = true;
            this.lblFoldersSearched.Location = new System.Drawing.Point(293, 6);
            this.lblFoldersSearched.Name = "lblFoldersSearched";
            this.lblFoldersSearched.Size = new System.Drawing.Size(0, 13);
            this.lblFoldersSearched.TabIndex = 10;
            // 
            // lblFilesFound
            // 
            this.lblFilesFound.AutoSize = true;
            this.lblFilesFound.Location = new System.Drawing.Point(214, 6);
            this.lblFilesFound.Name = "lblFilesFound";
            this.lblFilesFound.Size = new System.Drawing.Size(0, 13);
            this.lblFilesFound.TabIndex = 9;
            // 
            // lblSearchStatus
            // 
            this.lblSearchStatus.AutoSize = true;
            this.lblSearchStatus.Location = new System.Drawing.Point(109, 6);
            this.lblSearchStatus.Name = "lblSearchStatus";
            this.lblSearchStatus.Size = new System.Drawing.Size(0, 13);
            this.lblSearchStatus.TabIndex = 8;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(811, 202);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(170, 30);
            this.btnExit.TabIndex = 10;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUploadPST
            // 
            this.btnUploadPST.Enabled = false;
            this.btnUploadPST.Location = new System.Drawing.Point(811, 22);
            this.btnUploadPST.Name = "btnUploadPST";
            this.btnUploadPST.Size = new System.Drawing.Size(170, 30);
            this.btnUploadPST.TabIndex = 5;
            this.btnUploadPST.Text = "Start/Resume PST Uploads";
            this.btnUploadPST.UseVisualStyleBackColor = true;
            this.btnUploadPST.Click += new System.EventHandler(this.btnResumeAllUploadPST_Click);
            // 
            // btnSearchPST
            // 
            this.btnSearchPST.Enabled = false;
            this.btnSearchPST.Location = new System.Drawing.Point(403, 202);
            this.btnSearchPST.Name = "btnSearchPST";
            this.btnSearchPST.Size = new System.Drawing.Size(130, 30);
            this.btnSearchPST.TabIndex = 2;
            this.btnSearchPST.Text = "Search for PSTs";
            this.btnSearchPST.UseVisualStyleBackColor = true;
            this.btnSearchPST.Click += new System.EventHandler(this.btnSearchPST_Click);
            // 
            // lblPSTSearchResults
            // 
            this.lblPSTSearchResults.AutoSize = true;
            this.lblPSTSearchResults.Location = new System.Drawing.Point(3, 6);
            this.lblPSTSearchResults.Name = "lblPSTSearchResults";
            this.lblPSTSearchResults.Size = new System.Drawing.Size(106, 13);
            this.lblPSTSearchResults.TabIndex = 1;
            this.lblPSTSearchResults.Text = "PST Search Results:";
            // 
            // listViewPSTSearch
            // 
            this.listViewPSTSearch.CheckBoxes = true;
            this.listViewPSTSearch.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSearchFileName,
            this.columnHeaderSearchFilePath,
            this.columnHeaderSearchFileSize,
            this.columnHeaderSearchDateModified});
            this.listViewPSTSearch.FullRowSelect = true;
            this.listViewPSTSearch.HideSelection = false;
            this.listViewPSTSearch.Location = new System.Drawing.Point(3, 22);
            this.listViewPSTSearch.MultiSelect = false;
            this.listViewPSTSearch.Name = "listViewPSTSearch";
            this.listViewPSTSearch.Size = new System.Drawing.Size(802, 175);
            this.listViewPSTSearch.TabIndex = 0;
            this.listViewPSTSearch.UseCompatibleStateImageBehavior = false;
            this.listViewPSTSearch.View = System.Windows.Forms.View.Details;
            this.listViewPSTSearch.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewPSTSearch_ColumnClick);
            this.listViewPSTSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewPSTSearch_Click);
            // 
            // columnHeaderSearchFileName
            // 
            this.columnHeaderSearchFileName.Text = "File Name";
            this.columnHeaderSearchFileName.Width = 150;
            // 
            // columnHeaderSearchFilePath
            // 
            this.columnHeaderSearchFilePath.Text = "File Path";
            this.columnHeaderSearchFilePath.Width = 420;
            // 
            // columnHeaderSearchFileSize
            // 
            this.columnHeaderSearchFileSize.Text = "File Size";
            this.columnHeaderSearchFileSize.Width = 100;
            // 
            // columnHeaderSearchDateModified
            // 
            this.columnHeaderSearchDateModified.Text = "Date Modified";
            this.columnHeaderSearchDateModified.Width = 120;
            // 
            // ctxMenuUploadJobs
            // 
            this.ctxMenuUploadJobs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuResume,
            this.toolStripMenuStop,
            this.toolStripMenuDeleteJob});
            this.ctxMenuUploadJobs.Name = "contextMenuStrip1";
            this.ctxMenuUploadJobs.Size = new System.Drawing.Size(146, 70);
            // 
            // toolStripMenuResume
            // 
            this.toolStripMenuResume.Enabled = false;
            this.toolStripMenuResume.Name = "toolStripMenuResume";
            this.toolStripMenuResume.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuResume.Text = "Start/Resume";
            this.toolStripMenuResume.Click += new System.EventHandler(this.toolStripMenuResume_Click);
            // 
            // toolStripMenuStop
            // 
            this.toolStripMenuStop.Enabled = false;
            this.toolStripMenuStop.Name = "toolStripMenuStop";
            this.toolStripMenuStop.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuStop.Text = "Stop";
            this.toolStripMenuStop.Click += new System.EventHandler(this.toolStripMenuStop_Click);
            // 
            // toolStripMenuDeleteJob
            // 
            this.toolStripMenuDeleteJob.Enabled = false;
            this.toolStripMenuDeleteJob.Name = "toolStripMenuDeleteJob";
            this.toolStripMenuDeleteJob.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuDeleteJob.Text = "Delete Job";
            this.toolStripMenuDeleteJob.Click += new System.EventHandler(this.toolStripMenuDeleteJob_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = "Torritix PST Uploader is still running in the background";
            this.notifyIcon.BalloonTipTitle = "Torritix PST Uploader";
            this.notifyIcon.ContextMenuStrip = this.ctxMenuBackground;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Torritix PST Uploader";
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // ctxMenuBackground
            // 
            this.ctxMenuBackground.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOpen,
            this.toolStripExit});
            this.ctxMenuBackground.Name = "ctxMenuBackground";
            this.ctxMenuBackground.Size = new System.Drawing.Size(200, 48);
            // 
            // toolStripOpen
            // 
            this.toolStripOpen.Name = "toolStripOpen";
            this.toolStripOpen.Size = new System.Drawing.Size(199, 22);
            this.toolStripOpen.Text = "Open Torritix PST Uploader";
            this.toolStripOpen.Click += new System.EventHandler(this.toolStripOpen_Click);
            // 
            // toolStripExit
            // 
            this.toolStripExit.Name = "toolStripExit";
            this.toolStripExit.Size = new System.Drawing.Size(199, 22);
            this.toolStripExit.Text = "Exit";
            this.toolStripExit.Click += new System.EventHandler(this.toolStripExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 481);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "PST File Upload";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ctxMenuUploadJobs.ResumeLayout(false);
            this.ctxMenuBackground.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView listViewUploadJobs;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderFilePath;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderFileSize;
        private System.Windows.Forms.ColumnHeader columnHeaderProgress;
        private System.ComponentModel.BackgroundWorker searchPSTBackgroundWorker;
        private System.Windows.Forms.ListView listViewPSTSearch;
        private System.Windows.Forms.Label lblPSTSearchResults;
        private System.Windows.Forms.Button btnSearchPST;
        private System.Windows.Forms.Button btnUploadPST;
        private System.Windows.Forms.ColumnHeader columnHeaderSearchFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderSearchFilePath;
        private System.Windows.Forms.ColumnHeader columnHeaderSearchFileSize;
        private System.Windows.Forms.ColumnHeader columnHeaderSearchDateModified;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblSearchStatus;
        private System.Windows.Forms.Label lblFilesFound;
        private System.Windows.Forms.Label lblFoldersSearched;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ContextMenuStrip ctxMenuUploadJobs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuStop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuResume;
        private System.Windows.Forms.Button btnAddUploadJobs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuDeleteJob;
        private System.Windows.Forms.Button btnStopPSTUploads;
        private System.Windows.Forms.Button btnRemoveAllPSTJobs;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip ctxMenuBackground;
        private System.Windows.Forms.ToolStripMenuItem toolStripExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripOpen;
        private System.Windows.Forms.Button btnStopSearch;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.Button btnLogin;
    }
}
