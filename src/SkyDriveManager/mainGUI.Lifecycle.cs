/*
 * Sets up the main window's working state and runs its lifetime. The constructor builds every
 * storage path from the executable's directory, restores the binary config, builds the panels and
 * then reloads the saved account and queue files. Depending on the config, it marks auto-login
 * accounts and requeues stopped or failed jobs, and only then starts the UI timer. Each tick polls
 * every panel's check method and, when auto-save is on, saves all lists once the interval has
 * passed. Closing stops the timer, asks every worker to stop and saves once more, while the start,
 * stop and restart commands act on whichever list view has focus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        /// <summary>
        /// Job queues behind the virtual list views. Adding to the upload or download queue goes
        /// with raising that view's VirtualListSize by the same count, as addDownload and addUpload
        /// do.
        /// </summary>
        List<uploadInstance> virtualUploadItemList = new List<uploadInstance>();
        List<uploadInstance> completedUploadedList = new List<uploadInstance>();
        List<downloadInstance> virtualDownloadItemList = new List<downloadInstance>();
        List<deleteInstance> virtualDeleteItemList = new List<deleteInstance>();
        List<accountInstance> accountInstanceList = new List<accountInstance>();
        List<ListViewItem> accountInstanceItem = new List<ListViewItem>();

        /// <summary>
        /// Cached rows for the log views; eventLog feeds myListView8, whose VirtualListSize
        /// ReportLogMessage keeps equal to its count.
        /// </summary>
        List<ListViewItem> accountLoginLogItem = new List<ListViewItem>();
        List<ListViewItem> uploadLogItem = new List<ListViewItem>();
        List<ListViewItem> completedUploadLogItem = new List<ListViewItem>();
        List<ListViewItem> downloadLogItem = new List<ListViewItem>();
        List<ListViewItem> deleteLogItem = new List<ListViewItem>();
        List<ListViewItem> eventLog = new List<ListViewItem>();

        /// <summary>
        /// Parallel lists: index i is the same file in both, its data in one and its cached row in
        /// the other, so every removal or rebuild touches both at the same index.
        /// </summary>
        List<fileInstance> virtualFileInstanceList = new List<fileInstance>();
        List<ListViewItem> virtualFileInstanceItemList = new List<ListViewItem>();
        /// <summary>
        /// Flat list of the browse tree's nodes, searched by the InstanceID of each node's
        /// folderInstance Tag; currentSelectedTreeNodeID is -1 when no folder is selected, which
        /// findTreeNode turns into null.
        /// </summary>
        List<TreeNode> treeNodeList = new List<TreeNode>();
        int treeNodeListCounter = 0;
        int currentSelectedTreeNodeID = -1;

        /// <summary>
        /// Each worker list is paired with a thread list; closing the form only calls requestStop
        /// on the workers and does not wait for their threads.
        /// </summary>
        List<Thread> uploadWorkerThreadList = new List<Thread>();
        List<SkyDriveUploadWorker> _uploadWorkerList = new List<SkyDriveUploadWorker>();
        List<Thread> downloadWorkerThreadList = new List<Thread>();
        List<SkyDriveDownloadWorker> _downloadWorkerList = new List<SkyDriveDownloadWorker>();
        List<Thread> deleteWorkerThreadList = new List<Thread>();
        List<SkyDriveDeleteWorker> _deleteWorkerList = new List<SkyDriveDeleteWorker>();
        List<Thread> loginThreadList = new List<Thread>();
        List<SkyDriveLoginWorker> loginWorkerList = new List<SkyDriveLoginWorker>();

        /// <summary>
        /// Next instance IDs; addDownload and addUpload hand out one per new job and then increment
        /// the counter.
        /// </summary>
        int uploadObjectCounter = 0;
        int completedUploadObjectCounter = 0;
        int downloadObjectCounter = 0;
        int deleteObjectCounter = 0;
        int accountObjectCounter = 0;

        int list1Index = -1;
        int list3Index = -1;
        int list5Index = -1;
        int list9Index = -1;
        int list11Index = -1;

        /// <summary>
        /// Sort direction for each column of the upload and completed-upload views; only the number
        /// columns start ascending.
        /// </summary>
        bool sortUploadNumAscending = true;
        bool sortUploadNameAscending = false;
        bool sortUploadAccountAscending = false;
        bool sortUploadUrlAscending = false;
        bool sortUploadRealUrlAscending = false;
        bool sortCompletedUploadNumAscending = true;
        bool sortCompletedUploadNameAscending = false;
        bool sortCompletedUploadAccountAscending = false;
        bool sortCompletedUploadUrlAscending = false;
        bool sortCompletedUploadRealUrlAscending = false;

        bool processing = false;
        bool savingUploadQueue = false;
        bool savingCompletedUploadQueue = false;
        bool savingDownloadQueue = false;
        bool savingDeleteQueue = false;
        bool list7KeyCheck = false;
        bool hide = false;
        FormWindowState prevState = FormWindowState.Normal;
        /// <summary>
        /// Set at construction, so the first auto-save comes one AutoSaveInterval after the window
        /// opens, not on the first tick.
        /// </summary>
        DateTime lastAutoSave = DateTime.Now;

        config _config = new config();
        string exeLocalPath;
        string configPath;
        string uploadQueuePath;
        string completedUploadQueuePath;
        string downloadQueuePath;
        string deleteQueuePath;
        string accountPath;
        accountInstance manageAccount;

        public mainGUI()
        {
            InitializeComponent();

            // All data files sit beside the executable, their paths formed by plain concatenation
            // onto the base directory.
            exeLocalPath = AppDomain.CurrentDomain.BaseDirectory;
            configPath = exeLocalPath + "config.dat";
            uploadQueuePath = exeLocalPath + "uploadQueue.xml";
            completedUploadQueuePath = exeLocalPath + "completedUploadQueue.xml";
            downloadQueuePath = exeLocalPath + "downloadQueue.xml";
            deleteQueuePath = exeLocalPath + "deleteQueue.xml";
            accountPath = exeLocalPath + "account.xml";

            // Without config.dat the default config built in the field initialiser stays in use.
            if (File.Exists(configPath))
            {
                using (FileStream fs = new FileStream(configPath, FileMode.Open))
                {
                    _config = (config)new BinaryFormatter().Deserialize(fs);
                }
            }

            // The panels are initialised before any saved file is loaded; each load runs only when
            // its file exists, so a first run starts with empty lists.
            initAccountPanel();
            initUploadPanel();
            initDownloadPanel();
            initDeletePanel();
            initManagePanel();

            if (File.Exists(accountPath)) loadAccounts();
            if (File.Exists(uploadQueuePath)) loadUploadQueue();
            if (File.Exists(completedUploadQueuePath)) loadCompletedUploadQueue();
            if (File.Exists(downloadQueuePath)) loadDownloadQueue();
            if (File.Exists(deleteQueuePath)) loadDeleteQueue();

            // Auto-login only sets status 4 on accounts flagged AutoLogin and redraws the list;
            // nothing is started in the constructor itself.
            if (_config.AutoLogin)
            {
                for (int i = 0; i < accountInstanceList.Count; i++)
                {
                    if (accountInstanceList[i].AutoLogin) accountInstanceList[i].Status = 4;
                }
                reformAccountList();
            }
            if (_config.AutoStart)
            {
                // As startAllJob: every job not queued, running or done is queued.
                foreach (uploadInstance item in virtualUploadItemList)
                    if (item.Status == (int)uploadInstance.STATE.FORBIDDEN || item.Status == (int)uploadInstance.STATE.ERROR) item.Status = (int)uploadInstance.STATE.WAITING_FOR_START;
                // Downloads follow the same requeue rule with their own states, while delete jobs
                // use the UploadStatus values.
                foreach (downloadInstance item in virtualDownloadItemList)
                    if (item.Status == (int)downloadInstance.STATE.FORBIDDEN || item.Status == (int)downloadInstance.STATE.ERROR) item.Status = (int)downloadInstance.STATE.WAITING_FOR_START;
                foreach (deleteInstance item in virtualDeleteItemList)
                    if (item.Status == (int)UploadStatus.停止 || item.Status == (int)UploadStatus.失敗) item.Status = (int)UploadStatus.等待中;
            }

            // The upload and download dialogs are built once and reused; addUpload reconfigures
            // the upload dialog before each showing.
            _newUploadGUI = new newUploadGUI();
            _newDownloadGUI = new newDownloadGUI();

            // Handlers attach last, so the first tick already sees the loaded lists.
            this.FormClosing += new FormClosingEventHandler(mainGUI_FormClosing);
            updateUITimer.Tick += new EventHandler(updateUITimer_Tick);
            updateUITimer.Start();
        }

        private void updateUITimer_Tick(object sender, EventArgs e)
        {
            checkLoginPanel();
            checkUploadPanel();
            checkDownloadPanel();
            checkDeletePanel();
            // Example: with AutoSaveInterval 5, a tick 5.0 minutes after the last save saves every
            // list and resets lastAutoSave to now; the ticks in between only refresh the panels.
            if (_config.AutoSave && DateTime.Now.Subtract(lastAutoSave).TotalMinutes >= _config.AutoSaveInterval)
            {
                lastAutoSave = DateTime.Now;
                saveAllQueues();
            }
        }

        /// <summary>
        /// Accounts are saved first, then each queue to its own file.
        /// </summary>
        private void saveAllQueues()
        {
            saveAccounts();
            saveUploadQueue();
            saveCompletedUploadQueue();
            saveDownloadQueue();
            saveDeleteQueue();
        }

        private void mainGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so no tick runs during shutdown; workers are only asked to
            // stop before saving, so the saved lists reflect this moment even if workers are still
            // finishing.
            updateUITimer.Stop();
            foreach (SkyDriveLoginWorker worker in loginWorkerList) worker.requestStop();
            foreach (SkyDriveUploadWorker worker in _uploadWorkerList) worker.requestStop();
            foreach (SkyDriveDownloadWorker worker in _downloadWorkerList) worker.requestStop();
            foreach (SkyDriveDeleteWorker worker in _deleteWorkerList) worker.requestStop();
            stopManageThread();
            saveAllQueues();
        }

        /// <summary>
        /// Bytes per second as the workers show a speed: MB/s above 1 MiB/s, else KB/s.
        /// </summary>
        private string getSpeedInStdFormat(double speed)
        {
            // Example: 2,097,152 B/s gives "2MB/s", while exactly 1,048,576 is not above the limit
            // and gives "1024KB/s".
            if (speed > 1024 * 1024)
                return Math.Round(speed / 1024 / 1024, 2) + "MB/s";
            return Math.Round(speed / 1024, 2) + "KB/s";
        }

        private void startJob()
        {
            // Only the focused list view decides; with none of the four focused, nothing happens.
            if (myListView5.Focused) startDown();
            else if (myListView3.Focused) startUp();
            else if (myListView1.Focused) startLogin();
            else if (myListView11.Focused) startDelete();
        }

        private void stopJob()
        {
            if (myListView5.Focused) stopDown();
            else if (myListView3.Focused) stopUp();
            else if (myListView1.Focused) stopLogin();
            else if (myListView11.Focused) stopDelete();
        }

        private void reStartJob()
        {
            // The delete view has no restart, and on the account view restart does the same as
            // start.
            if (myListView5.Focused) reStartDown();
            else if (myListView3.Focused) reStartUp();
            else if (myListView1.Focused) startLogin();
        }
    }
}
