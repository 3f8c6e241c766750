using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SkyDriveManager
{
    delegate void addFolderItem(List<string> folderName, List<string> folderUrl);

    delegate void addTopItem(string currentMoveUrl);

    delegate void addDirectoryList(List<string> directoryName, List<string> directoryLink);

    delegate void actionCompleted(bool success, bool userStop, bool moveSuccess);

    /// <summary>
    /// Chooses the target folder of a folder move or a file move/copy. Every command runs on its
    /// own SkyDriveManageWorker (second constructor) on a background thread; the list shows the
    /// subfolders of the place shown, the links above it lead back up to the root.
    /// </summary>
    class moveGUI : Form
    {
        /// <summary>
        /// One entry of the folder list: the text shown and the move page link behind it.
        /// </summary>
        private class moveItem
        {
            public string Name;
            public string Link;
            public bool Current;
            public moveItem(string _name, string _link, bool _current)
            {
                Name = _name;
                Link = _link;
                Current = _current;
            }
            public override string ToString()
            {
                return Name;
            }
        }

        private Label label1;
        private FlowLayoutPanel directoryPanel;
        private ListBox folderListBox;
        private Label label2;
        private TextBox newFolderTextBox;
        private Button newFolderButton;
        private Button okButton;
        private Button cancelButton;

        accountInstance account;
        config _config;
        string showCommand;
        string okVerb;
        List<string> fileList;

        reportLogMessage _reportLogMessage;
        deleteFile _deleteFile;
        reportAccountSpace _reportAccountSpace;
        returnCookieSession _returnCookieSession;
        addFolderItem _addFolderItem;
        addTopItem _addTopItem;
        addDirectoryList _addDirectoryList;
        actionCompleted _actionCompleted;
        processComplete _processComplete;

        SkyDriveManageWorker worker;
        Thread workerThread;
        bool running = false;
        bool moveDone = false;
        bool closeAfterStop = false;
        // commandLink is the page the running command shows, topUrl the current-folder link the
        // worker reported for it (null when there is no level above); currentLink is the page of
        // the listing now shown.
        string commandLink = "";
        string topUrl = null;
        string currentLink = "";
        string shownLink = null;

        /// <summary>
        /// showCommand is run first ("showmove link", "showmovefile link" or "showcopyfile link");
        /// OK runs okVerb ("movefolder", "movefile" or "copyfile") with the chosen target, after
        /// setFileList(fileList) when fileList is not null.
        /// </summary>
        public moveGUI(accountInstance _account, config config, string _showCommand, string _okVerb,
            List<string> _fileList, reportLogMessage reportLogMessage, deleteFile deleteFile,
            reportAccountSpace reportAccountSpace, returnCookieSession returnCookieSession)
        {
            InitializeComponent();

            account = _account;
            _config = config;
            showCommand = _showCommand;
            okVerb = _okVerb;
            fileList = _fileList;
            _reportLogMessage = reportLogMessage;
            _deleteFile = deleteFile;
            _reportAccountSpace = reportAccountSpace;
            _returnCookieSession = returnCookieSession;

            _addFolderItem = new addFolderItem(AddFolderItem);
            _addTopItem = new addTopItem(AddTopItem);
            _addDirectoryList = new addDirectoryList(AddDirectoryList);
            _actionCompleted = new actionCompleted(ActionCompleted);
            _processComplete = new processComplete(ProcessComplete);

            if (okVerb == "copyfile")
            {
                this.Text = "複製到...";
            }
            else
            {
                this.Text = "移動到...";
            }

            this.Load += new EventHandler(moveGUI_Load);
            this.FormClosing += new FormClosingEventHandler(moveGUI_FormClosing);
            folderListBox.DoubleClick += new EventHandler(folderListBox_DoubleClick);
            newFolderButton.Click += new EventHandler(newFolderButton_Click);
            okButton.Click += new EventHandler(okButton_Click);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.directoryPanel = new FlowLayoutPanel();
            this.folderListBox = new ListBox();
            this.label2 = new Label();
            this.newFolderTextBox = new TextBox();
            this.newFolderButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "位置:";
            //
            // directoryPanel
            //
            this.directoryPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.directoryPanel.Location = new Point(52, 8);
            this.directoryPanel.Name = "directoryPanel";
            this.directoryPanel.Size = new Size(356, 40);
            this.directoryPanel.WrapContents = true;
            //
            // folderListBox
            //
            this.folderListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.folderListBox.IntegralHeight = false;
            this.folderListBox.Location = new Point(12, 54);
            this.folderListBox.Name = "folderListBox";
            this.folderListBox.Size = new Size(396, 240);
            //
            // label2
            //
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 307);
            this.label2.Name = "label2";
            this.label2.Text = "新資料夾:";
            //
            // newFolderTextBox
            //
            this.newFolderTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.newFolderTextBox.Location = new Point(80, 304);
            this.newFolderTextBox.Name = "newFolderTextBox";
            this.newFolderTextBox.Size = new Size(247, 21);
            //
            // newFolderButton
            //
            this.newFolderButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.newFolderButton.Location = new Point(333, 302);
            this.newFolderButton.Name = "newFolderButton";
            this.newFolderButton.Size = new Size(75, 23);
            this.newFolderButton.Text = "建立";
            //
            // okButton
            //
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(252, 337);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "確定";
            //
            // cancelButton
            //
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(333, 337);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "取消";
            //
            // moveGUI
            //
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(420, 372);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.directoryPanel);
            this.Controls.Add(this.folderListBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.newFolderTextBox);
            this.Controls.Add(this.newFolderButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 250);
            this.Name = "moveGUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region <<==== Event ====>>
        private void moveGUI_Load(object sender, EventArgs e)
        {
            runCommand(showCommand);
        }
        /// <summary>
        /// The worker reports to this form, so the form stays open while it runs: closing then
        /// stops the worker, and the form closes when the worker has ended.
        /// </summary>
        private void moveGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (running)
            {
                e.Cancel = true;
                closeAfterStop = true;
                worker.requestStop();
            }
        }
        private void folderListBox_DoubleClick(object sender, EventArgs e)
        {
            moveItem item = folderListBox.SelectedItem as moveItem;
            if (item == null || item.Current || running)
            {
                return;
            }
            runCommand("showmove " + item.Link);
        }
        private void directoryLink_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (running)
            {
                return;
            }
            runCommand("showmove " + (string)((LinkLabel)sender).Tag);
        }
        private void newFolderButton_Click(object sender, EventArgs e)
        {
            string name = newFolderTextBox.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("請輸入名稱", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (currentLink == "")
            {
                MessageBox.Show("尚未顯示資料夾", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            runCommand("newmovefolder " + name + " " + currentLink);
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            moveItem item = folderListBox.SelectedItem as moveItem;
            if (item == null)
            {
                MessageBox.Show("請先選擇目標資料夾", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            runCommand(okVerb + " " + item.Link);
        }
        #endregion

        #region <<==== Worker ====>>
        private void runCommand(string command)
        {
            worker = new SkyDriveManageWorker(
                                   this,
                                   _addFolderItem,
                                   _addTopItem,
                                   _addDirectoryList,
                                   _reportLogMessage,
                                   _actionCompleted,
                                   _deleteFile,
                                   account,
                                   command,
                                   _reportAccountSpace,
                                   _returnCookieSession);
            // exec ends every command with OnProcessComplete, which the second constructor does
            // not take.
            worker.processComplete = _processComplete;
            worker.setConfig(_config);
            if (fileList != null && command.StartsWith(okVerb + " "))
            {
                worker.setFileList(fileList);
            }

            commandLink = command.Substring(command.LastIndexOf(" ") + 1);
            topUrl = null;
            shownLink = null;
            setRunning(true);

            workerThread = new Thread(new ThreadStart(worker.exec));
            workerThread.IsBackground = true;
            workerThread.Start();
        }
        private void setRunning(bool value)
        {
            running = value;
            directoryPanel.Enabled = !value;
            folderListBox.Enabled = !value;
            newFolderTextBox.Enabled = !value;
            newFolderButton.Enabled = !value;
            okButton.Enabled = !value;
            // Cancel stays on: closing the dialog stops a running command (moveGUI_FormClosing).
            this.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
        }
        #endregion

        #region <<==== Worker Callback ====>>
        /// <summary>
        /// The place shown has a level above: the folder itself is a target.
        /// </summary>
        private void AddTopItem(string currentMoveUrl)
        {
            topUrl = currentMoveUrl;
        }
        /// <summary>
        /// The ancestors of the place shown, root first, each a link to show that level.
        /// </summary>
        private void AddDirectoryList(List<string> directoryName, List<string> directoryLink)
        {
            // The way up ends with the folder shown, so its link is the place a new folder goes.
            shownLink = directoryLink.Count > 0 ? directoryLink[directoryLink.Count - 1] : null;
            directoryPanel.Controls.Clear();
            for (int i = 0; i < directoryLink.Count; i++)
            {
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.Text = directoryName[i] + " >";
                link.Tag = directoryLink[i];
                link.LinkClicked += new LinkLabelLinkClickedEventHandler(directoryLink_Click);
                directoryPanel.Controls.Add(link);
            }
        }
        /// <summary>
        /// The subfolders of the place shown; the listing replaces the old one and starts with the
        /// current folder when the worker reported one. javascript: links stand for that same
        /// current folder on the page, so they are left out.
        /// </summary>
        private void AddFolderItem(List<string> folderName, List<string> folderUrl)
        {
            folderListBox.Items.Clear();
            if (topUrl != null)
            {
                folderListBox.Items.Add(new moveItem("[目前資料夾]", topUrl, true));
            }
            for (int i = 0; i < folderUrl.Count; i++)
            {
                if (folderUrl[i].StartsWith("javascript:"))
                {
                    continue;
                }
                folderListBox.Items.Add(new moveItem(folderName[i], folderUrl[i], false));
            }
            currentLink = shownLink != null ? shownLink : commandLink;
        }
        private void ActionCompleted(bool success, bool userStop, bool moveSuccess)
        {
            if (success && moveSuccess)
            {
                moveDone = true;
            }
        }
        /// <summary>
        /// The last callback of every command. A finished move or copy closes the dialog with OK;
        /// otherwise the controls come back (a failure was already logged by the worker).
        /// </summary>
        private void ProcessComplete(bool success, bool userStop)
        {
            setRunning(false);
            if (moveDone)
            {
                this.DialogResult = DialogResult.OK;
            }
            else if (closeAfterStop)
            {
                this.Close();
            }
        }
        #endregion
    }
}
