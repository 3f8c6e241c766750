/*
 * A modal dialog collects file links, one per line, and one account name. On OK it checks both,
 * turns each link into a deleteInstance marked waiting and named by its decoded last path segment,
 * then closes with DialogResult.OK. The caller reads the jobs through getDeleteInstanceList once
 * the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;

namespace SkyDriveManager
{
    /// <summary>
    /// Builds delete jobs from file page links, one per line, all for the one account typed in.
    /// </summary>
    public class newDeleteGUI : Form
    {
        private Label label1;
        private TextBox linkTextBox;
        private Label label2;
        private TextBox accountTextBox;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Replaced only when OK passes its checks, so a cancelled dialog returns an empty list.
        /// </summary>
        List<deleteInstance> deleteInstanceList = new List<deleteInstance>();

        public newDeleteGUI()
        {
            InitializeComponent();
        }

        public List<deleteInstance> getDeleteInstanceList()
        {
            return deleteInstanceList;
        }

        /// <summary>
        /// The last path segment of the link without its query part, URL-decoded.
        /// </summary>
        private static string getFileName(string link)
        {
            string path = link;
            int index = path.IndexOfAny(new char[] { '?', '#' });
            if (index != -1)
            {
                path = path.Substring(0, index);
            }
            path = path.TrimEnd('/');
            // With no '/', LastIndexOf gives -1, so the whole string is used.
            return HttpUtility.UrlDecode(path.Substring(path.LastIndexOf('/') + 1));
        }

        private void okButton_Click(object sender, EventArgs e)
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
            // Whitespace-only lines were dropped above, so blank input keeps the dialog open with
            // a warning.
            if (links.Count == 0)
            {
                MessageBox.Show("請輸入要刪除的檔案連結", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string account = accountTextBox.Text.Trim();
            if (account.Length == 0)
            {
                MessageBox.Show("請輸入帳號", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<deleteInstance> list = new List<deleteInstance>();
            foreach (string link in links)
            {
                list.Add(new deleteInstance(getFileName(link), account, (int)UploadStatus.等待中, link));
            }
            deleteInstanceList = list;
            // Setting DialogResult closes the modal dialog; the cancel button does this through
            // its own DialogResult.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.linkTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.accountTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "檔案連結 (一行一個):";
            // 
            // linkTextBox
            // 
            this.linkTextBox.AcceptsReturn = true;
            this.linkTextBox.Location = new System.Drawing.Point(12, 30);
            this.linkTextBox.Multiline = true;
            this.linkTextBox.Name = "linkTextBox";
            this.linkTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.linkTextBox.Size = new System.Drawing.Size(453, 150);
            this.linkTextBox.TabIndex = 1;
            this.linkTextBox.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "帳號:";
            // 
            // accountTextBox
            // 
            this.accountTextBox.Location = new System.Drawing.Point(90, 192);
            this.accountTextBox.Name = "accountTextBox";
            this.accountTextBox.Size = new System.Drawing.Size(375, 21);
            this.accountTextBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(309, 226);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "確定";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(390, 226);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // newDeleteGUI
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(477, 261);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.accountTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newDeleteGUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增刪除";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
