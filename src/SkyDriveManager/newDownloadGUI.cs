/*
 * Turns the dialog's fields into download jobs. In add mode, OK builds one new job per non-blank
 * link line. In edit mode, OK writes the fields into the caller's own job objects. Each use must
 * begin with setMode, which resets the fields and both lists. In edit mode, setDownloadInstance
 * must follow. After the dialog returns OK, the caller reads getDownloadList when adding or
 * getUpdateDownloadList when editing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SkyDriveManager
{
    /// <summary>
    /// Adds download jobs, one per link line (setMode(true)), or edits existing ones
    /// (setMode(false) and setDownloadInstance). The main form keeps one instance and reuses it.
    /// </summary>
    public class newDownloadGUI : Form
    {
        private Label label1;
        private TextBox linkTextBox;
        private Label label2;
        private TextBox labelTextBox;
        private Label label3;
        private TextBox saveDirectoryTextBox;
        private Button browseButton;
        private Label label4;
        private TextBox descriptionTextBox;
        private Button okButton;
        private Button cancelButton;
        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Picks which branch okButton_Click takes, and whether setDefaultDirectory also rewrites
        /// the folder box.
        /// </summary>
        bool addMode = true;
        string defaultDirectory = "";
        List<downloadInstance> downloadList = new List<downloadInstance>();
        /// <summary>
        /// Holds the caller's own list, not a copy, so edits made by OK show up in the caller's
        /// objects without any copying back.
        /// </summary>
        List<downloadInstance> updateDownloadList = new List<downloadInstance>();

        public newDownloadGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The save folder that setMode(true) starts from.
        /// </summary>
        public void setDefaultDirectory(string dir)
        {
            // Null becomes empty, so setMode(true) never puts null into the box.
            defaultDirectory = dir ?? "";
            // In edit mode the box shows the job's folder, so only the stored default changes.
            if (addMode)
            {
                saveDirectoryTextBox.Text = defaultDirectory;
            }
        }

        /// <summary>
        /// true: add new jobs; all fields are cleared and the save folder is the default one.
        /// false: edit the jobs given next through setDownloadInstance.
        /// </summary>
        public void setMode(bool add)
        {
            addMode = add;
            linkTextBox.Text = "";
            linkTextBox.ReadOnly = false;
            labelTextBox.Text = "";
            descriptionTextBox.Text = "";
            // In edit mode the folder stays empty until setDownloadInstance fills it.
            saveDirectoryTextBox.Text = add ? defaultDirectory : "";
            // New lists are made instead of calling Clear, so a list handed out earlier by a
            // getter keeps its contents.
            downloadList = new List<downloadInstance>();
            updateDownloadList = new List<downloadInstance>();
            label1.Text = add ? "下載連結 (一行一個):" : "下載連結:";
            this.Text = add ? "新增下載" : "編輯下載";
        }

        /// <summary>
        /// Shows the first job's values. The link can only be changed when a single job is edited;
        /// label, description and save folder are written into every given job.
        /// </summary>
        public void setDownloadInstance(List<downloadInstance> list)
        {
            updateDownloadList = list == null ? new List<downloadInstance>() : list;
            if (updateDownloadList.Count > 0)
            {
                downloadInstance first = updateDownloadList[0];
                linkTextBox.Text = first.Url ?? "";
                labelTextBox.Text = first.Label ?? "";
                descriptionTextBox.Text = first.Description ?? "";
                saveDirectoryTextBox.Text = first.SaveDirectory ?? "";
            }
            // With zero or one job the link box stays editable; okButton_Click uses the link text
            // only in the one-job case.
            linkTextBox.ReadOnly = updateDownloadList.Count > 1;
        }

        public List<downloadInstance> getDownloadList()
        {
            return downloadList;
        }

        public List<downloadInstance> getUpdateDownloadList()
        {
            return updateDownloadList;
        }

        /// <summary>
        /// Trims each line and drops blank ones, keeping duplicates; "  a \r\n\r\n b" gives ["a",
        /// "b"].
        /// </summary>
        private List<string> getLinks()
        {
            List<string> links = new List<string>();
            foreach (string line in linkTextBox.Lines)
            {
                string link = line.Trim();
                if (link.Length > 0)
                {
                    links.Add(link);
                }
            }
            return links;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // The dialog starts from the typed folder only when that folder exists.
            if (Directory.Exists(saveDirectoryTextBox.Text))
            {
                folderBrowserDialog1.SelectedPath = saveDirectoryTextBox.Text;
            }
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                saveDirectoryTextBox.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<string> links = getLinks();
            // With several jobs the link box is read-only and its text is ignored, so an empty box
            // is allowed.
            bool editLink = addMode || updateDownloadList.Count == 1;
            if (editLink && links.Count == 0)
            {
                // Returning without setting DialogResult keeps the dialog open for correction.
                MessageBox.Show("請輸入下載連結", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string saveDirectory = saveDirectoryTextBox.Text.Trim();
            // MyGetFile joins the folder and the file name directly.
            if (!saveDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // "D:\dl" becomes "D:\dl\". An empty box becomes just the separator.
                saveDirectory += Path.DirectorySeparatorChar;
            }
            string label = labelTextBox.Text;
            string description = descriptionTextBox.Text;

            if (addMode)
            {
                List<downloadInstance> list = new List<downloadInstance>();
                foreach (string link in links)
                {
                    // Every link gets the same label, description and folder, and starts in the
                    // waiting state.
                    downloadInstance di = new downloadInstance(link, "", label, saveDirectory, (int)downloadInstance.STATE.WAITING_FOR_START);
                    di.Description = description;
                    list.Add(di);
                }
                downloadList = list;
            }
            else
            {
                // Only the first link line counts when a single job is edited; extra lines are
                // dropped.
                if (updateDownloadList.Count == 1 && updateDownloadList[0].Url != links[0])
                {
                    // A new link means a new file; the worker fills the name and size again, and
                    // the old file's size and progress are no longer shown for it.
                    updateDownloadList[0].Url = links[0];
                    updateDownloadList[0].FileName = "";
                    updateDownloadList[0].TotalSize = 0;
                    updateDownloadList[0].TotalCompleted = 0;
                    updateDownloadList[0].TimeEstimate = 0;
                }
                // Runs even when the list is empty, in which case nothing changes.
                foreach (downloadInstance di in updateDownloadList)
                {
                    di.Label = label;
                    di.Description = description;
                    di.SaveDirectory = saveDirectory;
                }
            }

            // Setting DialogResult closes the modal dialog and gives OK to the caller's
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.linkTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.saveDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "下載連結 (一行一個):";
            // 
            // linkTextBox
            // 
            this.linkTextBox.AcceptsReturn = true;
            this.linkTextBox.Location = new System.Drawing.Point(12, 30);
            this.linkTextBox.Multiline = true;
            this.linkTextBox.Name = "linkTextBox";
            this.linkTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.linkTextBox.Size = new System.Drawing.Size(453, 120);
            this.linkTextBox.TabIndex = 1;
            this.linkTextBox.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "標籤:";
            // 
            // labelTextBox
            // 
            this.labelTextBox.Location = new System.Drawing.Point(90, 162);
            this.labelTextBox.Name = "labelTextBox";
            this.labelTextBox.Size = new System.Drawing.Size(375, 21);
            this.labelTextBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 196);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "存檔資料夾:";
            // 
            // saveDirectoryTextBox
            // 
            this.saveDirectoryTextBox.Location = new System.Drawing.Point(90, 193);
            this.saveDirectoryTextBox.Name = "saveDirectoryTextBox";
            this.saveDirectoryTextBox.Size = new System.Drawing.Size(294, 21);
            this.saveDirectoryTextBox.TabIndex = 5;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(390, 192);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "瀏覽...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 227);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "描述:";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.Location = new System.Drawing.Point(90, 224);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionTextBox.Size = new System.Drawing.Size(375, 60);
            this.descriptionTextBox.TabIndex = 8;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(309, 296);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "確定";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(390, 296);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "選擇存檔資料夾";
            // 
            // newDownloadGUI
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(477, 331);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.saveDirectoryTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newDownloadGUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增下載";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
