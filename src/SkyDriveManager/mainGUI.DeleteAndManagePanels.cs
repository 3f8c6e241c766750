/*
 * Manages two panels of the main window: a queue of delete jobs and a panel for browsing and
 * managing remote folders and files. Menu actions only change a job's status. checkDeletePanel
 * then starts each 等待中 job through startDelete(int), which runs a SkyDriveDeleteWorker on a
 * background thread. Workers report back through DeleteMessage and DeleteCompleted, which move to
 * the UI thread and find the job by its InstanceID. The queue is written to and read from an XML
 * file at deleteQueuePath. The manage panel keeps a folder tree, a checkable file list built from
 * two index-aligned lists, and an event log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Threading;
using System.Xml;
using System.Text;
using System.Drawing;

using generalComponents;

namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        #region <<====  Initial Panel ====>>
        /// <summary>
        /// Builds both delete list views and wires the eight context-menu items of the job list:
        /// add, move up, move down, select all, remove completed, start, stop and remove.
        /// </summary>
        private void initDeletePanel()
        {
            InitDeleteListView();
            InitDeleteLogListView();

            toolStripMenuItem35.Click += new EventHandler(toolStripMenuItem35_Click);
            toolStripMenuItem39.Click += new EventHandler(toolStripMenuItem39_Click);
            toolStripMenuItem40.Click += new EventHandler(toolStripMenuItem40_Click);
            toolStripMenuItem41.Click += new EventHandler(toolStripMenuItem41_Click);
            toolStripMenuItem42.Click += new EventHandler(toolStripMenuItem42_Click);
            toolStripMenuItem36.Click += new EventHandler(toolStripMenuItem36_Click);
            toolStripMenuItem37.Click += new EventHandler(toolStripMenuItem37_Click);
            toolStripMenuItem38.Click += new EventHandler(toolStripMenuItem38_Click);
        }
        private void toolStripMenuItem38_Click(object sender, EventArgs e)
        {
            removeDelete();
        }
        private void toolStripMenuItem37_Click(object sender, EventArgs e)
        {
            stopDelete();
        }
        private void toolStripMenuItem36_Click(object sender, EventArgs e)
        {
            startDelete();
        }
        private void toolStripMenuItem42_Click(object sender, EventArgs e)
        {
            removeCompletedDelete();
        }
        /// <summary>
        /// Removes every job with status 成功 after the user confirms, then saves the queue.
        /// Answering No leaves both the list and the log pane untouched.
        /// </summary>
        private void removeCompletedDelete()
        {
            if (MessageBox.Show("要刪除已完成的任務嗎?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // The log pane is cleared first, as in removeDelete: the selected row it refers to
            // may be removed or shifted.
            list11Index = -1;
            myListView12.VirtualListSize = 0;
            deleteLogItem = new List<ListViewItem>();

            int removedNumber = 0;
            // The loop walks backwards so that RemoveAt does not shift rows it has yet to check.
            // For example, with [成功, 成功, 等待中], going forward would remove index 0, move the second
            // 成功 job to index 0 and skip it.
            for (int i = virtualDeleteItemList.Count - 1; i >= 0; i--)
            {
                if (virtualDeleteItemList[i].Status == (int)UploadStatus.成功)
                {
                    virtualDeleteItemList.RemoveAt(i);
                    removedNumber++;
                }
            }
            // The virtual list has no rows of its own, so its size must drop by exactly the number
            // removed. With 3 rows and 2 removed it goes from 3 to 1.
            myListView11.VirtualListSize -= removedNumber;

            saveDeleteQueue();
        }
        private void toolStripMenuItem41_Click(object sender, EventArgs e)
        {
            selectAllDelete();
        }
        /// <summary>
        /// In virtual mode, Items[i] builds each row through RetrieveVirtualItem, so selecting
        /// every row asks once for each job.
        /// </summary>
        private void selectAllDelete()
        {
            for (int i = 0; i < virtualDeleteItemList.Count; i++)
            {
                myListView11.Items[i].Selected = true;
            }
        }
        private void toolStripMenuItem40_Click(object sender, EventArgs e)
        {
            moveDownDelete();
        }
        private void toolStripMenuItem39_Click(object sender, EventArgs e)
        {
            moveUpDelete();
        }
        private void toolStripMenuItem35_Click(object sender, EventArgs e)
        {
            // Only an OK result adds jobs. Cancelling the dialog changes nothing.
            newDeleteGUI nGUI = new newDeleteGUI();
            if (nGUI.ShowDialog() == DialogResult.OK)
            {
                List<deleteInstance> _deleteInstanceList = nGUI.getDeleteInstanceList();
                // Each new job takes the next value of deleteObjectCounter as its InstanceID, so
                // the callbacks can find it later. With the counter at 7 and three jobs, they get
                // 7, 8 and 9, and the counter ends at 10.
                foreach (deleteInstance di in _deleteInstanceList)
                {
                    di.InstanceID = deleteObjectCounter;
                    deleteObjectCounter++;
                }

                virtualDeleteItemList.AddRange(_deleteInstanceList.ToArray());
                // New jobs go at the end of the list, so growing the virtual size by the same
                // count exposes exactly those rows.
                myListView11.VirtualListSize += _deleteInstanceList.Count;
                myListView11.Refresh();
            }
        }
        private void InitDeleteListView()
        {
            ColumnHeader[] colHeader = new ColumnHeader[4];
            colHeader[0] = new ColumnHeader();
            colHeader[0].Text = "#";
            colHeader[0].Width = 50;
            colHeader[1] = new ColumnHeader();
            colHeader[1].Text = "檔案名稱";
            colHeader[1].Width = 120;
            colHeader[2] = new ColumnHeader();
            colHeader[2].Text = "帳號";
            colHeader[2].Width = 200;
            colHeader[3] = new ColumnHeader();
            colHeader[3].Text = "網址";
            colHeader[3].Width = 450;

            myListView11.Columns.AddRange(colHeader);
            // In virtual mode the rows come from virtualDeleteItemList on demand, so
            // VirtualListSize must always match that list's count.
            myListView11.VirtualMode = true;
            myListView11.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView11_RetrieveVirtualItem);
            myListView11.SelectedIndexChanged += new EventHandler(myListView11_SelectedIndexChanged);
            myListView11.DoubleClick += new EventHandler(myListView11_DoubleClick);
            myListView11.SmallImageList = imageList1;
            myListView11.ContextMenuStrip = contextMenuStrip8;
        }
        private void myListView11_DoubleClick(object sender, EventArgs e)
        {
            // Double-click toggles a job. 停止 or 失敗 becomes 等待中, and 等待中 becomes 停止. A 進行中 job is
            // asked to stop, and its status is not changed here. The first selected row is the one
            // acted on.
            int index = myListView11.SelectedIndices[0];
            if (virtualDeleteItemList[index].Status == (int)UploadStatus.停止 || virtualDeleteItemList[index].Status == (int)UploadStatus.失敗)
            {
                virtualDeleteItemList[index].Status = (int)UploadStatus.等待中;
            }
            else if (virtualDeleteItemList[index].Status == (int)UploadStatus.等待中)
            {
                virtualDeleteItemList[index].Status = (int)UploadStatus.停止;
            }
            else if (virtualDeleteItemList[index].Status == (int)UploadStatus.進行中)
            {
                // A worker's thread is named after its job's Url, and _deleteWorkerList holds the
                // worker at the same index as its thread. Every running worker whose thread name
                // equals this Url is asked to stop.
                for (int i = 0; i < deleteWorkerThreadList.Count; i++)
                {
                    if (deleteWorkerThreadList[i].Name == virtualDeleteItemList[index].Url)
                    {
                        _deleteWorkerList[i].requestStop();
                    }
                }
            }
        }
        private void myListView11_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a job shows its log in myListView12. Clearing the selection empties the
            // log pane and sets list11Index to -1, which updateDeleteLog and clearDeleteLog read
            // as "no job".
            if (myListView11.SelectedIndices.Count > 0)
            {
                list11Index = myListView11.SelectedIndices[0];
                updateDeleteLog();
            }
            else
            {
                list11Index = -1;
                myListView12.VirtualListSize = 0;
                deleteLogItem = new List<ListViewItem>();
            }
        }
        private void updateDeleteLog()
        {
            // With no selected job the log pane is emptied instead of indexing the list with -1.
            if (list11Index == -1)
            {
                myListView12.VirtualListSize = 0;
                deleteLogItem = new List<ListViewItem>();
                return;
            }

            // The log pane reads the selected job's EventLog. The size is set only when the count
            // differs, so repeated calls with an unchanged log do not reset the view.
            deleteLogItem = virtualDeleteItemList[list11Index].EventLog;
            if (myListView12.VirtualListSize != deleteLogItem.Count)
            {
                myListView12.VirtualListSize = deleteLogItem.Count;
            }
        }
        private void myListView11_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // A new row item is built from the job on every request. Odd rows get WhiteSmoke, so
            // rows 1, 3, 5 and so on are shaded.
            ListViewItem lvi = virtualDeleteItemList[e.ItemIndex].getInItemFormat();
            if (e.ItemIndex % 2 != 0)
            {
                lvi.BackColor = Color.WhiteSmoke;
            }
            e.Item = lvi;
        }
        private void InitDeleteLogListView()
        {
            ColumnHeader[] ColumnHeader3 = new ColumnHeader[2];
            ColumnHeader3[0] = new ColumnHeader();
            ColumnHeader3[0].Text = "時間";
            ColumnHeader3[0].Width = 200;
            ColumnHeader3[1] = new ColumnHeader();
            ColumnHeader3[1].Text = "訊息";
            ColumnHeader3[1].Width = 450;

            myListView12.Columns.AddRange(ColumnHeader3);
            // Like the job list, the log pane is virtual. Its rows come from deleteLogItem, and
            // its size is kept in step by updateDeleteLog.
            myListView12.VirtualMode = true;
            myListView12.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView12_RetrieveVirtualItem);
            myListView12.ContextMenuStrip = contextMenuStrip1;
        }
        private void myListView12_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The guard keeps a stale request from indexing an empty log after the pane was
            // cleared.
            if (deleteLogItem.Count > 0)
            {
                e.Item = deleteLogItem[e.ItemIndex];
            }
        }
        #endregion

        #region <<====  Delete Thread Callback ====>>
        /// <summary>
        /// Jobs are found by InstanceID rather than by row, because rows can be removed or moved
        /// while a worker runs. It returns -1 when the job is no longer in the list.
        /// </summary>
        private int findIndexInDeleteList(int objectID)
        {
            for (int i = 0; i < virtualDeleteItemList.Count; i++)
            {
                if (virtualDeleteItemList[i].InstanceID == objectID)
                {
                    return i;
                }
            }

            return -1;
        }
        private void DeleteMessage(int _deleteObjectID, int messageType, string message)
        {
            // Calls from a worker thread are re-run on the UI thread through Invoke. Invoke blocks
            // the worker until the UI thread has handled the message.
            if (InvokeRequired)
            {
                deleteMessage = new deleteMessageDelegate(DeleteMessage);
                Invoke(deleteMessage, new object[] { _deleteObjectID, messageType, message });
                return;
            }

            int index = findIndexInDeleteList(_deleteObjectID);
            // A message for a job already removed from the list is dropped.
            if (index == -1)
            {
                return;
            }

            virtualDeleteItemList[index].addEvent(messageType, message);
        }
        /// <summary>
        /// Runs when a worker ends. It sets the job's final status, drops the worker and its thread
        /// from the two parallel lists, lowers the account's UploadCount, removes the job if
        /// removeDelete marked it, and saves the queue.
        /// </summary>
        private void DeleteCompleted(int _deleteObjectID, bool success, bool userStop)
        {
            if (InvokeRequired)
            {
                deleteCompleted = new deleteCompletedDelegate(DeleteCompleted);
                Invoke(deleteCompleted, new object[] { _deleteObjectID, success, userStop });
                return;
            }

            int index = findIndexInDeleteList(_deleteObjectID);
            if (index == -1)
            {
                return;
            }

            // A user stop sets 停止 without a log entry. Otherwise the status and an event of type 0
            // (success) or 1 (failure) are recorded.
            if (userStop)
            {
                virtualDeleteItemList[index].Status = (int)UploadStatus.停止;
            }
            else
            {
                virtualDeleteItemList[index].Status = success ? (int)UploadStatus.成功 : (int)UploadStatus.失敗;
                virtualDeleteItemList[index].addEvent(success ? 0 : 1, success ? "刪除完成" : "刪除失敗");
            }

            // The thread list and the worker list are removed at the same index, so they stay
            // aligned by position for the stop and remove code.
            for (int i = 0; i < deleteWorkerThreadList.Count; i++)
            {
                if (_deleteWorkerList[i].mDeleteInstance == virtualDeleteItemList[index])
                {
                    deleteWorkerThreadList.RemoveAt(i);
                    _deleteWorkerList.RemoveAt(i);
                    break;
                }
            }
            // startDelete raised the account's UploadCount, which the per-account upload limit
            // reads; it is lowered again here, as UploadCompleted does.
            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                if (accountInstanceList[i].UserAccount == virtualDeleteItemList[index].UploadAccount)
                {
                    accountInstanceList[i].UploadCount -= 1;
                    break;
                }
            }

            // Delete is set by removeDelete on a job that was running. Such a job is only taken
            // out of the list once its worker has finished.
            if (virtualDeleteItemList[index].Delete)
            {
                virtualDeleteItemList.RemoveAt(index);
                myListView11.VirtualListSize = myListView11.VirtualListSize - 1;
            }

            saveDeleteQueue();
        }
        #endregion

        #region <<====  Function ====>>

        /// <summary>
        /// Writes the whole queue as one Job element per job, each holding FileName, JobAccount,
        /// JobLink and JobState. savingDeleteQueue is true for the length of the write.
        /// </summary>
        private void saveDeleteQueue()
        {
            savingDeleteQueue = true;
            statusLabel.Text = "儲存刪除清單中....";
            XmlDocument xmldoc = new XmlDocument();
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<DeleteQueue>");
            sb.Append("</DeleteQueue>");
            xmldoc.LoadXml(sb.ToString());
            foreach (deleteInstance di in virtualDeleteItemList)
            {
                XmlElement job = xmldoc.CreateElement("Job");
                XmlElement uFileName = xmldoc.CreateElement("FileName");
                XmlElement uJobAccount = xmldoc.CreateElement("JobAccount");
                XmlElement uJobLink = xmldoc.CreateElement("JobLink");

                uFileName.InnerText = di.FileName;
                uJobAccount.InnerText = di.UploadAccount;
                uJobLink.InnerText = di.Url;

                XmlElement jobState = xmldoc.CreateElement("JobState");
                int state = di.Status;
                // 等待中 and 進行中 are saved as 停止. After a reload, no job is waiting, so
                // checkDeletePanel starts nothing until the user starts it again.
                if (state == (int)UploadStatus.等待中 || state == (int)UploadStatus.進行中)
                {
                    state = (int)UploadStatus.停止;
                }
                jobState.InnerText = state.ToString();

                job.AppendChild(uFileName);
                job.AppendChild(uJobAccount);
                job.AppendChild(uJobLink);
                job.AppendChild(jobState);

                xmldoc.DocumentElement.AppendChild(job);
            }

            // FileMode.Create replaces any existing file, so the saved file holds exactly the
            // current list.
            using (FileStream writer = new FileStream(deleteQueuePath, FileMode.Create))
                xmldoc.Save(writer);

            statusLabel.Text = "";
            savingDeleteQueue = false;
        }
        /// <summary>
        /// Reads the saved queue and appends each Job as a new job, then grows the virtual list by
        /// the number read. A missing file or malformed XML makes Load throw before anything is
        /// added.
        /// </summary>
        private void loadDeleteQueue()
        {
            int loadCount = 0;

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(deleteQueuePath);

            // The path is taken from the document root, so a root named anything other than
            // DeleteQueue yields no jobs.
            XmlNodeList nodeLists = xmldoc.SelectNodes("DeleteQueue/Job");
            foreach (XmlNode node in nodeLists)
            {
                string uFileName = node.SelectSingleNode("FileName").InnerText;
                string uJobAccount = node.SelectSingleNode("JobAccount").InnerText;
                string uJobLink = node.SelectSingleNode("JobLink").InnerText;
                // A Job missing one of its four child elements, or with a non-numeric JobState,
                // raises an exception and stops the load partway. Jobs read before that point stay
                // in the list, and the view size is not updated.
                int state = Convert.ToInt32(node.SelectSingleNode("JobState").InnerText);

                // Loaded jobs get fresh IDs from deleteObjectCounter. IDs are not stored in the
                // file.
                deleteInstance di = new deleteInstance(deleteObjectCounter, uFileName, uJobAccount, state, uJobLink);
                virtualDeleteItemList.Add(di);
                deleteObjectCounter++;
                loadCount++;
            }
            myListView11.VirtualListSize += loadCount;
        }
        /// <summary>
        /// Starts the worker for one waiting job. The job's account is looked up first. If that
        /// account is signed in, its UploadCount goes up and the worker is started. Any other state
        /// of a matching account returns early and leaves the job as it is.
        /// </summary>
        private void startDelete(int index)
        {
            //查詢登入帳號
            string account = virtualDeleteItemList[index].UploadAccount;
            accountInstance ai = null;
            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                if (accountInstanceList[i].UserAccount == account)
                {
                    // Status 2 is the only state that lets the job start. The account's
                    // UploadCount goes up here and down again in DeleteCompleted.
                    if (accountInstanceList[i].Status == 2)//已登入
                    {
                        accountInstanceList[i].UploadCount++;
                        ai = accountInstanceList[i];
                        break;
                    }
                    else if (accountInstanceList[i].Status != 1 && accountInstanceList[i].Status != 4)//登入中、等候登入中
                    {
                        virtualDeleteItemList[index].addEvent(0, "登入帳號中...");
                        accountInstanceList[i].Status = 4;//等候登入中
                        accountInstanceItem[i] = accountInstanceList[i].getInItemFormat();
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // Reaching here with no account means no entry matched the job's account name, so the
            // job fails with a log entry.
            if (ai == null)
            {
                virtualDeleteItemList[index].Status = (int)UploadStatus.失敗;
                virtualDeleteItemList[index].addEvent(1, "帳號不存在, 請檢查帳號列表");
                return;
            }

            deleteMessage = new deleteMessageDelegate(DeleteMessage);
            deleteCompleted = new deleteCompletedDelegate(DeleteCompleted);
            _reportAccountSpace = new reportAccountSpace(ReportAccountSpace);
            _returnCookieSession = new returnCookieSession(ReturnCookieSession);

            // The job is set to 進行中 before the thread starts. A second checkDeletePanel pass
            // therefore skips it even before the worker reports anything.
            virtualDeleteItemList[index].Status = (int)UploadStatus.進行中;
            SkyDriveDeleteWorker worker = new SkyDriveDeleteWorker(
                                   this,
                                   deleteMessage,
                                   deleteCompleted,
                                   _reportAccountSpace,
                                   _returnCookieSession,
                                   virtualDeleteItemList[index],
                                   ai);
            worker.setConfig(_config);
            // The thread is a background thread, so it does not keep the process alive. Its Name
            // is set to the job's Url, which is how stopDelete, removeDelete and the double-click
            // handler find its worker.
            Thread thread = new Thread(new ThreadStart(worker.delete));
            thread.IsBackground = true;
            thread.Name = virtualDeleteItemList[index].Url;
            thread.Start();
            // The thread and its worker are added at the same position in their two lists.
            // DeleteCompleted removes them together to keep that alignment.
            deleteWorkerThreadList.Add(thread);

            _deleteWorkerList.Add(worker);
        }
        /// <summary>
        /// Refreshes the job list and the log pane, then starts 等待中 jobs in list order until the
        /// number of running threads reaches _config.MaxDeleteThread. For example, with a limit of
        /// 3, one running job and waiting rows 0, 2 and 5, rows 0 and 2 start and the loop stops. A
        /// job whose account is not signed in adds no thread, so the loop moves on to the next row.
        /// </summary>
        private void checkDeletePanel()
        {
            myListView11.Refresh();
            updateDeleteLog();

            for (int i = 0; i < virtualDeleteItemList.Count; i++)
            {
                if (deleteWorkerThreadList.Count >= _config.MaxDeleteThread)
                {
                    break;
                }

                if (virtualDeleteItemList[i].Status == (int)UploadStatus.等待中)
                {
                    startDelete(i);
                }
            }
        }
        /// <summary>
        /// Only marks the selected jobs 等待中. Any status other than 等待中, 進行中 or 成功 qualifies, and
        /// the actual start happens in checkDeletePanel.
        /// </summary>
        private void startDelete()
        {
            foreach (int index in myListView11.SelectedIndices)
            {
                if (virtualDeleteItemList[index].Status != (int)UploadStatus.等待中 &&
                    virtualDeleteItemList[index].Status != (int)UploadStatus.進行中 &&
                    virtualDeleteItemList[index].Status != (int)UploadStatus.成功)
                {
                    virtualDeleteItemList[index].Status = (int)UploadStatus.等待中;
                }
            }
        }
        /// <summary>
        /// Stops the selected jobs. A running job is asked to stop through its worker, found by
        /// thread name, and a waiting job is set straight to 停止. Other statuses are left as they
        /// are.
        /// </summary>
        private void stopDelete()
        {
            ListView.SelectedIndexCollection selectedIndexCol = myListView11.SelectedIndices;
            for (int i = 0; i < selectedIndexCol.Count; i++)
            {
                int index = selectedIndexCol[i];
                if (virtualDeleteItemList[index].Status == (int)UploadStatus.進行中)
                {
                    for (int j = 0; j < deleteWorkerThreadList.Count; j++)
                    {
                        if (deleteWorkerThreadList[j].Name == virtualDeleteItemList[index].Url)
                        {
                            _deleteWorkerList[j].requestStop();
                        }
                    }
                }
                else if (virtualDeleteItemList[index].Status == (int)UploadStatus.等待中)
                {
                    virtualDeleteItemList[index].Status = (int)UploadStatus.停止;
                }
            }
        }
        /// <summary>
        /// Removes the selected jobs and saves the queue. The log pane is cleared first because its
        /// selected row may disappear.
        /// </summary>
        private void removeDelete()
        {
            list11Index = -1;
            myListView12.VirtualListSize = 0;
            deleteLogItem = new List<ListViewItem>();

            // The selected indices are copied before rows are removed, and the copy is walked from
            // last to first. With ascending indices, each removal then leaves the lower indices
            // still pointing at their rows.
            ListView.SelectedIndexCollection selectedIndexCol = myListView11.SelectedIndices;
            List<int> arr = new List<int>();
            foreach (int indx in selectedIndexCol)
            {
                arr.Add(indx);
            }
            for (int i = arr.Count - 1; i >= 0; i--)
            {
                int index = arr[i];
                // A running job is not removed here. It is marked Delete and its worker is asked
                // to stop, and DeleteCompleted removes it when the worker finishes.
                if (virtualDeleteItemList[index].Status == (int)UploadStatus.進行中)
                {
                    for (int j = 0; j < deleteWorkerThreadList.Count; j++)
                    {
                        if (deleteWorkerThreadList[j].Name == virtualDeleteItemList[index].Url)
                        {
                            virtualDeleteItemList[index].Delete = true;
                            _deleteWorkerList[j].requestStop();
                        }
                    }
                    continue;
                }

                virtualDeleteItemList.RemoveAt(index);
                myListView11.VirtualListSize = myListView11.VirtualListSize - 1;
            }
            myListView11.Refresh();

            saveDeleteQueue();
        }

        /// <summary>
        /// Copies the selected log lines of the selected job as "time message" lines joined by
        /// CRLF. With no job selected it does nothing.
        /// </summary>
        private void copyDeleteLog()
        {
            ListView.SelectedIndexCollection selectedIndexCol = myListView12.SelectedIndices;
            if (myListView11.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = myListView11.SelectedIndices[0];
            string msg = "";
            for (int i = 0; i < selectedIndexCol.Count; i++)
            {
                int indx = selectedIndexCol[i];
                msg = msg + virtualDeleteItemList[index].EventLog[indx].Text + " " + virtualDeleteItemList[index].EventLog[indx].SubItems[1].Text + "\r\n";
            }
            // Passing false to SetDataObject means the copied text is not kept on the clipboard
            // after the application exits.
            Clipboard.SetDataObject(msg, false);
        }
        private void clearDeleteLog()
        {
            // With no job selected there is no log to clear.
            if (list11Index == -1)
            {
                return;
            }
            // The pane's size is set to zero before the job's log is cleared, so the view asks for
            // no row that no longer exists.
            myListView12.VirtualListSize = 0;
            virtualDeleteItemList[list11Index].clearLogMessages();
            deleteLogItem = new List<ListViewItem>();
        }
        #endregion

        #region <<==== Function MEthod ====>>
        
        /// <summary>
        /// Sets up the manage panel. It builds the file list, the log list and the folder tree,
        /// hides the space bar by giving it zero width, and wires the toolbar and menu handlers.
        /// </summary>
        private void initManagePanel()
        {
            initListView7();
            initListView8();
            initTreeView();
            toolStrip3.Visible = true;
            toolStrip4.Visible = true;
            pictureBox1.Width = 0;
            this.browseBtn.Click += new EventHandler(browseBtn_Click);
            this.comboBox1.DropDown += new EventHandler(comboBox1_DropDown);
            this.splitContainer7.SplitterMoved += new SplitterEventHandler(this.splitContainer7_SplitterMoved);
            this.pictureBox3.Visible = false;

            this.toolStripButton18.Click += new EventHandler(this.toolStripButton18_Click);
            this.toolStripButton17.Click += new EventHandler(this.toolStripButton17_Click);
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            this.toolStripButton10.Click += new EventHandler(this.toolStripButton10_Click);

            this.toolStripButton12.Click += new EventHandler(this.toolStripButton12_Click);
            this.toolStripButton19.Click += new EventHandler(this.toolStripButton19_Click);
            this.toolStripButton13.Click += new EventHandler(this.toolStripButton13_Click);
            this.toolStripButton16.Click += new EventHandler(this.toolStripButton16_Click);

            this.toolStripButton20.Click += new EventHandler(this.toolStripButton20_Click);
            this.toolStripButton21.Click += new EventHandler(this.toolStripButton21_Click);
            this.toolStripButton22.Click += new EventHandler(this.toolStripButton22_Click);

            this.toolStripMenuItem9.Click += new EventHandler(this.toolStripMenuItem9_Click);
            this.toolStripMenuItem10.Click += new EventHandler(this.toolStripMenuItem10_Click);
            this.toolStripMenuItem11.Click += new EventHandler(this.toolStripMenuItem11_Click);
            this.toolStripMenuItem12.Click += new EventHandler(this.toolStripMenuItem12_Click);
            this.toolStripButton11.Click += new EventHandler(this.toolStripButton11_Click);
            this.toolStripMenuItem32.Click += new EventHandler(toolStripMenuItem32_Click);
            this.toolStripMenuItem34.Click += new EventHandler(toolStripMenuItem34_Click);

            // setControl is called with false for the four folder keys and the five file keys.
            setControl("folderadd", false);
            setControl("folderedit", false);
            setControl("folderremove", false);
            setControl("foldermove", false);

            setControl("fileadd", false);
            setControl("fileremove", false);
            setControl("fileedit", false);
            setControl("filemove", false);
            setControl("filecopy", false);
        }
        private void toolStripMenuItem34_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Reads the check state from virtualFileInstanceItemList and the name from
            // virtualFileInstanceList at the same index, so the two lists must stay aligned.
            for (int i = 0; i < virtualFileInstanceList.Count; i++)
            {
                if (virtualFileInstanceItemList[i].Checked)
                {
                    sb.Append(virtualFileInstanceList[i].FileName).Append("\r\n");
                }
            }
            // Passing true to SetDataObject keeps the copied names on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(sb.ToString(), true);
        }
        private void toolStripMenuItem32_Click(object sender, EventArgs e)
        {
            // Checks every selected row, then clicks toolStripButton12, whose handler runs
            // deleteOldFile on the file list.
            ListView.SelectedIndexCollection indexCol = myListView7.SelectedIndices;
            for (int i = 0; i < indexCol.Count; i++)
            {
                int index = indexCol[i];
                virtualFileInstanceItemList[index].Checked = true;
            }
            myListView7.Refresh();
            toolStripButton12.PerformClick();
        }
        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            addUpload();
        }
        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            // The four menu items pass the four combinations of the two copyLink flags: (true,
            // true), (true, false), (false, true) and (false, false).
            this.copyLink(true, true);
        }
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            this.copyLink(true, false);
        }
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            this.copyLink(false, true);
        }
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            this.copyLink(false, false);
        }
        private void toolStripButton22_Click(object sender, EventArgs e)
        {
            stopManageThread();
        }
        private void toolStripButton21_Click(object sender, EventArgs e)
        {
            getRealFileLink();
        }
        private void toolStripButton20_Click(object sender, EventArgs e)
        {
            addDownload();
        }
        private void toolStripButton16_Click(object sender, EventArgs e)
        {
            copyOldFile();
        }
        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            moveOldFile();
        }
        private void toolStripButton19_Click(object sender, EventArgs e)
        {
            renameOldFile();
        }
        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            deleteOldFile();
        }
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            moveOldFolder();
        }
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            deleteOldFolder();
        }
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            renameOldFolder();
        }
        private void toolStripButton17_Click(object sender, EventArgs e)
        {
            refreshMainPage();
        }
        private void toolStripButton18_Click(object sender, EventArgs e)
        {
            createNewFolder();
        }

        
        private void setSpaceInfo(double usedSize, double totalSize)
        {
            // The bar's full width is 200 pixels, scaled by used / total. For example, 250 MB used
            // of 1000 MB gives a width of 50.
            label4.Text = "已使用 " + usedSize + "MB" + " / 共 " + totalSize + "MB";
            pictureBox1.Width = (int)(usedSize / totalSize * 200);
        }

        private void splitContainer7_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Centers pictureBox3 over the tree. With the tree at Left 0 and 300 wide and the
            // picture 32 wide, Left becomes 134.
            pictureBox3.Left = myTreeView1.Left + myTreeView1.Width / 2 - pictureBox3.Width / 2;
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            browseFolder();
        }
        #endregion

        #region <<==== Init TreeView ====>>
        private void initTreeView()
        {
            myTreeView1.ImageList = imageList2;
            myTreeView1.DoubleClick += new EventHandler(myTreeView1_DoubleClick);
            myTreeView1.AfterSelect += new TreeViewEventHandler(myTreeView1_AfterSelect);
        }
        private void myTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Shows the node's path and records its folder ID. The Tag must be a folderInstance,
            // and addTreeNode sets one on every node it creates.
            if (((TreeView)sender).SelectedNode != null)
            {
                textBox2.Text = ((TreeView)sender).SelectedNode.FullPath;
                folderInstance fi = (folderInstance)((TreeView)sender).SelectedNode.Tag;
                currentSelectedTreeNodeID = fi.InstanceID;
            }
        }
        private void myTreeView1_DoubleClick(object sender, EventArgs e)
        {
            ReportLogMessage(0, "============================================");
            ReportLogMessage(0, "浏览文件夹 : " + ((TreeView)sender).SelectedNode.Text);

            // The folder's Url is passed to the manage thread as a "browse " command, and the node
            // is expanded along with everything below it.
            folderInstance fi = (folderInstance)((TreeView)sender).SelectedNode.Tag;
            currentSelectedTreeNodeID = fi.InstanceID;

            createManageThread("browse " + fi.Url);

            ((TreeView)sender).SelectedNode.ExpandAll();
            ReportLogMessage(0, ((TreeView)sender).SelectedNode.ImageIndex.ToString());
        }
        #endregion

        #region <<==== Init ListView ====>>
        private void initListView7()
        {
            ColumnHeader[] ColumnHeader3 = new ColumnHeader[4];
            ColumnHeader3[0] = new ColumnHeader();
            ColumnHeader3[0].Text = "#";
            ColumnHeader3[0].Width = 50;
            ColumnHeader3[1] = new ColumnHeader();
            ColumnHeader3[1].Text = "文件名";
            ColumnHeader3[1].Width = 120;
            ColumnHeader3[2] = new ColumnHeader();
            ColumnHeader3[2].Text = "文件连结";
            ColumnHeader3[2].Width = 580;
            ColumnHeader3[3] = new ColumnHeader();
            ColumnHeader3[3].Text = "真实连结";
            // A width of 0 keeps the fourth column hidden while its sub-item still holds data.
            ColumnHeader3[3].Width = 0;

            myListView7.Columns.AddRange(ColumnHeader3);
            myListView7.VirtualMode = true;
            myListView7.CheckBoxes = true;
            myListView7.MultiSelect = true;
            myListView7.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView7_RetrieveVirtualItem);
            // Owner draw is turned on, yet both draw handlers set DrawDefault, so items and
            // headers are drawn normally.
            myListView7.OwnerDraw = true;
            myListView7.DrawItem += new DrawListViewItemEventHandler(myListView7_DrawItem);
            myListView7.MouseClick += new MouseEventHandler(myListView7_MouseClick);
            myListView7.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(myListView7_DrawColumnHeader);
            myListView7.KeyDown += new KeyEventHandler(myListView7_KeyDown);
            
            myListView7.ContextMenuStrip = contextMenuStrip7;
        }
        /// <summary>
        /// Rows are drawn by default. Their check state is assigned explicitly when the rows are
        /// built (ReturnFileList): setting Checked here, on a shown item, repaints the row and
        /// calls this handler again without end under Mono.
        /// </summary>
        private void myListView7_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }
        private void myListView7_MouseClick(object sender, MouseEventArgs e)
        {
            generalComponents.myListView lv = (generalComponents.myListView)sender;
            ListViewItem selected = lv.GetItemAt(e.X, e.Y);
            if (selected != null)
            {
                // A click within 16 pixels of the row's left edge counts as a click on the check
                // box. The new state is written to both lists so they agree. For example, with
                // Bounds.Left at 0, a click at X 10 toggles the row and a click at X 20 does not.
                if (e.X < selected.Bounds.Left + 16)
                {
                    selected.Checked = !selected.Checked;
                    virtualFileInstanceItemList[selected.Index].Checked = selected.Checked;
                    virtualFileInstanceList[selected.Index].Check = selected.Checked;

                    // Only this row's bounds are repainted, not the whole list.
                    lv.Invalidate(selected.Bounds);
                }
            }
        }
        private void myListView7_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }
        private void myListView7_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Items are cached and reused, and a row index can change after the list is refilled.
            // For that reason even rows are reset to Transparent, and odd rows are set to
            // WhiteSmoke. A color is set only when it changes: under Mono setting it repaints the
            // shown row, which asks for the item again.
            if (virtualFileInstanceItemList.Count > 0)
            {
                ListViewItem lvi = virtualFileInstanceItemList[e.ItemIndex];
                if (e.ItemIndex % 2 != 0)
                {
                    if (lvi.BackColor != Color.WhiteSmoke) lvi.BackColor = Color.WhiteSmoke;
                }
                else
                {
                    if (lvi.BackColor != Color.Transparent) lvi.BackColor = Color.Transparent;
                }
                e.Item = lvi;
            }
        }
        private void myListView7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // One shared flag drives all presses of Space, not each row's own state. The first
                // press checks every selected row and the next press unchecks them, whatever they
                // were before.
                list7KeyCheck = !list7KeyCheck;
                for (int i = 0; i < myListView7.SelectedIndices.Count; i++)
                {
                    int index = myListView7.SelectedIndices[i];
                    virtualFileInstanceItemList[index].Checked = list7KeyCheck;
                    virtualFileInstanceList[index].Check = list7KeyCheck;
                }
                myListView7.Refresh();
            }
        }
        private void initListView8()
        {
            ColumnHeader[] ColumnHeader3 = new ColumnHeader[2];
            ColumnHeader3[0] = new ColumnHeader();
            ColumnHeader3[0].Text = "时间";
            ColumnHeader3[0].Width = 120;
            ColumnHeader3[1] = new ColumnHeader();
            ColumnHeader3[1].Text = "讯息";
            ColumnHeader3[1].Width = 450;

            myListView8.Columns.AddRange(ColumnHeader3);
            // The log list is virtual. Its rows come from eventLog, so its VirtualListSize must
            // track eventLog.Count.
            myListView8.VirtualMode = true;
            myListView8.MultiSelect = true;
            myListView8.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView8_RetrieveVirtualItem);
            myListView8.ContextMenuStrip = contextMenuStrip1;
        }
        private void myListView8_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The guard keeps a request that arrives after clearLogMessages from indexing an empty
            // log.
            if (eventLog.Count > 0)
            {
                e.Item = eventLog[e.ItemIndex];
            }
        }
        #endregion

        #region <<==== Tree Node Function ====>>
        /// <summary>
        /// Adds a folder node with a new ID taken from treeNodeListCounter. A parentNodeID of -1
        /// makes a root node. Any other value adds the node under the tree node whose folder has
        /// that ID. A node whose name and Url both match an existing node is skipped, and a parent
        /// ID that matches no node adds nothing.
        /// </summary>
        private void addTreeNode(int parentNodeID, int nodeType, string nodeName, string nodeUrl)
        {
            if (parentNodeID == -1)
            {
                if (nodeExist(nodeName, nodeUrl))
                {
                    return;
                }

                folderInstance fi = new folderInstance(nodeName, nodeUrl);
                fi.InstanceID = treeNodeListCounter;

                TreeNode tn = new TreeNode(nodeName);
                tn.Tag = fi;
                // Only root nodes use nodeType. Types 0, 1 and 2 pick the image with the same
                // index, and any other value picks 3.
                if (nodeType == 0)
                {
                    tn.ImageIndex = 0;
                    tn.SelectedImageIndex = 0;
                }
                else if (nodeType == 1)
                {
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 1;
                }
                else if (nodeType == 2)
                {
                    tn.ImageIndex = 2;
                    tn.SelectedImageIndex = 2;
                }
                else
                {
                    tn.ImageIndex = 3;
                    tn.SelectedImageIndex = 3;
                }
                myTreeView1.Nodes.Add(tn);

                treeNodeList.Add(tn);
                treeNodeListCounter++;
            }
            else
            {
                if (nodeExist(nodeName, nodeUrl))
                {
                    return;
                }

                // treeNodeList is a flat list of every node at any depth, so a parent at any level
                // can be found by ID. The new child is added to that list too.
                for (int i = 0; i < treeNodeList.Count; i++)
                {
                    folderInstance fi = (folderInstance)treeNodeList[i].Tag;
                    if (fi.InstanceID == parentNodeID)
                    {
                        TreeNode tn = new TreeNode(nodeName);

                        fi = new folderInstance(nodeName, nodeUrl);
                        fi.InstanceID = treeNodeListCounter;
                        tn.Tag = fi;
                        // Child nodes always use image 3.
                        tn.ImageIndex = 3;
                        tn.SelectedImageIndex = 3;
                        treeNodeList[i].Nodes.Add(tn);
                        treeNodeList[i].Expand();

                        treeNodeList.Add(tn);

                        treeNodeListCounter++;
                    }
                }
            }
        }
        /// <summary>
        /// Checks every node at any depth. It returns true only when both the name and the Url
        /// match, so the same Url under another name is still added.
        /// </summary>
        private bool nodeExist(string nodeName, string nodeUrl)
        {
            for (int i = 0; i < treeNodeList.Count; i++)
            {
                folderInstance fi = (folderInstance)treeNodeList[i].Tag;

                if (fi.Url == nodeUrl && fi.Name == nodeName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region <<==== Eventlog ====>>
        private void addEvent(int messageType, string message)
        {
            // Each entry holds a timestamp, the message, and a background color set by type. Type
            // 0 is AliceBlue, type 1 is LavenderBlush, and any other type keeps the default color.
            ListViewItem item = new ListViewItem(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            item.SubItems.Add(message);
            if (messageType == 0)
            {
                item.BackColor = Color.AliceBlue;
            }
            else if (messageType == 1)
            {
                item.BackColor = Color.LavenderBlush;
            }
            // myListView8's VirtualListSize is not changed here, so the new entry shows only once
            // that size is raised.
            eventLog.Add(item);
        }

        private void clearLogMessages()
        {
            // The size goes to zero before the list is emptied, so the view requests no entries
            // that are gone.
            myListView8.VirtualListSize = 0;
            eventLog.Clear();
        }
        private void copyManageLog()
        {
            // Builds "time message" lines joined by CRLF from the selected log rows.
            ListView.SelectedIndexCollection indexCol = myListView8.SelectedIndices;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < indexCol.Count; i++)
            {
                int index = indexCol[i];
                sb.Append(eventLog[index].Text).Append(" ").Append(eventLog[index].SubItems[1].Text).Append("\r\n");
            }

            Clipboard.SetDataObject(sb.ToString(), true);
        }
        private void selectAllManageLog()
        {
            // In virtual mode each Items[i] access builds the row through
            // myListView8_RetrieveVirtualItem.
            for (int i = 0; i < eventLog.Count; i++)
            {
                myListView8.Items[i].Selected = true;
            }
        }
        #endregion
    }
}
