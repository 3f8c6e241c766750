/*
 * Runs the upload side of the main docked window. The upload queue is a virtual list view
 * (myListView3) backed by virtualUploadItemList, and a second virtual view (myListView4) shows the
 * event log of the selected upload. Upload workers report progress, messages, data changes and
 * completion through callbacks. Each callback re-runs itself on the UI thread through Invoke,
 * finds the upload by its InstanceID and updates it in place. On completion the worker is also
 * removed from the paired thread and worker lists, and the entry is deleted, moved to the
 * completed list or kept, before the queue is saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Linq;
using generalComponents;
using WeifenLuo.WinFormsUI.Docking;

namespace SkyDriveManager
{
    public partial class mainGUI : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Public so other code holding this form can reach the new-upload dialog instance; nothing
        /// in this region assigns it.
        /// </summary>
        public newUploadGUI _newUploadGUI;

        /// <summary>
        /// Window controls follow. In the upload code below, myListView3 is the upload queue,
        /// myListView4 is the selected upload's log, and myListView9 grows as finished uploads move
        /// into completedUploadedList.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripContainer toolStripContainer1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private SplitContainer splitContainer1;
        private TextBox passwordTextBox;
        private Label label2;
        private TextBox accountTextBox;
        private Label label1;
        private SplitContainer splitContainer2;
        private myListView myListView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private myListView myListView2;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private TabPage tabPage4;
        private SplitContainer splitContainer3;
        private ListBox listBox1;
        private SplitContainer splitContainer5;
        private SplitContainer splitContainer6;
        private myListView myListView5;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ListBox listBox2;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private ColumnHeader columnHeader26;
        private myListView myListView6;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader28;
        private System.Windows.Forms.Timer updateUITimer;
        private TextBox descriptionTextBox;
        private Label label3;
        private ColumnHeader columnHeader29;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private ImageList imageList1;
        private ToolStripStatusLabel statusLabel;
        private ToolStripStatusLabel manageLabel;
        private ToolStripStatusLabel totalUploadLabel;
        private ToolStripStatusLabel totalDownloadLabel;
        private ColumnHeader columnHeader32;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem selectallToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem restartToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem moveupToolStripMenuItem;
        private ToolStripMenuItem movedownToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem selectallToolStripMenuItem1;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem addressToolStripMenuItem;
        private ToolStripMenuItem addressPlusNameToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem hideToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem startallToolStripMenuItem;
        private ToolStripMenuItem stopallToolStripMenuItem;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStrip toolStrip2;
        private ToolStripButton addAccountToolStripButton;
        private ToolStripButton modifyAccountToolStripButton;
        private ToolStripButton delAccountToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton loginToolStripButton;
        private ToolStripButton useSessionToolStripButton;
        private ToolStripSeparator toolStripSeparator5;
        private SplitContainer splitContainer7;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton10;
        private ToolStrip toolStrip4;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripButton toolStripButton16;
        private ToolStripSeparator toolStripSeparator8;
        private PictureBox pictureBox1;
        private ToolStripButton toolStripButton18;
        private ToolStripButton toolStripButton19;
        private ToolStripButton toolStripButton20;
        private ToolStripButton toolStripButton21;
        private Label label4;
        private PictureBox pictureBox2;
        private SplitContainer splitContainer8;
        private ImageList imageList2;
        private Label label5;
        private myTreeView myTreeView1;
        private Panel panel1;
        private TextBox urlTextBox;
        private Label label6;
        private myListView myListView7;
        private myListView myListView8;
        private Button browseBtn;
        private TextBox textBox2;
        private PictureBox pictureBox3;
        private ToolStripButton toolStripButton17;
        private ToolStripButton toolStripButton22;
        private ToolStripSplitButton toolStripSplitButton3;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private ComboBox comboBox1;
        private Label label7;
        private ColumnHeader columnHeader34;
        private ColumnHeader columnHeader35;
        private TabControl tabControl2;
        private TabPage tabPage5;
        private SplitContainer splitContainer4;
        private myListView myListView3;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader31;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader30;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader33;
        private myListView myListView4;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private TabPage tabPage6;
        private ColumnHeader columnHeader36;
        private SplitContainer splitContainer9;
        private myListView myListView9;
        private myListView myListView10;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem toolStripMenuItem28;
        private ContextMenuStrip contextMenuStrip6;
        private ToolStripMenuItem toolStripMenuItem29;
        private ColumnHeader columnHeader37;
        private ColumnHeader columnHeader38;
        private ColumnHeader columnHeader39;
        private ColumnHeader columnHeader40;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ContextMenuStrip contextMenuStrip7;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private TabPage tabPage7;
        private SplitContainer splitContainer10;
        private myListView myListView11;
        private myListView myListView12;
        private ContextMenuStrip contextMenuStrip8;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripSplitButton toolStripSplitButton4;
        private ToolStripMenuItem toolStripMenuItem43;
        private ToolStripSplitButton toolStripSplitButton5;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripMenuItem toolStripMenuItem46;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel1;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem folderToolStripMenuItem;
        private ToolStripMenuItem uploadToolStripMenuItem;
        private ToolStripMenuItem downloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;

        /// <summary>
        /// Delegate instances and worker state for the delete, manage and download paths, kept as
        /// fields so each callback can build the delegate it hands to Invoke.
        /// </summary>
        deleteMessageDelegate deleteMessage;
        deleteCompletedDelegate deleteCompleted;
        /// <summary>
        /// The manage worker and the thread that runs it are kept side by side so the form can
        /// reach both.
        /// </summary>
        SkyDriveManageWorker skyDriveManageWorker;
        Thread skyDriveManageWorkerThread;
        returnFolderList _returnFolderList;
        returnFileList _returnFileList;
        processComplete _processComplete;
        reportLogMessage _reportLogMessage;
        renameFolder _renameFolder;
        renameFile _renameFile;
        deleteFolder _deleteFolder;
        deleteFile _deleteFile;
        receiveRealLink _receiveRealLink;
        reportAccountSpace _reportAccountSpace;
        reportLoginMessage _reportLoginMessage;
        returnCookieSession _returnCookieSession;
        returnHomeUrl _returnHomeUrl;
        completedLogin _completedLogin;
        /// <summary>
        /// Finish time kept by the form; the upload completion code writes its own EndTime string
        /// onto the upload item instead of using this field.
        /// </summary>
        DateTime endTime;
        newDownloadGUI _newDownloadGUI;
        downloadProgressDelegate downloadProgress;
        downloadMessageDelegate downloadMessage;
        downloadDataUpdateDelegate downloadDataUpdate;
        downloadCompletedDelegate downloadCompleted;

        #region upload
        /// <summary>
        /// Delegate fields the matching upload callbacks reassign before marshaling themselves onto
        /// the UI thread; they hold no state between calls.
        /// </summary>
        uploadProgressDelegate uploadProgress;
        uploadMessageDelegate uploadMessage;
        uploadDataUpdateDelegate uploadDataUpdate;
        uploadCompletedDelegate uploadCompleted;
        /// <summary>
        /// Wires the upload queue view, the log view and the copy menu items to their handlers. Run
        /// it once, because each call adds another subscription and a handler would then fire once
        /// per call.
        /// </summary>
        void initUploadPanel()
        {
            // Both upload views are virtual, so rows come only from RetrieveVirtualItem and
            // nothing is ever added to their Items collections.
            myListView3.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView3_RetrieveVirtualItem);
            myListView3.SelectedIndexChanged += new EventHandler(myListView3_SelectedIndexChanged);
            myListView3.DoubleClick += new EventHandler(myListView3_DoubleClick);
            myListView3.ColumnClick += new ColumnClickEventHandler(myListView3_ColumnClick);

            myListView4.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView4_RetrieveVirtualItem);

            // Sets up the completed-uploads panel alongside the active queue.
            initCompletedUploadPanel();

            toolStripMenuItem26.Click += new EventHandler(toolStripMenuItem26_Click);
            toolStripMenuItem27.Click += new EventHandler(toolStripMenuItem27_Click);
            toolStripMenuItem31.Click += new EventHandler(toolStripMenuItem31_Click);
            toolStripMenuItem45.Click += new EventHandler(toolStripMenuItem45_Click);
            toolStripMenuItem46.Click += new EventHandler(toolStripMenuItem46_Click);
        }
        /// <summary>
        /// Copies one line per selected upload in the form account|Url|FileName, each ending with
        /// CRLF. Nothing is copied unless the queue view has focus, so the menu does nothing when
        /// opened from another control.
        /// </summary>
        private void toolStripMenuItem45_Click(object sender, EventArgs e)
        {
            if (myListView3.Focused)
            {
                StringBuilder sb = new StringBuilder();
                // Selected indices are positions in the view, which match positions in
                // virtualUploadItemList because the virtual view reads that list directly by
                // index.
                ListView.SelectedIndexCollection collection = myListView3.SelectedIndices;
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    sb.Append(virtualUploadItemList[index].UploadAccount).Append("|").Append(virtualUploadItemList[index].Url).Append("|").Append(virtualUploadItemList[index].FileName).Append("\r\n");
                }
                // Passing true asks Windows to keep the text on the clipboard after the program
                // exits. If nothing is selected, an empty string is placed there.
                Clipboard.SetDataObject(sb.ToString(), true);
            }
        }
        /// <summary>
        /// Copies the FileName of each selected upload, one per CRLF-terminated line, only while
        /// the queue view has focus.
        /// </summary>
        private void toolStripMenuItem31_Click(object sender, EventArgs e)
        {
            if (myListView3.Focused)
            {
                StringBuilder sb = new StringBuilder();
                ListView.SelectedIndexCollection collection = myListView3.SelectedIndices;
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    sb.Append(virtualUploadItemList[index].FileName).Append("\r\n");
                }
                Clipboard.SetDataObject(sb.ToString(), true);
            }
        }
        /// <summary>
        /// Copies the UploadUrl of each selected upload, which UploadDataUpdate fills in when a
        /// worker reports update type 5.
        /// </summary>
        private void toolStripMenuItem27_Click(object sender, EventArgs e)
        {
            if (myListView3.Focused)
            {
                StringBuilder sb = new StringBuilder();
                ListView.SelectedIndexCollection collection = myListView3.SelectedIndices;
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    sb.Append(virtualUploadItemList[index].UploadUrl).Append("\r\n");
                }
                Clipboard.SetDataObject(sb.ToString(), true);
            }
        }
        /// <summary>
        /// Copies the Description of each selected upload, one per line, only while the queue view
        /// has focus.
        /// </summary>
        private void toolStripMenuItem26_Click(object sender, EventArgs e)
        {
            if (myListView3.Focused)
            {
                StringBuilder sb = new StringBuilder();
                ListView.SelectedIndexCollection collection = myListView3.SelectedIndices;
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    sb.Append(virtualUploadItemList[index].Description).Append("\r\n");
                }
                Clipboard.SetDataObject(sb.ToString(), true);
            }
        }

        /// <summary>
        /// Re-sorts the backing list when the header of column 0, 2, 4, 9 or 10 is clicked, by ID,
        /// file name, account, Url or RealUrl. Clicks on other columns do nothing. Each sortable
        /// column has its own flag, so sorting by one column does not reset the direction of
        /// another.
        /// </summary>
        void myListView3_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                // If the flag says the last sort was ascending, this click sorts descending, and
                // the reverse. For example, with the flag false, the first click sorts ascending
                // and sets it true, and the next click sorts descending.
                if (sortUploadNumAscending)
                {
                    virtualUploadItemList.Sort(uploadInstance.idComparisonDescending);
                }
                else
                {
                    virtualUploadItemList.Sort(uploadInstance.idComparisonAscending);
                }
                sortUploadNumAscending = !sortUploadNumAscending;
                reformUploadList();
            }
            else if (e.Column == 2)
            {
                if (sortUploadNameAscending)
                {
                    virtualUploadItemList.Sort(uploadInstance.filenameComparisonDescending);
                }
                else
                {
                    virtualUploadItemList.Sort(uploadInstance.filenameComparisonAscending);
                }
                sortUploadNameAscending = !sortUploadNameAscending;
                reformUploadList();
            }
            else if (e.Column == 4)
            {
                if (sortUploadAccountAscending)
                {
                    virtualUploadItemList.Sort(uploadInstance.accountComparisonDescending);
                }
                else
                {
                    virtualUploadItemList.Sort(uploadInstance.accountComparisonAscending);
                }
                sortUploadAccountAscending = !sortUploadAccountAscending;
                reformUploadList();
            }
            else if (e.Column == 9)
            {
                if (sortUploadUrlAscending)
                {
                    virtualUploadItemList.Sort(uploadInstance.urlComparisonDescending);
                }
                else
                {
                    virtualUploadItemList.Sort(uploadInstance.urlComparisonAscending);
                }
                sortUploadUrlAscending = !sortUploadUrlAscending;
                reformUploadList();
            }
            else if (e.Column == 10)
            {
                if (sortUploadRealUrlAscending)
                {
                    virtualUploadItemList.Sort(uploadInstance.realUrlComparisonDescending);
                }
                else
                {
                    virtualUploadItemList.Sort(uploadInstance.realUrlComparisonAscending);
                }
                sortUploadRealUrlAscending = !sortUploadRealUrlAscending;
                reformUploadList();
            }
        }

        /// <summary>
        /// A virtual view holds no rows of its own, so redrawing it makes it ask
        /// RetrieveVirtualItem again and show the new order of virtualUploadItemList.
        /// </summary>
        void reformUploadList()
        {
            myListView3.Refresh();
        }
        /// <summary>
        /// Builds each visible row on demand from the upload object at the same index. Odd rows get
        /// a WhiteSmoke background for striping, so index 3 is shaded and index 4 is not.
        /// </summary>
        void myListView3_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem lvi = virtualUploadItemList[e.ItemIndex].getInItemFormat();
            if (e.ItemIndex % 2 != 0)
            {
                lvi.BackColor = Color.WhiteSmoke;
            }
            e.Item = lvi;
        }
        /// <summary>
        /// Hands back the cached ListViewItem objects from the selected upload's EventLog. The list
        /// view's VirtualListSize must stay within uploadLogItem.Count, or indexing goes out of
        /// range.
        /// </summary>
        void myListView4_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (uploadLogItem.Count > 0)
            {
                e.Item = uploadLogItem[e.ItemIndex]; //re-use ListViewItem objects instead of create new object all the time
            }
        }
        /// <summary>
        /// Points uploadLogItem at the selected upload's own EventLog list. The log view then reads
        /// entries straight from the upload object, and resizing the view makes newly added events
        /// appear.
        /// </summary>
        void updateUploadLog()
        {
            if (list3Index != -1)
            {
                uploadLogItem = virtualUploadItemList[list3Index].EventLog;
                // Sets the size only when it differs, so no redundant resize is triggered when the
                // log has not grown.
                if (myListView4.VirtualListSize != uploadLogItem.Count)
                {
                    myListView4.VirtualListSize = uploadLogItem.Count;
                }
            }
            else
            {
                // With nothing selected, the log view is emptied and uploadLogItem is given a new
                // empty list, so no stale entries from the last upload are shown.
                myListView4.VirtualListSize = 0;
                uploadLogItem = new List<ListViewItem>();
            }
        }
        /// <summary>
        /// Tracks the selected upload in list3Index and reloads its log. With a multi-selection,
        /// only the first entry of SelectedIndices drives the log panel.
        /// </summary>
        void myListView3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myListView3.SelectedIndices.Count > 0)
            {
                list3Index = myListView3.SelectedIndices[0];
                updateUploadLog();
            }
            else
            {
                list3Index = -1;
                myListView4.VirtualListSize = 0;
                uploadLogItem = new List<ListViewItem>();
            }
        }

        /// <summary>
        /// Callbacks identify uploads by InstanceID rather than position, because sorting and
        /// removal change positions. This finds the first list position holding that ID by linear
        /// scan and returns -1 when the upload is no longer in the queue.
        /// </summary>
        int findIndexInUploadList(int objectID)
        {
            for (int i = 0; i < virtualUploadItemList.Count; i++)
            {
                if (virtualUploadItemList[i].InstanceID == objectID)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Worker progress callback. Invoke is synchronous, so the worker thread waits until the UI
        /// thread has run the else branch.
        /// </summary>
        void UploadProgress(int _uploadObjectID, double totalUpload, double remainTime, double _uploadSpeed, string uploadSpeed)
        {
            if (InvokeRequired)
            {
                uploadProgress = new uploadProgressDelegate(UploadProgress);
                this.Invoke(uploadProgress, new object[] { _uploadObjectID, totalUpload, remainTime, _uploadSpeed, uploadSpeed });
            }
            else
            {
                // A report for an upload already removed from the queue finds index -1 and is
                // dropped.
                int itemIndex = findIndexInUploadList(_uploadObjectID);
                if (itemIndex != -1)
                {
                    // Stores progress, both the formatted and the numeric speed, and the
                    // remaining-time estimate on the item. The row shows them the next time the
                    // view redraws it, as nothing here refreshes the view.
                    virtualUploadItemList[itemIndex].TotalCompleted = totalUpload;
                    virtualUploadItemList[itemIndex].UploadSpeed = uploadSpeed;
                    virtualUploadItemList[itemIndex]._UploadSpeed = _uploadSpeed;
                    virtualUploadItemList[itemIndex].TimeEstimate = remainTime;
                }
            }
        }
        /// <summary>
        /// Appends a worker message to the upload's event log, marshaled to the UI thread the same
        /// way. The log view shows it once updateUploadLog resizes it.
        /// </summary>
        void UploadMessage(int _uploadObjectID, int messageType, string message)
        {
            if (InvokeRequired)
            {
                uploadMessage = new uploadMessageDelegate(UploadMessage);
                this.Invoke(uploadMessage, new object[] { _uploadObjectID, messageType, message });
            }
            else
            {
                int itemIndex = findIndexInUploadList(_uploadObjectID);
                if (itemIndex != -1)
                {
                    virtualUploadItemList[itemIndex].addEvent(messageType, message);
                }
            }
        }
        /// <summary>
        /// Applies a worker data update chosen by updateType: 0 sets Url, 1 sets RealUrl and 5 sets
        /// UploadUrl. Any other type, or an upload no longer in the queue, is ignored.
        /// </summary>
        void UploadDataUpdate(int _uploadObjectID, int updateType, string updateString)
        {
            if (InvokeRequired)
            {
                uploadDataUpdate = new uploadDataUpdateDelegate(UploadDataUpdate);
                this.Invoke(uploadDataUpdate, new object[] { _uploadObjectID, updateType, updateString });
            }
            else
            {
                int itemIndex = findIndexInUploadList(_uploadObjectID);
                if (itemIndex != -1)
                {
                    if (updateType == 0)
                    {
                        virtualUploadItemList[itemIndex].Url = updateString;
                    }
                    else if (updateType == 1)
                    {
                        virtualUploadItemList[itemIndex].RealUrl = updateString;
                    }
                    else if (updateType == 5)
                    {
                        virtualUploadItemList[itemIndex].UploadUrl = updateString;
                    }
                }
            }
        }
        /// <summary>
        /// Final worker callback, run on the UI thread. It records the outcome, removes the worker
        /// and its thread from their lists, then removes, moves or keeps the entry and saves the
        /// queue.
        /// </summary>
        void UploadCompleted(int _uploadObjectID, int _accountID, bool success, bool userStop)
        {
            if (InvokeRequired)
            {
                uploadCompleted = new uploadCompletedDelegate(UploadCompleted);
                this.Invoke(uploadCompleted, new object[] { _uploadObjectID, _accountID, success, userStop });
            }
            else
            {
                int itemIndex = findIndexInUploadList(_uploadObjectID);
                if (itemIndex != -1)
                {
                    // A user stop takes precedence over success. The status becomes FORBIDDEN and
                    // no completion event is logged. Otherwise the status is COMPLETED or ERROR
                    // and a success or failure event (type 0 or 1) is added.
                    if (userStop)
                    {
                        virtualUploadItemList[itemIndex].Status = (int)uploadInstance.STATE.FORBIDDEN;
                    }
                    else
                    {
                        virtualUploadItemList[itemIndex].Status = success ? (int)uploadInstance.STATE.COMPLETED : (int)uploadInstance.STATE.ERROR;
                        virtualUploadItemList[itemIndex].addEvent(success ? 0 : 1, success ? "上传完成" : "上传失败");
                    }
                    // Speed is cleared whatever the outcome, so a finished row shows no stale
                    // rate.
                    virtualUploadItemList[itemIndex].UploadSpeed = "";
                    virtualUploadItemList[itemIndex]._UploadSpeed = 0;
                    // EndTime is written only on success, as a formatted local time string; a
                    // failed or stopped upload keeps its previous EndTime.
                    if (success)
                    {
                        virtualUploadItemList[itemIndex].EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // processing stays true while the queue lists are changed and saved, and is
                    // cleared only after saveUploadQueue returns.
                    processing = true;
                    // The worker threads and _uploadWorkerList are matched by position, so a
                    // removal at index i in one must be made at the same index in the other to
                    // keep them paired. Only this upload's own worker is removed, as another upload
                    // of the same FilePath has a thread of the same Name.
                    for (int i = 0; i < uploadWorkerThreadList.Count; i++)
                    {
                        if (_uploadWorkerList[i].mUploadInstance == virtualUploadItemList[itemIndex])
                        {
                            uploadWorkerThreadList.RemoveAt(i);
                            _uploadWorkerList.RemoveAt(i);
                            break;
                        }
                    }
                    // An entry marked for deletion is removed outright when its worker finishes.
                    // The view shrinks by one to match the backing list.
                    if (virtualUploadItemList[itemIndex].Delete)
                    {
                        virtualUploadItemList.RemoveAt(itemIndex);

                        myListView3.VirtualListSize -= 1;
                    }
                    else if (success && _config.AutoMoveCompleteUpload)
                    {
                        uploadInstance item = virtualUploadItemList[itemIndex];
                        // The item gets a fresh ID from the completed-list counter, so completed
                        // IDs follow their own sequence. For example, with the counter at 7 the
                        // item becomes ID 7 and the counter moves to 8.
                        item.InstanceID = completedUploadObjectCounter;
                        completedUploadObjectCounter++;
                        completedUploadedList.Add(item);
                        virtualUploadItemList.RemoveAt(itemIndex);

                        // If the moved item was the one whose log was shown, the log panel is
                        // cleared, because its backing item has left the queue.
                        if (list3Index == itemIndex)
                        {
                            list3Index = -1;
                            myListView4.VirtualListSize = 0;
                            uploadLogItem = new List<ListViewItem>();
                        }
                        // Both views' sizes are adjusted by one so they stay equal to their
                        // backing lists' counts. The completed view is redrawn so the new row
                        // appears.
                        myListView3.VirtualListSize -= 1;
                        //update completed upload log
                        myListView9.VirtualListSize += 1;
                        myListView9.Refresh();
                    }
                    // The queue is saved after every completion, including ones where the entry
                    // stays in the queue.
                    saveUploadQueue();
                    processing = false;
                }
                // This sits outside the item lookup, so the account's active upload count goes
                // down by one even when the upload was no longer in the queue. Nothing changes if
                // the account ID is not found.
                int accountIndex = findIndexInAccountList(_accountID);
                if (accountIndex != -1)
                {
                    accountInstanceList[accountIndex].UploadCount -= 1;
                }
            }
        }
        #endregion
        
    }
}
