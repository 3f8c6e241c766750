/*
 * Settings dialog that reads a config into its controls and writes an edited copy to disk.
 * setCurrentConfig fills every control from a config and remembers the target path. The
 * CheckedChanged handlers keep dependent controls enabled or disabled through updateEnabled. OK
 * reads every control back, with numbers going through valueOf, into a brand-new config,
 * serializes it with BinaryFormatter to that path, and only then publishes it through
 * getUpdateConfig. setCurrentConfig must run before OK can be pressed, since configPath is
 * otherwise null and the FileStream constructor throws.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SkyDriveManager
{
    /// <summary>
    /// Shows every setting of config. OK builds a new config through its property setters, so
    /// their limits apply, and writes it to the given path the way mainGUI reads it back. Cancel
    /// leaves the caller's config and the file alone.
    /// </summary>
    public class settingGUI : Form
    {
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Button okButton;
        private Button cancelButton;
        private Label label1;
        private TextBox downloadDirectoryTextBox;
        private Button browseButton;
        private Label label2;
        private NumericUpDown downloadModeNumericUpDown;
        private CheckBox autoStartCheckBox;
        private CheckBox autoLoginCheckBox;
        private CheckBox autoMoveCompleteUploadCheckBox;
        private CheckBox autoSaveCheckBox;
        private NumericUpDown autoSaveIntervalNumericUpDown;
        private Label label3;
        private Label label4;
        private NumericUpDown maxTimeoutNumericUpDown;
        private Label label5;
        private NumericUpDown maxRetryNumericUpDown;
        private Label label6;
        private NumericUpDown retryDelayNumericUpDown;
        private Label label7;
        private NumericUpDown downloadBufferNumericUpDown;
        private Label label8;
        private NumericUpDown uploadBufferNumericUpDown;
        private Label label9;
        private NumericUpDown maxDownloadThreadNumericUpDown;
        private Label label10;
        private NumericUpDown maxUploadThreadNumericUpDown;
        private CheckBox eachAccountCheckBox;
        private Label label11;
        private NumericUpDown totalMaxUploadThreadNumericUpDown;
        private Label label12;
        private NumericUpDown maxLoginThreadNumericUpDown;
        private Label label13;
        private NumericUpDown maxDeleteThreadNumericUpDown;
        private Label label14;
        private RadioButton noProxyRadioButton;
        private RadioButton systemProxyRadioButton;
        private RadioButton customProxyRadioButton;
        private Label label15;
        private TextBox proxyAddressTextBox;
        private Label label16;
        private TextBox proxyUserNameTextBox;
        private Label label17;
        private TextBox proxyPasswordTextBox;
        private Label label18;
        private TextBox proxyDomainTextBox;
        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Starts as a default config, so getUpdateConfig has something to return even if
        /// setCurrentConfig is never called.
        /// </summary>
        config currentConfig = new config();
        /// <summary>
        /// Stays null until a write in okButton_Click succeeds; getUpdateConfig treats null as
        /// "nothing accepted yet".
        /// </summary>
        config updateConfig;
        /// <summary>
        /// Set only by setCurrentConfig and used only as the write target in okButton_Click.
        /// </summary>
        string configPath;

        public settingGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the values of c; OK writes the new settings to path.
        /// </summary>
        public void setCurrentConfig(config c, string path)
        {
            // A null argument is replaced by a default config, so the property reads below always
            // have an object to read from.
            currentConfig = c == null ? new config() : c;
            configPath = path;

            downloadDirectoryTextBox.Text = currentConfig.DefaultDownloadDirectory ?? "";
            // Goes through setValue because assigning Value outside Minimum..Maximum throws
            // ArgumentOutOfRangeException.
            setValue(downloadModeNumericUpDown, currentConfig.DownloadMode);
            autoStartCheckBox.Checked = currentConfig.AutoStart;
            autoLoginCheckBox.Checked = currentConfig.AutoLogin;
            autoMoveCompleteUploadCheckBox.Checked = currentConfig.AutoMoveCompleteUpload;
            autoSaveCheckBox.Checked = currentConfig.AutoSave;
            setValue(autoSaveIntervalNumericUpDown, currentConfig.AutoSaveInterval);

            setValue(maxTimeoutNumericUpDown, currentConfig.MaxTimeout);
            setValue(maxRetryNumericUpDown, currentConfig.MaxRetry);
            setValue(retryDelayNumericUpDown, currentConfig.RetryDelay);
            setValue(downloadBufferNumericUpDown, currentConfig.MaxDownloadBufferSize);
            setValue(uploadBufferNumericUpDown, currentConfig.MaxUploadBufferSize);

            setValue(maxDownloadThreadNumericUpDown, currentConfig.MaxDownloadThread);
            setValue(maxUploadThreadNumericUpDown, currentConfig.MaxUploadThread);
            eachAccountCheckBox.Checked = currentConfig.EachAccount;
            setValue(totalMaxUploadThreadNumericUpDown, currentConfig.TotalMaxUploadThread);
            setValue(maxLoginThreadNumericUpDown, currentConfig.MaxLoginThread);
            setValue(maxDeleteThreadNumericUpDown, currentConfig.MaxDeleteThread);

            // Any mode other than 1 and 2 connects directly, as mode 0 does.
            if (currentConfig.ProxyMode == 1)
                systemProxyRadioButton.Checked = true;
            else if (currentConfig.ProxyMode == 2)
                customProxyRadioButton.Checked = true;
            else
                noProxyRadioButton.Checked = true;
            proxyAddressTextBox.Text = currentConfig.ProxyAddress ?? "";
            proxyUserNameTextBox.Text = currentConfig.ProxyUserName ?? "";
            proxyPasswordTextBox.Text = currentConfig.ProxyPassword ?? "";
            proxyDomainTextBox.Text = currentConfig.ProxyDomain ?? "";

            // Must run explicitly: if a checkbox keeps its designer value (unchecked), no
            // CheckedChanged fires, and the dependent controls would keep the wrong enabled state.
            updateEnabled();
        }

        /// <summary>
        /// The new config after OK; before that, the one given to setCurrentConfig.
        /// </summary>
        public config getUpdateConfig()
        {
            // Before OK this is the caller's own object (or the default made for a null argument),
            // not a copy.
            return updateConfig == null ? currentConfig : updateConfig;
        }

        /// <summary>
        /// A saved value outside the control's range widens the range, so it is kept as it is.
        /// </summary>
        private static void setValue(NumericUpDown n, int value)
        {
            // The bounds are widened before Value is set, because Value is checked against them.
            // For example, a saved MaxRetry of 150 raises the box's Maximum from 100 to 150, so
            // valueOf's clamp later lets 150 through unchanged.
            if (value < n.Minimum) n.Minimum = value;
            if (value > n.Maximum) n.Maximum = value;
            n.Value = value;
        }

        /// <summary>
        /// The number typed in the box, kept within its range. Mono's NumericUpDown misses the first
        /// edit of a box whose text it never had to change (a value equal to its start value 0,
        /// such as retries or download mode) and then keeps the old Value, so the text is read here.
        /// </summary>
        private static int valueOf(NumericUpDown n)
        {
            decimal d;
            // Parsing uses the current culture and NumberStyles.Number, so group separators and a
            // decimal point are accepted. For example, "12.7" becomes Value 12.7 and the int cast
            // below truncates it to 12.
            if (decimal.TryParse(n.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
            {
                // Out-of-range text is pinned to the bounds: typing 5000 in the timeout box
                // (maximum 3600) yields 3600.
                if (d < n.Minimum) d = n.Minimum;
                if (d > n.Maximum) d = n.Maximum;
                n.Value = d;
            }
            // Text that does not parse, such as empty or letters, leaves Value as it was, so the
            // last valid number is returned.
            return (int)n.Value;
        }

        /// <summary>
        /// Disabling only blocks editing. okButton_Click still reads the interval, total-upload and
        /// proxy boxes, so their values are saved even while greyed out.
        /// </summary>
        private void updateEnabled()
        {
            autoSaveIntervalNumericUpDown.Enabled = autoSaveCheckBox.Checked;
            totalMaxUploadThreadNumericUpDown.Enabled = eachAccountCheckBox.Checked;
            bool custom = customProxyRadioButton.Checked;
            proxyAddressTextBox.Enabled = custom;
            proxyUserNameTextBox.Enabled = custom;
            proxyPasswordTextBox.Enabled = custom;
            proxyDomainTextBox.Enabled = custom;
        }

        private void autoSaveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabled();
        }

        private void eachAccountCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabled();
        }

        /// <summary>
        /// Shared by all three proxy radios; one switch fires it for both the unchecked and the
        /// newly checked button, and the repeated call is harmless.
        /// </summary>
        private void proxyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabled();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // Only an existing directory is preselected; otherwise the dialog keeps whatever
            // selection it already had.
            if (Directory.Exists(downloadDirectoryTextBox.Text))
            {
                folderBrowserDialog1.SelectedPath = downloadDirectoryTextBox.Text;
            }
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string dir = folderBrowserDialog1.SelectedPath;
                // A trailing separator is added, so C:\Downloads becomes C:\Downloads\ while C:\
                // stays as it is. Text typed by hand is saved exactly as typed.
                if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    dir += Path.DirectorySeparatorChar;
                }
                downloadDirectoryTextBox.Text = dir;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A fresh object is built instead of editing currentConfig, so a failed write or a
            // Cancel leaves the caller's config untouched.
            config c = new config();
            c.DefaultDownloadDirectory = downloadDirectoryTextBox.Text;
            c.DownloadMode = valueOf(downloadModeNumericUpDown);
            c.AutoStart = autoStartCheckBox.Checked;
            c.AutoLogin = autoLoginCheckBox.Checked;
            c.AutoMoveCompleteUpload = autoMoveCompleteUploadCheckBox.Checked;
            c.AutoSave = autoSaveCheckBox.Checked;
            c.AutoSaveInterval = valueOf(autoSaveIntervalNumericUpDown);

            c.MaxTimeout = valueOf(maxTimeoutNumericUpDown);
            c.MaxRetry = valueOf(maxRetryNumericUpDown);
            c.RetryDelay = valueOf(retryDelayNumericUpDown);
            c.MaxDownloadBufferSize = valueOf(downloadBufferNumericUpDown);
            c.MaxUploadBufferSize = valueOf(uploadBufferNumericUpDown);

            c.MaxDownloadThread = valueOf(maxDownloadThreadNumericUpDown);
            c.MaxUploadThread = valueOf(maxUploadThreadNumericUpDown);
            c.EachAccount = eachAccountCheckBox.Checked;
            c.TotalMaxUploadThread = valueOf(totalMaxUploadThreadNumericUpDown);
            c.MaxLoginThread = valueOf(maxLoginThreadNumericUpDown);
            c.MaxDeleteThread = valueOf(maxDeleteThreadNumericUpDown);

            // Mirrors the mapping in setCurrentConfig, so modes 1 and 2 round-trip. A saved mode
            // such as 5 is shown as no proxy and written back as 0.
            if (systemProxyRadioButton.Checked)
                c.ProxyMode = 1;
            else if (customProxyRadioButton.Checked)
                c.ProxyMode = 2;
            else
                c.ProxyMode = 0;
            // The proxy fields are stored whatever mode is chosen, so switching back to the custom
            // proxy later still finds them.
            c.ProxyAddress = proxyAddressTextBox.Text;
            c.ProxyUserName = proxyUserNameTextBox.Text;
            c.ProxyPassword = proxyPasswordTextBox.Text;
            c.ProxyDomain = proxyDomainTextBox.Text;

            // FileMode.Create truncates an existing file. The write comes before updateConfig and
            // DialogResult, so an exception here leaves nothing accepted and the dialog open.
            using (FileStream fs = new FileStream(configPath, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, c);
            }

            updateConfig = c;
            // Setting DialogResult closes the dialog when it was opened with ShowDialog; Cancel
            // needs no handler because the designer gives that button DialogResult.Cancel.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The Minimum and Maximum set here are the ranges valueOf clamps to and setValue may
        /// widen. AcceptButton sends Enter to okButton_Click, and CancelButton lets Esc close the
        /// dialog without writing anything.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.downloadDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.downloadModeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.autoStartCheckBox = new System.Windows.Forms.CheckBox();
            this.autoLoginCheckBox = new System.Windows.Forms.CheckBox();
            this.autoMoveCompleteUploadCheckBox = new System.Windows.Forms.CheckBox();
            this.autoSaveCheckBox = new System.Windows.Forms.CheckBox();
            this.autoSaveIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.maxTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.maxRetryNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.retryDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.downloadBufferNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.uploadBufferNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.maxDownloadThreadNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.maxUploadThreadNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.eachAccountCheckBox = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.totalMaxUploadThreadNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.maxLoginThreadNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.maxDeleteThreadNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.noProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.systemProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.customProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.proxyAddressTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.proxyUserNameTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.proxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.proxyDomainTextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downloadModeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRetryNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retryDelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadBufferNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadBufferNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDownloadThreadNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxUploadThreadNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalMaxUploadThreadNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLoginThreadNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDeleteThreadNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(410, 260);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.downloadDirectoryTextBox);
            this.tabPage1.Controls.Add(this.browseButton);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.downloadModeNumericUpDown);
            this.tabPage1.Controls.Add(this.autoStartCheckBox);
            this.tabPage1.Controls.Add(this.autoLoginCheckBox);
            this.tabPage1.Controls.Add(this.autoMoveCompleteUploadCheckBox);
            this.tabPage1.Controls.Add(this.autoSaveCheckBox);
            this.tabPage1.Controls.Add(this.autoSaveIntervalNumericUpDown);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(402, 234);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "一般";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.maxTimeoutNumericUpDown);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.maxRetryNumericUpDown);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.retryDelayNumericUpDown);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.downloadBufferNumericUpDown);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.uploadBufferNumericUpDown);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(402, 234);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "連線";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.maxDownloadThreadNumericUpDown);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.maxUploadThreadNumericUpDown);
            this.tabPage3.Controls.Add(this.eachAccountCheckBox);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.totalMaxUploadThreadNumericUpDown);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.maxLoginThreadNumericUpDown);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.maxDeleteThreadNumericUpDown);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(402, 234);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "執行緒";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.noProxyRadioButton);
            this.tabPage4.Controls.Add(this.systemProxyRadioButton);
            this.tabPage4.Controls.Add(this.customProxyRadioButton);
            this.tabPage4.Controls.Add(this.label15);
            this.tabPage4.Controls.Add(this.proxyAddressTextBox);
            this.tabPage4.Controls.Add(this.label16);
            this.tabPage4.Controls.Add(this.proxyUserNameTextBox);
            this.tabPage4.Controls.Add(this.label17);
            this.tabPage4.Controls.Add(this.proxyPasswordTextBox);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.proxyDomainTextBox);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(402, 234);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "代理伺服器";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(266, 284);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "確定";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(347, 284);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "預設下載資料夾:";
            // 
            // downloadDirectoryTextBox
            // 
            this.downloadDirectoryTextBox.Location = new System.Drawing.Point(14, 33);
            this.downloadDirectoryTextBox.Name = "downloadDirectoryTextBox";
            this.downloadDirectoryTextBox.Size = new System.Drawing.Size(290, 21);
            this.downloadDirectoryTextBox.TabIndex = 1;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(310, 32);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "瀏覽...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "下載模式:";
            // 
            // downloadModeNumericUpDown
            // 
            this.downloadModeNumericUpDown.Location = new System.Drawing.Point(150, 69);
            this.downloadModeNumericUpDown.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.downloadModeNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.downloadModeNumericUpDown.Name = "downloadModeNumericUpDown";
            this.downloadModeNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.downloadModeNumericUpDown.TabIndex = 4;
            // 
            // autoStartCheckBox
            // 
            this.autoStartCheckBox.AutoSize = true;
            this.autoStartCheckBox.Location = new System.Drawing.Point(14, 104);
            this.autoStartCheckBox.Name = "autoStartCheckBox";
            this.autoStartCheckBox.Size = new System.Drawing.Size(126, 16);
            this.autoStartCheckBox.TabIndex = 5;
            this.autoStartCheckBox.Text = "啟動後自動開始工作";
            this.autoStartCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoLoginCheckBox
            // 
            this.autoLoginCheckBox.AutoSize = true;
            this.autoLoginCheckBox.Location = new System.Drawing.Point(14, 128);
            this.autoLoginCheckBox.Name = "autoLoginCheckBox";
            this.autoLoginCheckBox.Size = new System.Drawing.Size(126, 16);
            this.autoLoginCheckBox.TabIndex = 6;
            this.autoLoginCheckBox.Text = "啟動後自動登入帳號";
            this.autoLoginCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoMoveCompleteUploadCheckBox
            // 
            this.autoMoveCompleteUploadCheckBox.AutoSize = true;
            this.autoMoveCompleteUploadCheckBox.Location = new System.Drawing.Point(14, 152);
            this.autoMoveCompleteUploadCheckBox.Name = "autoMoveCompleteUploadCheckBox";
            this.autoMoveCompleteUploadCheckBox.Size = new System.Drawing.Size(162, 16);
            this.autoMoveCompleteUploadCheckBox.TabIndex = 7;
            this.autoMoveCompleteUploadCheckBox.Text = "上傳完成後移到已完成列表";
            this.autoMoveCompleteUploadCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoSaveCheckBox
            // 
            this.autoSaveCheckBox.AutoSize = true;
            this.autoSaveCheckBox.Location = new System.Drawing.Point(14, 178);
            this.autoSaveCheckBox.Name = "autoSaveCheckBox";
            this.autoSaveCheckBox.Size = new System.Drawing.Size(102, 16);
            this.autoSaveCheckBox.TabIndex = 8;
            this.autoSaveCheckBox.Text = "自動儲存, 每隔";
            this.autoSaveCheckBox.UseVisualStyleBackColor = true;
            this.autoSaveCheckBox.CheckedChanged += new System.EventHandler(this.autoSaveCheckBox_CheckedChanged);
            // 
            // autoSaveIntervalNumericUpDown
            // 
            this.autoSaveIntervalNumericUpDown.Location = new System.Drawing.Point(150, 176);
            this.autoSaveIntervalNumericUpDown.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.autoSaveIntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoSaveIntervalNumericUpDown.Name = "autoSaveIntervalNumericUpDown";
            this.autoSaveIntervalNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.autoSaveIntervalNumericUpDown.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(236, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "分鐘";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "逾時 (秒):";
            // 
            // maxTimeoutNumericUpDown
            // 
            this.maxTimeoutNumericUpDown.Location = new System.Drawing.Point(150, 15);
            this.maxTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.maxTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxTimeoutNumericUpDown.Name = "maxTimeoutNumericUpDown";
            this.maxTimeoutNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxTimeoutNumericUpDown.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "重試次數:";
            // 
            // maxRetryNumericUpDown
            // 
            this.maxRetryNumericUpDown.Location = new System.Drawing.Point(150, 43);
            this.maxRetryNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxRetryNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.maxRetryNumericUpDown.Name = "maxRetryNumericUpDown";
            this.maxRetryNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxRetryNumericUpDown.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "重試間隔 (秒):";
            // 
            // retryDelayNumericUpDown
            // 
            this.retryDelayNumericUpDown.Location = new System.Drawing.Point(150, 71);
            this.retryDelayNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.retryDelayNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.retryDelayNumericUpDown.Name = "retryDelayNumericUpDown";
            this.retryDelayNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.retryDelayNumericUpDown.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "下載緩衝區 (KB):";
            // 
            // downloadBufferNumericUpDown
            // 
            this.downloadBufferNumericUpDown.Location = new System.Drawing.Point(150, 99);
            this.downloadBufferNumericUpDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.downloadBufferNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.downloadBufferNumericUpDown.Name = "downloadBufferNumericUpDown";
            this.downloadBufferNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.downloadBufferNumericUpDown.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 129);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "上傳緩衝區 (KB):";
            // 
            // uploadBufferNumericUpDown
            // 
            this.uploadBufferNumericUpDown.Location = new System.Drawing.Point(150, 127);
            this.uploadBufferNumericUpDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.uploadBufferNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uploadBufferNumericUpDown.Name = "uploadBufferNumericUpDown";
            this.uploadBufferNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.uploadBufferNumericUpDown.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "下載執行緒上限:";
            // 
            // maxDownloadThreadNumericUpDown
            // 
            this.maxDownloadThreadNumericUpDown.Location = new System.Drawing.Point(150, 15);
            this.maxDownloadThreadNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.maxDownloadThreadNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxDownloadThreadNumericUpDown.Name = "maxDownloadThreadNumericUpDown";
            this.maxDownloadThreadNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxDownloadThreadNumericUpDown.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "上傳執行緒上限:";
            // 
            // maxUploadThreadNumericUpDown
            // 
            this.maxUploadThreadNumericUpDown.Location = new System.Drawing.Point(150, 43);
            this.maxUploadThreadNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.maxUploadThreadNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxUploadThreadNumericUpDown.Name = "maxUploadThreadNumericUpDown";
            this.maxUploadThreadNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxUploadThreadNumericUpDown.TabIndex = 3;
            // 
            // eachAccountCheckBox
            // 
            this.eachAccountCheckBox.AutoSize = true;
            this.eachAccountCheckBox.Location = new System.Drawing.Point(14, 73);
            this.eachAccountCheckBox.Name = "eachAccountCheckBox";
            this.eachAccountCheckBox.Size = new System.Drawing.Size(186, 16);
            this.eachAccountCheckBox.TabIndex = 4;
            this.eachAccountCheckBox.Text = "上傳執行緒上限按每個帳號計算";
            this.eachAccountCheckBox.UseVisualStyleBackColor = true;
            this.eachAccountCheckBox.CheckedChanged += new System.EventHandler(this.eachAccountCheckBox_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 101);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 12);
            this.label11.TabIndex = 5;
            this.label11.Text = "總上傳執行緒上限:";
            // 
            // totalMaxUploadThreadNumericUpDown
            // 
            this.totalMaxUploadThreadNumericUpDown.Location = new System.Drawing.Point(150, 99);
            this.totalMaxUploadThreadNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.totalMaxUploadThreadNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.totalMaxUploadThreadNumericUpDown.Name = "totalMaxUploadThreadNumericUpDown";
            this.totalMaxUploadThreadNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.totalMaxUploadThreadNumericUpDown.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 129);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 12);
            this.label12.TabIndex = 7;
            this.label12.Text = "登入執行緒上限:";
            // 
            // maxLoginThreadNumericUpDown
            // 
            this.maxLoginThreadNumericUpDown.Location = new System.Drawing.Point(150, 127);
            this.maxLoginThreadNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.maxLoginThreadNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxLoginThreadNumericUpDown.Name = "maxLoginThreadNumericUpDown";
            this.maxLoginThreadNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxLoginThreadNumericUpDown.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 157);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 12);
            this.label13.TabIndex = 9;
            this.label13.Text = "刪除執行緒上限:";
            // 
            // maxDeleteThreadNumericUpDown
            // 
            this.maxDeleteThreadNumericUpDown.Location = new System.Drawing.Point(150, 155);
            this.maxDeleteThreadNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.maxDeleteThreadNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxDeleteThreadNumericUpDown.Name = "maxDeleteThreadNumericUpDown";
            this.maxDeleteThreadNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxDeleteThreadNumericUpDown.TabIndex = 10;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 190);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(227, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "超過 20 的下載/上傳執行緒上限會存成 20";
            // 
            // noProxyRadioButton
            // 
            this.noProxyRadioButton.AutoSize = true;
            this.noProxyRadioButton.Location = new System.Drawing.Point(14, 15);
            this.noProxyRadioButton.Name = "noProxyRadioButton";
            this.noProxyRadioButton.Size = new System.Drawing.Size(89, 16);
            this.noProxyRadioButton.TabIndex = 0;
            this.noProxyRadioButton.Text = "不使用 Proxy";
            this.noProxyRadioButton.UseVisualStyleBackColor = true;
            this.noProxyRadioButton.CheckedChanged += new System.EventHandler(this.proxyRadioButton_CheckedChanged);
            // 
            // systemProxyRadioButton
            // 
            this.systemProxyRadioButton.AutoSize = true;
            this.systemProxyRadioButton.Location = new System.Drawing.Point(14, 39);
            this.systemProxyRadioButton.Name = "systemProxyRadioButton";
            this.systemProxyRadioButton.Size = new System.Drawing.Size(137, 16);
            this.systemProxyRadioButton.TabIndex = 1;
            this.systemProxyRadioButton.Text = "使用系統的 Proxy 設定";
            this.systemProxyRadioButton.UseVisualStyleBackColor = true;
            this.systemProxyRadioButton.CheckedChanged += new System.EventHandler(this.proxyRadioButton_CheckedChanged);
            // 
            // customProxyRadioButton
            // 
            this.customProxyRadioButton.AutoSize = true;
            this.customProxyRadioButton.Location = new System.Drawing.Point(14, 63);
            this.customProxyRadioButton.Name = "customProxyRadioButton";
            this.customProxyRadioButton.Size = new System.Drawing.Size(101, 16);
            this.customProxyRadioButton.TabIndex = 2;
            this.customProxyRadioButton.Text = "使用下列 Proxy:";
            this.customProxyRadioButton.UseVisualStyleBackColor = true;
            this.customProxyRadioButton.CheckedChanged += new System.EventHandler(this.proxyRadioButton_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(32, 94);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "位址:";
            // 
            // proxyAddressTextBox
            // 
            this.proxyAddressTextBox.Location = new System.Drawing.Point(120, 91);
            this.proxyAddressTextBox.Name = "proxyAddressTextBox";
            this.proxyAddressTextBox.Size = new System.Drawing.Size(264, 21);
            this.proxyAddressTextBox.TabIndex = 4;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(32, 122);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "使用者名稱:";
            // 
            // proxyUserNameTextBox
            // 
            this.proxyUserNameTextBox.Location = new System.Drawing.Point(120, 119);
            this.proxyUserNameTextBox.Name = "proxyUserNameTextBox";
            this.proxyUserNameTextBox.Size = new System.Drawing.Size(264, 21);
            this.proxyUserNameTextBox.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(32, 150);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 12);
            this.label17.TabIndex = 7;
            this.label17.Text = "密碼:";
            // 
            // proxyPasswordTextBox
            // 
            this.proxyPasswordTextBox.Location = new System.Drawing.Point(120, 147);
            this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
            this.proxyPasswordTextBox.PasswordChar = '*';
            this.proxyPasswordTextBox.Size = new System.Drawing.Size(264, 21);
            this.proxyPasswordTextBox.TabIndex = 8;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(32, 178);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 12);
            this.label18.TabIndex = 9;
            this.label18.Text = "網域:";
            // 
            // proxyDomainTextBox
            // 
            this.proxyDomainTextBox.Location = new System.Drawing.Point(120, 175);
            this.proxyDomainTextBox.Name = "proxyDomainTextBox";
            this.proxyDomainTextBox.Size = new System.Drawing.Size(264, 21);
            this.proxyDomainTextBox.TabIndex = 10;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "選擇預設下載資料夾";
            // 
            // settingGUI
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(434, 319);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "settingGUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downloadModeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRetryNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retryDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadBufferNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadBufferNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDownloadThreadNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxUploadThreadNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalMaxUploadThreadNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLoginThreadNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDeleteThreadNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
