/*
 * Collects upload jobs from a list of chosen files, an account, a label, a description and a
 * target folder link. In add mode, OK builds one new job per listed file, reading the file's name
 * and size at that moment. In edit mode, OK writes the fields into the caller's own job objects;
 * the file list is only shown and its buttons are disabled. The account box holds UserAccount
 * strings, matched by exact string through selectAccount. setAccountInstance may be called at any
 * time; setMode comes before setUploadInstance or setUploadUrl.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SkyDriveManager
{
    /// <summary>
    /// Adds upload jobs (setMode(true)) or edits the label, description, account and target folder
    /// of existing ones (setMode(false) and setUploadInstance). The main form keeps one instance
    /// and reuses it, so setMode(true) clears what the previous use left behind.
    /// </summary>
    public class newUploadGUI : Form
    {
        private Label label1;
        private ListBox fileListBox;
        private Button addFileButton;
        private Button removeFileButton;
        private Label label2;
        private ComboBox accountComboBox;
        private Label label3;
        private TextBox labelTextBox;
        private Label label4;
        private TextBox uploadUrlTextBox;
        private Label label5;
        private Label label6;
        private TextBox descriptionTextBox;
        private Button okButton;
        private Button cancelButton;
        private OpenFileDialog openFileDialog1;

        bool addMode = true;
        /// <summary>
        /// Only the UserAccount strings of these entries go into the combo box.
        /// </summary>
        List<accountInstance> accountList = new List<accountInstance>();
        List<uploadInstance> uploadList = new List<uploadInstance>();
        List<uploadInstance> updateUploadList = new List<uploadInstance>();

        public newUploadGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// true: add new jobs; the file list and all fields are cleared. false: edit the jobs given
        /// next through setUploadInstance; the file list can't be changed.
        /// </summary>
        public void setMode(bool add)
        {
            addMode = add;
            fileListBox.Items.Clear();
            labelTextBox.Text = "";
            descriptionTextBox.Text = "";
            uploadUrlTextBox.Text = "";
            uploadList = new List<uploadInstance>();
            updateUploadList = new List<uploadInstance>();
            addFileButton.Enabled = add;
            removeFileButton.Enabled = add;
            this.Text = add ? "新增上傳" : "編輯上傳";
        }

        /// <summary>
        /// Fills the account box. The previously chosen account stays selected when it is still in
        /// the list; otherwise the first account is chosen.
        /// </summary>
        public void setAccountInstance(List<accountInstance> list)
        {
            // The old choice is read before Items.Clear, which would drop it.
            string selected = accountComboBox.SelectedItem as string;
            accountList = list == null ? new List<accountInstance>() : list;
            accountComboBox.Items.Clear();
            foreach (accountInstance ai in accountList)
            {
                accountComboBox.Items.Add(ai.UserAccount);
            }
            selectAccount(selected);
            if (accountComboBox.SelectedIndex == -1 && accountComboBox.Items.Count > 0)
            {
                accountComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the first job's values; OK writes them into every given job.
        /// </summary>
        public void setUploadInstance(List<uploadInstance> list)
        {
            // Kept by reference, so OK changes the caller's objects.
            updateUploadList = list == null ? new List<uploadInstance>() : list;
            fileListBox.Items.Clear();
            foreach (uploadInstance ui in updateUploadList)
            {
                fileListBox.Items.Add(ui.FilePath);
            }
            if (updateUploadList.Count > 0)
            {
                uploadInstance first = updateUploadList[0];
                labelTextBox.Text = first.Label ?? "";
                descriptionTextBox.Text = first.Description ?? "";
                uploadUrlTextBox.Text = first.UploadUrl ?? "";
                // Clears the old choice first. If the job's account is no longer listed, the box
                // stays empty and OK asks for an account, instead of quietly applying another one.
                accountComboBox.SelectedIndex = -1;
                selectAccount(first.UploadAccount);
            }
        }

        /// <summary>
        /// Presets the target folder link. Call it after setMode(true), which clears it.
        /// </summary>
        public void setUploadUrl(string url)
        {
            uploadUrlTextBox.Text = url ?? "";
        }

        public List<uploadInstance> getUploadList()
        {
            return uploadList;
        }

        public List<uploadInstance> getUpdateUploadList()
        {
            return updateUploadList;
        }

        /// <summary>
        /// Null, or a name not in the box, leaves the selection as it is.
        /// </summary>
        private void selectAccount(string account)
        {
            if (account == null) return;
            int index = accountComboBox.Items.IndexOf(account);
            if (index != -1)
            {
                accountComboBox.SelectedIndex = index;
            }
        }

        private void addFileButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string file in openFileDialog1.FileNames)
                {
                    // The same path picked twice yields only one job.
                    if (!fileListBox.Items.Contains(file))
                    {
                        fileListBox.Items.Add(file);
                    }
                }
            }
        }

        private void removeFileButton_Click(object sender, EventArgs e)
        {
            // Removes from the highest selected index down, since removing a lower item shifts the
            // later ones. With items 1 and 3 selected, 3 goes first, then 1.
            for (int i = fileListBox.SelectedIndices.Count - 1; i >= 0; i--)
            {
                fileListBox.Items.RemoveAt(fileListBox.SelectedIndices[i]);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Files are required only when adding. An account is required in both modes.
            if (addMode && fileListBox.Items.Count == 0)
            {
                MessageBox.Show("請選擇要上傳的檔案", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (accountComboBox.SelectedIndex == -1)
            {
                MessageBox.Show("請選擇上傳帳號", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The cast holds because only strings are ever added to the box.
            string account = (string)accountComboBox.SelectedItem;
            string label = labelTextBox.Text;
            string description = descriptionTextBox.Text;
            // An empty link is accepted and stored as an empty string.
            string uploadUrl = uploadUrlTextBox.Text.Trim();

            if (addMode)
            {
                List<uploadInstance> list = new List<uploadInstance>();
                foreach (string file in fileListBox.Items)
                {
                    // Name and size are read when OK is pressed. A file deleted since it was
                    // picked makes Length throw here.
                    FileInfo fi = new FileInfo(file);
                    uploadInstance ui = new uploadInstance(file, fi.Name, label, account, (int)uploadInstance.STATE.WAITING_FOR_START, fi.Length);
                    ui.Description = description;
                    ui.UploadUrl = uploadUrl;
                    // No links yet. They are compared when the queue is sorted by link, which
                    // needs a string rather than null.
                    ui.Url = "";
                    ui.RealUrl = "";
                    list.Add(ui);
                }
                uploadList = list;
            }
            else
            {
                // File path, name and size stay as they are; only these four fields are replaced,
                // in every job.
                foreach (uploadInstance ui in updateUploadList)
                {
                    ui.Label = label;
                    ui.Description = description;
                    ui.UploadAccount = account;
                    ui.UploadUrl = uploadUrl;
                }
            }

            // Closes the dialog with OK. The early returns above leave it open.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.fileListBox = new System.Windows.Forms.ListBox();
            this.addFileButton = new System.Windows.Forms.Button();
            this.removeFileButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.accountComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uploadUrlTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "檔案:";
            // 
            // fileListBox
            // 
            this.fileListBox.FormattingEnabled = true;
            this.fileListBox.HorizontalScrollbar = true;
            this.fileListBox.IntegralHeight = false;
            this.fileListBox.Location = new System.Drawing.Point(12, 30);
            this.fileListBox.Name = "fileListBox";
            this.fileListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.fileListBox.Size = new System.Drawing.Size(372, 112);
            this.fileListBox.TabIndex = 1;
            // 
            // addFileButton
            // 
            this.addFileButton.Location = new System.Drawing.Point(390, 30);
            this.addFileButton.Name = "addFileButton";
            this.addFileButton.Size = new System.Drawing.Size(75, 23);
            this.addFileButton.TabIndex = 2;
            this.addFileButton.Text = "加入...";
            this.addFileButton.UseVisualStyleBackColor = true;
            this.addFileButton.Click += new System.EventHandler(this.addFileButton_Click);
            // 
            // removeFileButton
            // 
            this.removeFileButton.Location = new System.Drawing.Point(390, 59);
            this.removeFileButton.Name = "removeFileButton";
            this.removeFileButton.Size = new System.Drawing.Size(75, 23);
            this.removeFileButton.TabIndex = 3;
            this.removeFileButton.Text = "移除";
            this.removeFileButton.UseVisualStyleBackColor = true;
            this.removeFileButton.Click += new System.EventHandler(this.removeFileButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 157);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "帳號:";
            // 
            // accountComboBox
            // 
            this.accountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountComboBox.FormattingEnabled = true;
            this.accountComboBox.Location = new System.Drawing.Point(90, 154);
            this.accountComboBox.Name = "accountComboBox";
            this.accountComboBox.Size = new System.Drawing.Size(375, 20);
            this.accountComboBox.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 187);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "標籤:";
            // 
            // labelTextBox
            // 
            this.labelTextBox.Location = new System.Drawing.Point(90, 184);
            this.labelTextBox.Name = "labelTextBox";
            this.labelTextBox.Size = new System.Drawing.Size(375, 21);
            this.labelTextBox.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 217);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "目標資料夾:";
            // 
            // uploadUrlTextBox
            // 
            this.uploadUrlTextBox.Location = new System.Drawing.Point(90, 214);
            this.uploadUrlTextBox.Name = "uploadUrlTextBox";
            this.uploadUrlTextBox.Size = new System.Drawing.Size(375, 21);
            this.uploadUrlTextBox.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label5.Location = new System.Drawing.Point(88, 240);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(233, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "資料夾連結, 空白則上傳到帳號的公開資料夾";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 266);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "描述:";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.Location = new System.Drawing.Point(90, 263);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionTextBox.Size = new System.Drawing.Size(375, 60);
            this.descriptionTextBox.TabIndex = 12;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(309, 335);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 13;
            this.okButton.Text = "確定";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(390, 335);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "所有檔案 (*.*)|*.*";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "選擇要上傳的檔案";
            // 
            // newUploadGUI
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(477, 370);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fileListBox);
            this.Controls.Add(this.addFileButton);
            this.Controls.Add(this.removeFileButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.accountComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uploadUrlTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newUploadGUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增上傳";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
