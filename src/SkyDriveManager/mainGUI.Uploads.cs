/*
 * Keeps the main window's upload jobs and finished jobs, saves them to disk and starts, stops and
 * removes uploads. Queued jobs live in virtualUploadItemList and are shown by the virtual list
 * myListView3. Finished jobs live in completedUploadedList, shown by myListView9, and the selected
 * job's event log is shown by myListView10. Both lists are written to XML files with the same Job
 * layout and read back with fresh sequential IDs. checkUploadPanel totals speeds and starts
 * waiting jobs through startUpload within thread limits. Each worker runs on a background thread
 * named after the file path, and stopUp and removeUp find it by that name in the two parallel
 * worker lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Text;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Security.Cryptography.X509Certificates;
using WeifenLuo.WinFormsUI.Docking;

namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        #region "save & load upload queue"

        /// <summary>
        /// Writes every queued job to uploadQueuePath as a Job element under an UploadQueue root,
        /// replacing the file. loadUploadQueue reads the same element names back, so a renamed
        /// element here must be renamed there too.
        /// </summary>
        private void saveUploadQueue()
        {
            // Stays raised for the duration of the save so other code can see that a save is in
            // progress; it is lowered at the end.
            savingUploadQueue = true;
            statusLabel.Text = "储存上传清单中....";
            // The document is seeded from a literal holding only the declaration and an empty
            // root, so DocumentElement is the UploadQueue node that jobs are appended to.
            XmlDocument xmlDoc = new XmlDocument();
            StringBuilder sbXml = new StringBuilder();
            sbXml.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            sbXml.Append("<UploadQueue>");
            sbXml.Append("</UploadQueue>");
            xmlDoc.LoadXml(sbXml.ToString());
            XmlElement job, jobLocation, jobFilename, jobLabel, jobFileSize, jobAccount, jobLink, jobState, uploadLink, realLink, description, startTime, endTime;

            int state;
            foreach (uploadInstance item in virtualUploadItemList)
            {
                job = xmlDoc.CreateElement("Job");
                jobLocation = xmlDoc.CreateElement("JobLocation");
                jobFilename = xmlDoc.CreateElement("FileName");
                jobLabel = xmlDoc.CreateElement("JobLabel");
                jobFileSize = xmlDoc.CreateElement("FileSize");
                jobAccount = xmlDoc.CreateElement("JobAccount");
                jobLink = xmlDoc.CreateElement("JobLink");
                jobState = xmlDoc.CreateElement("JobState");
                uploadLink = xmlDoc.CreateElement("UploadLink");
                realLink = xmlDoc.CreateElement("RealLink");
                description = xmlDoc.CreateElement("Description");
                startTime = xmlDoc.CreateElement("StartTime");
                endTime = xmlDoc.CreateElement("EndTime");

                jobLocation.InnerText = item.FilePath;
                jobFilename.InnerText = item.FileName;
                jobLabel.InnerText = item.Label;
                jobFileSize.InnerText = item.TotalSize.ToString();
                jobAccount.InnerText = item.UploadAccount;
                jobLink.InnerText = item.Url;
                uploadLink.InnerText = item.UploadUrl;
                realLink.InnerText = item.RealUrl;
                description.InnerText = item.Description;
                startTime.InnerText = item.StartTime;
                endTime.InnerText = item.EndTime;

                // Only the written value changes; the in-memory item keeps its real status.
                state = item.Status;
                // Waiting and running jobs are stored as FORBIDDEN, and checkUploadPanel only
                // starts WAITING_FOR_START jobs. So after a reload nothing resumes by itself until
                // the user starts it again, for example through startUp.
                if (state == (int)uploadInstance.STATE.WAITING_FOR_START || state == (int)uploadInstance.STATE.WORKING)
                    state = (int)uploadInstance.STATE.FORBIDDEN;
                jobState.InnerText = state.ToString();

                job.AppendChild(jobLocation);
                job.AppendChild(jobFilename);
                job.AppendChild(jobLabel);
                job.AppendChild(jobFileSize);
                job.AppendChild(jobAccount);
                job.AppendChild(jobLink);
                job.AppendChild(jobState);
                job.AppendChild(uploadLink);
                job.AppendChild(realLink);
                job.AppendChild(description);
                job.AppendChild(startTime);
                job.AppendChild(endTime);

                xmlDoc.DocumentElement.AppendChild(job);
            }
            // FileMode.Create truncates an existing file, so the saved file always holds exactly
            // the current list.
            using (FileStream fs = new FileStream(uploadQueuePath, FileMode.Create))
                xmlDoc.Save(fs);
            statusLabel.Text = "";
            savingUploadQueue = false;
        }

        /// <summary>
        /// Appends the jobs stored at uploadQueuePath to virtualUploadItemList without clearing it
        /// first. Each job gets the next uploadObjectCounter value as its ID, so IDs read from disk
        /// are never reused.
        /// </summary>
        private void loadUploadQueue()
        {
            int count = 0;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(uploadQueuePath);
            XmlNodeList xnl = xmlDoc.SelectNodes("UploadQueue/Job");

            string location, filename, label, account;
            double fileSize;
            string link, uploadLink;
            int state;
            uploadInstance item;
            // IsInstanceOfType returns false for null, so the checks below act as null tests for
            // elements that older files may lack.
            Type t = typeof(XmlNode);

            foreach (System.Xml.XmlNode xn in xnl)
            {
                // These eight elements are required: if one is absent, SelectSingleNode returns
                // null and reading InnerText throws, which stops the load at that job.
                location = xn.SelectSingleNode("JobLocation").InnerText;
                filename = xn.SelectSingleNode("FileName").InnerText;
                label = xn.SelectSingleNode("JobLabel").InnerText;
                fileSize = Convert.ToDouble(xn.SelectSingleNode("FileSize").InnerText);
                account = xn.SelectSingleNode("JobAccount").InnerText;
                link = xn.SelectSingleNode("JobLink").InnerText;
                uploadLink = xn.SelectSingleNode("UploadLink").InnerText;
                // The state is taken as saved; saveUploadQueue has already turned waiting and
                // running jobs into FORBIDDEN.
                state = Convert.ToInt32(xn.SelectSingleNode("JobState").InnerText);

                item = new uploadInstance(uploadObjectCounter, location, filename, label, account, state, fileSize);
                item.Url = link;
                item.UploadUrl = uploadLink;
                // RealLink, Description, StartTime and EndTime are optional; when one is missing,
                // the item keeps whatever its constructor set.
                XmlNode realLink = xn.SelectSingleNode("RealLink");
                if (t.IsInstanceOfType(realLink))
                    item.RealUrl = realLink.InnerText;
                XmlNode description = xn.SelectSingleNode("Description");
                if (t.IsInstanceOfType(description))
                    item.Description = description.InnerText;
                XmlNode startTime = xn.SelectSingleNode("StartTime");
                if (t.IsInstanceOfType(startTime))
                    item.StartTime = startTime.InnerText;
                XmlNode endTime = xn.SelectSingleNode("EndTime");
                if (t.IsInstanceOfType(endTime))
                    item.EndTime = endTime.InnerText;

                virtualUploadItemList.Add(item);

                uploadObjectCounter++;
                count++;
            }

            // The virtual list size is raised by the number added rather than set, which matches
            // appending to a list that may already hold items.
            myListView3.VirtualListSize += count;
        }

        #endregion

        #region "upload process"

        /// <summary>
        /// Starts the job at index if its account is logged in. The first accountInstanceList entry
        /// whose UserAccount matches decides the outcome. Status 2 counts the job against that
        /// account and goes on to launch it. Status 1 or 4 returns and leaves the job waiting. Any
        /// other status sets the account to 4, refreshes its cached row and returns, so a later
        /// checkUploadPanel pass tries the job again.
        /// </summary>
        private void startUpload(int index)
        {
            string currentAccountString = virtualUploadItemList[index].UploadAccount;
            accountInstance currentAccount = null;

            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                if (accountInstanceList[i].UserAccount == currentAccountString)
                {
                    if (accountInstanceList[i].Status == 2)
                    {
                        // UploadCount is what checkUploadPanel compares with MaxUploadThread in
                        // per-account mode, so it must rise before the worker starts.
                        accountInstanceList[i].UploadCount++;
                        currentAccount = accountInstanceList[i];
                        break;
                    }
                    else if (accountInstanceList[i].Status == 1 || accountInstanceList[i].Status == 4)
                    {
                        return;
                    }
                    else
                    {
                        virtualUploadItemList[index].addEvent(0, "登入账号中...");
                        accountInstanceList[i].Status = 4;
                        // The cached display row is rebuilt so the account list shows the new
                        // status.
                        accountInstanceItem[i] = accountInstanceList[i].getInItemFormat();
                        return;
                    }
                }
            }

            // Reached only when no entry matched, because every matching branch either sets
            // currentAccount and breaks or returns.
            if (currentAccount == null)
            {
                virtualUploadItemList[index].Status = (int)uploadInstance.STATE.ERROR;
                virtualUploadItemList[index].addEvent(1, "账号不存在, 请检查账号列表");
                return;
            }

            // The delegates are stored in shared fields and rebuilt on every start; each worker
            // receives the instances created for it.
            uploadProgress = new uploadProgressDelegate(UploadProgress);
            uploadMessage = new uploadMessageDelegate(UploadMessage);
            uploadDataUpdate = new uploadDataUpdateDelegate(UploadDataUpdate);
            uploadCompleted = new uploadCompletedDelegate(UploadCompleted);
            _reportAccountSpace = new reportAccountSpace(ReportAccountSpace);
            _returnCookieSession = new returnCookieSession(ReturnCookieSession);
            // Marking the job WORKING before the thread starts keeps the next checkUploadPanel
            // pass from launching it a second time.
            virtualUploadItemList[index].Status = (int)uploadInstance.STATE.WORKING;
            // Stored as text in a sortable format; saveUploadQueue writes this string unchanged.
            virtualUploadItemList[index].StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SkyDriveUploadWorker upload = new SkyDriveUploadWorker(this, uploadProgress, uploadMessage, uploadDataUpdate, uploadCompleted, _reportAccountSpace, virtualUploadItemList[index], currentAccount, exeLocalPath, _returnCookieSession);
            upload.setConfig(_config);
            Thread uploadWork = new Thread(new ThreadStart(upload.upload));
            // A background thread does not keep the process alive when the window closes.
            uploadWork.IsBackground = true;
            // The thread name is the job's file path; stopUp and removeUp find the worker by
            // comparing it with FilePath.
            uploadWork.Name = virtualUploadItemList[index].FilePath;
            uploadWork.Start();
            // The thread and its worker are added together, so position j in
            // uploadWorkerThreadList matches position j in _uploadWorkerList. stopUp and removeUp
            // rely on this match.
            uploadWorkerThreadList.Add(uploadWork);
            _uploadWorkerList.Add(upload);
        }

        /// <summary>
        /// Refreshes the upload panel and tops up running uploads. It sums the speed of WORKING
        /// jobs, shows the total with the current thread count, redraws the list unless a removal
        /// is in progress and updates the log. It then scans the queue in order and starts waiting
        /// jobs until the configured thread limit is reached.
        /// </summary>
        private void checkUploadPanel()
        {
            //count current upload speed
            double currentTotal = 0;
            foreach (uploadInstance item in virtualUploadItemList)
            {
                if (item.Status == (int)uploadInstance.STATE.WORKING)
                {
                    currentTotal += item._UploadSpeed;
                }
            }
            totalUploadLabel.Text = "总上传: " + getSpeedInStdFormat(currentTotal) +
                "(" + uploadWorkerThreadList.Count + ")";
            // removeUp sets processing while it shrinks the list, so no redraw happens against a
            // list that is still changing.
            if (!processing)
            {
                myListView3.Refresh();
            }
            updateUploadLog();

            //check upload thread count, start upload job if needed
            for (int i = 0; i < virtualUploadItemList.Count; i++)
            {
                // Per-account mode caps all threads at TotalMaxUploadThread and each account at
                // MaxUploadThread. For example, with limits 5 and 2 and 3 threads running, at most
                // 2 more start in this pass, and an account already at 2 is skipped.
                // uploadWorkerThreadList.Count is checked again on each loop, so threads started
                // earlier in this pass count toward the cap.
                if (_config.EachAccount == true)
                {
                    if (uploadWorkerThreadList.Count >= _config.TotalMaxUploadThread)
                    {
                        break;
                    }
                    else if (virtualUploadItemList[i].Status == (int)uploadInstance.STATE.WAITING_FOR_START)
                    {
                        //check if account upload thread is full
                        string account = virtualUploadItemList[i].UploadAccount;
                        int accountIndex = -1;
                        // The search does not stop at a match, so the last entry with this
                        // UserAccount decides the limit check.
                        for (int j = 0; j < accountInstanceList.Count; j++)
                        {
                            if (accountInstanceList[j].UserAccount == account)
                            {
                                accountIndex = j;
                            }
                        }
                        // A job whose account is not in the list is passed over here and stays
                        // waiting.
                        if (accountIndex == -1)
                        {
                        }
                        else
                        {
                            if (accountInstanceList[accountIndex].UploadCount >= _config.MaxUploadThread)
                            {
                                // Only this account is full; queued jobs of other accounts
                                // further down may still start.
                                continue;
                            }
                            else
                            {
                                if (virtualUploadItemList[i].Status == (int)uploadInstance.STATE.WAITING_FOR_START)
                                    startUpload(i);
                            }
                        }
                    }
                }
                else
                {
                    // In shared mode MaxUploadThread caps the total, whatever the account.
                    // startUpload can return without adding a thread while an account logs in, so
                    // the count only grows for jobs that really started.
                    if (uploadWorkerThreadList.Count >= _config.MaxUploadThread)
                    {
                        break;
                    }
                    else if (virtualUploadItemList[i].Status == (int)uploadInstance.STATE.WAITING_FOR_START)
                        startUpload(i);
                }
            }
        }
        #endregion

        #region "upload functions"

        /// <summary>
        /// Opens the new-upload dialog with the current accounts. If it is confirmed, the returned
        /// jobs are appended to the queue with fresh IDs, the list is redrawn and the queue file is
        /// saved at once.
        /// </summary>
        public void showUploadForm()
        {
            // Puts the shared dialog into the mode used for adding uploads before it is shown
            // again.
            _newUploadGUI.setMode(true);
            //pass a list of account to the _newUpload
            List<accountInstance> accountList = new List<accountInstance>();
            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                accountList.Add(accountInstanceList[i]);
            }
            // accountList is a shallow copy of the account list, so an empty account list is caught
            // before the dialog opens.
            if (accountList.Count == 0)
            {
                MessageBox.Show("没有可用的账号, 请先加入账号", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _newUploadGUI.setAccountInstance(accountList);

            if (_newUploadGUI.ShowDialog() == DialogResult.OK)
            {
                List<uploadInstance> list = _newUploadGUI.getUploadList();
                foreach (uploadInstance obj in list)
                {
                    // Any ID set by the dialog is replaced, so IDs come only from
                    // uploadObjectCounter and stay unique across the queue.
                    obj.InstanceID = uploadObjectCounter;
                    virtualUploadItemList.Add(obj);
                    uploadObjectCounter++;
                }
                // The virtual size grows by exactly the number appended, keeping every index below
                // it backed by an item.
                myListView3.VirtualListSize += list.Count;
                myListView3.Refresh();
                saveUploadQueue();
            }
        }

        /*  
         *  0 - waiting
         *  1 - queue
         *  2 - uploading
         *  3 - done
         *  4 - failed / stop
         */
        private void startUp()
        {
            // Requeues the selected jobs that are not already waiting, running or completed, for
            // example ERROR or FORBIDDEN jobs. checkUploadPanel then starts them when a slot is
            // free.
            foreach (int item in myListView3.SelectedIndices)
            {
                if (virtualUploadItemList[item].Status != (int)uploadInstance.STATE.WAITING_FOR_START &&
                    virtualUploadItemList[item].Status != (int)uploadInstance.STATE.WORKING &&
                    virtualUploadItemList[item].Status != (int)uploadInstance.STATE.COMPLETED)
                    virtualUploadItemList[item].Status = (int)uploadInstance.STATE.WAITING_FOR_START;
            }
        }
        
        /// <summary>
        /// Same as startUp except that completed jobs are requeued too, so they upload again.
        /// </summary>
        private void reStartUp()
        {
            foreach (int item in myListView3.SelectedIndices)
            {
                if (virtualUploadItemList[item].Status != (int)uploadInstance.STATE.WAITING_FOR_START &&
                    virtualUploadItemList[item].Status != (int)uploadInstance.STATE.WORKING)
                    virtualUploadItemList[item].Status = (int)uploadInstance.STATE.WAITING_FOR_START;
            }
        }

        /// <summary>
        /// Running selected jobs are asked to stop through their worker, and their status is left
        /// for the worker to change. Waiting jobs become FORBIDDEN so checkUploadPanel skips them.
        /// </summary>
        private void stopUp()
        {
            ListView.SelectedIndexCollection collection = myListView3.SelectedIndices;
            for (int i = 0; i < collection.Count; i++)
            {
                int index = collection[i];
                if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WORKING)
                {
                    // Every thread whose name equals the job's file path gets a stop request. The
                    // worker at the same position is used, which works because startUpload adds to
                    // both lists in one step.
                    for (int j = 0; j < uploadWorkerThreadList.Count; j++)
                    {
                        if (uploadWorkerThreadList[j].Name == virtualUploadItemList[index].FilePath)
                        {
                            _uploadWorkerList[j].requestStop();
                        }
                    }
                }
                else if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WAITING_FOR_START)
                {
                    virtualUploadItemList[index].Status = (int)uploadInstance.STATE.FORBIDDEN;
                }
            }
        }

        /// <summary>
        /// Removes the selected jobs from the queue. Jobs that are not running are removed at once.
        /// Running jobs are only flagged Delete and asked to stop, so they stay in the list here.
        /// The log pane is cleared first because it may be showing a job that is about to go, and
        /// the queue file is saved at the end.
        /// </summary>
        private void removeUp()
        {
            // Suppresses the list redraw in checkUploadPanel until the removal finishes.
            processing = true;
            // Clears the remembered selection, since the index it pointed at may no longer exist
            // after removal.
            list3Index = -1;
            myListView4.VirtualListSize = 0;
            uploadLogItem = new List<ListViewItem>();
            ListView.SelectedIndexCollection collection = myListView3.SelectedIndices;
            // The selection is copied first because SelectedIndices is read live from the control
            // while VirtualListSize changes below.
            List<int> temp = new List<int>();
            foreach (int item in collection)
            {
                temp.Add(item);
            }
            // Walking from the last collected index back keeps the remaining lower indices
            // pointing at the same items after each RemoveAt.
            for (int i = temp.Count-1; i >= 0; i--)
            {
                int index = temp[i];
                if (virtualUploadItemList[index].Status == (int)uploadInstance.STATE.WORKING)
                {
                    for (int j = 0; j < uploadWorkerThreadList.Count; j++)
                    {
                        if (uploadWorkerThreadList[j].Name == virtualUploadItemList[index].FilePath)
                        {
                            virtualUploadItemList[index].Delete = true;
                            _uploadWorkerList[j].requestStop();
                        }
                    }
                }
                else
                {
                    virtualUploadItemList.RemoveAt(index);
                    // The virtual size drops in step with each removal, so the control never asks
                    // for an index past the end of the list.
                    myListView3.VirtualListSize--;
                }
            }
            myListView3.Refresh();
            saveUploadQueue();
            processing = false;
        }
        #endregion

        #region "completeUploadPanel"
        /// <summary>
        /// Builds the columns of the completed-jobs list and of its log list, switches both to
        /// virtual mode with their item callbacks and wires the context-menu items. Column
        /// positions matter: myListView9_ColumnClick sorts by index 0, 2, 4, 9 and 10, which are
        /// number, file name, account, link and real link here.
        /// </summary>
        private void initCompletedUploadPanel()
        {
            ColumnHeader ch_number3 = new ColumnHeader();
            ch_number3.Text = "编号";
            ch_number3.Width = 60;

            ColumnHeader ch_fileLocation3 = new ColumnHeader();
            ch_fileLocation3.Text = "文件位置";
            ch_fileLocation3.Width = 350;

            ColumnHeader ch_filename3 = new ColumnHeader();
            ch_filename3.Text = "文件名";
            ch_filename3.Width = 150;

            ColumnHeader ch_label3 = new ColumnHeader();
            ch_label3.Text = "标签";
            ch_label3.Width = 150;

            ColumnHeader ch_account3 = new ColumnHeader();
            ch_account3.Text = "上传账号";
            ch_account3.Width = 150;

            ColumnHeader ch_size3 = new ColumnHeader();
            ch_size3.Text = "大小";
            ch_size3.Width = 100;
            ch_size3.TextAlign = HorizontalAlignment.Right;

            ColumnHeader ch_done3 = new ColumnHeader();
            ch_done3.Text = "已上传";
            ch_done3.Width = 100;
            ch_done3.TextAlign = HorizontalAlignment.Right;

            ColumnHeader ch_speed3 = new ColumnHeader();
            ch_speed3.Text = "速度";
            ch_speed3.Width = 100;
            ch_speed3.TextAlign = HorizontalAlignment.Right;

            ColumnHeader ch_estTime3 = new ColumnHeader();
            ch_estTime3.Text = "剩时";
            ch_estTime3.Width = 100;
            ch_estTime3.TextAlign = HorizontalAlignment.Right;

            ColumnHeader ch_link3 = new ColumnHeader();
            ch_link3.Text = "网址";
            ch_link3.Width = 400;

            ColumnHeader ch_realLink3 = new ColumnHeader();
            ch_realLink3.Text = "真实载点";
            ch_realLink3.Width = 400;

            ColumnHeader ch_uploadLink3 = new ColumnHeader();
            ch_uploadLink3.Text = "上传网址";
            ch_uploadLink3.Width = 300;

            ColumnHeader ch_startTime3 = new ColumnHeader();
            ch_startTime3.Text = "开始时间";
            ch_startTime3.Width = 150;
            ch_startTime3.TextAlign = HorizontalAlignment.Center;

            ColumnHeader ch_endTime3 = new ColumnHeader();
            ch_endTime3.Text = "完成时间";
            ch_endTime3.Width = 150;
            ch_endTime3.TextAlign = HorizontalAlignment.Center;

            myListView9.Columns.AddRange(new ColumnHeader[] {ch_number3, ch_fileLocation3, 
                ch_filename3, ch_label3, ch_account3, ch_size3, ch_done3, 
                ch_speed3, ch_estTime3, ch_link3, ch_realLink3, 
                ch_uploadLink3, ch_startTime3, ch_endTime3});
            // In virtual mode rows come only from RetrieveVirtualItem, so the handler attached
            // below must be in place before VirtualListSize is raised.
            myListView9.VirtualMode = true;
            myListView9.SelectedIndexChanged += new EventHandler(myListView9_SelectedIndexChanged);
            myListView9.SmallImageList = imageList1;
            myListView9.ContextMenuStrip = contextMenuStrip4;
            
            myListView9.ColumnClick += new ColumnClickEventHandler(myListView9_ColumnClick);
            myListView9.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView9_RetrieveVirtualItem);

            ColumnHeader ch_time10 = new ColumnHeader();
            ch_time10.Text = "时间";
            ch_time10.Width = 150;

            ColumnHeader ch_message10 = new ColumnHeader();
            ch_message10.Text = "讯息";
            ch_message10.Width = 350;

            myListView10.Columns.AddRange(new ColumnHeader[] { ch_time10, ch_message10 });
            myListView10.VirtualMode = true;
            myListView10.ContextMenuStrip = contextMenuStrip5;
            myListView10.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView10_RetrieveVirtualItem);

            // Menu items 14, 15, 16, 18 to 22, 28 and 30 act on selected completed jobs; items 23
            // to 25 act on the log list.
            toolStripMenuItem14.Click += new EventHandler(toolStripMenuItem14_Click);
            toolStripMenuItem15.Click += new EventHandler(toolStripMenuItem15_Click);
            toolStripMenuItem16.Click += new EventHandler(toolStripMenuItem16_Click);
            toolStripMenuItem18.Click += new EventHandler(toolStripMenuItem18_Click);
            toolStripMenuItem19.Click += new EventHandler(toolStripMenuItem19_Click);
            toolStripMenuItem20.Click += new EventHandler(toolStripMenuItem20_Click);
            toolStripMenuItem21.Click += new EventHandler(toolStripMenuItem21_Click);
            toolStripMenuItem22.Click += new EventHandler(toolStripMenuItem22_Click);
            toolStripMenuItem28.Click += new EventHandler(toolStripMenuItem28_Click);
            toolStripMenuItem30.Click += new EventHandler(toolStripMenuItem30_Click);

            toolStripMenuItem23.Click += new EventHandler(toolStripMenuItem23_Click);
            toolStripMenuItem24.Click += new EventHandler(toolStripMenuItem24_Click);
            toolStripMenuItem25.Click += new EventHandler(toolStripMenuItem25_Click);
        }

        /// <summary>
        /// Copies the file names of the selected completed jobs to the clipboard, one per line.
        /// Passing true keeps the data on the clipboard after the program exits.
        /// </summary>
        private void toolStripMenuItem30_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            ListView.SelectedIndexCollection collection = myListView9.SelectedIndices;
            for (int i = 0; i < collection.Count; i++)
            {
                int index = collection[i];
                sb.Append(completedUploadedList[index].FileName).Append("\r\n");
            }
            Clipboard.SetDataObject(sb.ToString(), true);
        }

        /// <summary>
        /// Copies the upload URL of each selected completed job, one per line.
        /// </summary>
        private void toolStripMenuItem28_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            ListView.SelectedIndexCollection collection = myListView9.SelectedIndices;
            for (int i = 0; i < collection.Count; i++)
            {
                int index = collection[i];
                sb.Append(completedUploadedList[index].UploadUrl).Append("\r\n");
            }
            Clipboard.SetDataObject(sb.ToString(), true);
        }

        /// <summary>
        /// The guard covers the cleared state, where completedUploadLogItem is a new empty list
        /// while the control may still ask for a row.
        /// </summary>
        private void myListView10_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (completedUploadLogItem.Count>0)
            {
                e.Item = completedUploadLogItem[e.ItemIndex];
            }
        }

        private void toolStripMenuItem25_Click(object sender, EventArgs e)
        {
            clearCompletedUploadLog();
        }

        private void toolStripMenuItem24_Click(object sender, EventArgs e)
        {
            selectAllCompletedUploadLog();
        }

        private void toolStripMenuItem23_Click(object sender, EventArgs e)
        {
            copyCompletedUploadLog();
        }

        /// <summary>
        /// Description only; copyCompletedUpload ignores the other two flags when this one is set.
        /// </summary>
        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            copyCompletedUpload(false, false, true);
        }

        /// <summary>
        /// Real URL followed by "|" and the file name on each line.
        /// </summary>
        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
            copyCompletedUpload(true, true, false);
        }

        /// <summary>
        /// Real URL only.
        /// </summary>
        private void toolStripMenuItem20_Click(object sender, EventArgs e)
        {
            copyCompletedUpload(true, false, false);
        }

        /// <summary>
        /// Normal URL followed by "|" and the file name.
        /// </summary>
        private void toolStripMenuItem19_Click(object sender, EventArgs e)
        {
            copyCompletedUpload(false, true, false);
        }

        /// <summary>
        /// Normal URL only.
        /// </summary>
        private void toolStripMenuItem18_Click(object sender, EventArgs e)
        {
            copyCompletedUpload(false, false, false);
        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            selectAllCompletedUpload();
        }

        /// <summary>
        /// Deletes only after the user confirms; answering No leaves the list unchanged.
        /// </summary>
        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("要删除任务吗?", "确认", MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;
            deleteCompletedUpload();
        }

        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            restartCompletedUpload();
        }

        /// <summary>
        /// Supplies row e.ItemIndex from the completed list through getInItemFormat. Odd rows get a
        /// WhiteSmoke background, so rows 1, 3, 5 and so on are shaded.
        /// </summary>
        private void myListView9_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem item = completedUploadedList[e.ItemIndex].getInItemFormat();
            if (e.ItemIndex % 2 != 0)
            {
                item.BackColor = Color.WhiteSmoke;
            }
            e.Item = item;
        }

        /// <summary>
        /// Sorts the completed list by the clicked column and redraws. For each column, when its
        /// flag is set the list is sorted descending, otherwise ascending, and the flag is then
        /// flipped, so repeated clicks alternate. Columns other than 0, 2, 4, 9 and 10 do nothing.
        /// </summary>
        private void myListView9_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            switch (e.Column)
            {
                case 0:
                    if (sortCompletedUploadNumAscending)
                    {
                        completedUploadedList.Sort(uploadInstance.idComparisonDescending);
                    }
                    else
                    {
                        completedUploadedList.Sort(uploadInstance.idComparisonAscending);
                    }
                    sortCompletedUploadNumAscending = !sortCompletedUploadNumAscending;
                    myListView9.Refresh();
                    break;
                case 2:
                    if (sortCompletedUploadNameAscending)
                    {
                        completedUploadedList.Sort(uploadInstance.filenameComparisonDescending);
                    }
                    else
                    {
                        completedUploadedList.Sort(uploadInstance.filenameComparisonAscending);
                    }
                    sortCompletedUploadNameAscending = !sortCompletedUploadNameAscending;
                    myListView9.Refresh();
                    break;
                case 4:
                    if (sortCompletedUploadAccountAscending)
                    {
                        completedUploadedList.Sort(uploadInstance.accountComparisonDescending);
                    }
                    else
                    {
                        completedUploadedList.Sort(uploadInstance.accountComparisonAscending);
                    }
                    sortCompletedUploadAccountAscending = !sortCompletedUploadAccountAscending;
                    myListView9.Refresh();
                    break;
                case 9:
                    if (sortCompletedUploadUrlAscending)
                    {
                        completedUploadedList.Sort(uploadInstance.urlComparisonDescending);
                    }
                    else
                    {
                        completedUploadedList.Sort(uploadInstance.urlComparisonAscending);
                    }
                    sortCompletedUploadUrlAscending = !sortCompletedUploadUrlAscending;
                    myListView9.Refresh();
                    break;
                case 10:
                    if (sortCompletedUploadRealUrlAscending)
                    {
                        completedUploadedList.Sort(uploadInstance.realUrlComparisonDescending);
                    }
                    else
                    {
                        completedUploadedList.Sort(uploadInstance.realUrlComparisonAscending);
                    }
                    sortCompletedUploadRealUrlAscending = !sortCompletedUploadRealUrlAscending;
                    myListView9.Refresh();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the first selected index is tracked; the log pane follows that job even when more
        /// rows are selected.
        /// </summary>
        private void myListView9_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myListView9.SelectedIndices.Count > 0)
            {
                list9Index = myListView9.SelectedIndices[0];
            }
            else
            {
                list9Index = -1;
            }
            updateCompletedUploadLog();
        }

        /// <summary>
        /// Points the log pane at the event log of the completed job at list9Index, or empties the
        /// pane when nothing is selected.
        /// </summary>
        private void updateCompletedUploadLog()
        {
            if (list9Index == -1)
            {
                //clear log list
                myListView10.VirtualListSize = 0;
                completedUploadLogItem = new List<ListViewItem>();
            }
            else
            {
                // This assigns a reference, so completedUploadLogItem is the job's own EventLog
                // list rather than a copy.
                completedUploadLogItem = completedUploadedList[list9Index].EventLog;


                // The size is only set when it differs, which avoids needless resets on repeated
                // selection events.
                if (myListView10.VirtualListSize != completedUploadLogItem.Count)
                {
                    myListView10.VirtualListSize = completedUploadLogItem.Count;
                }
            }
            myListView10.Refresh();
        }

        /// <summary>
        /// Writes completedUploadedList to completedUploadQueuePath using the same root and Job
        /// layout as saveUploadQueue. Statuses are written unchanged here, because nothing in this
        /// list is started from the file.
        /// </summary>
        private void saveCompletedUploadQueue()
        {
            savingCompletedUploadQueue = true;
            statusLabel.Text = "储存上传清单中....";
            XmlDocument xmlDoc = new XmlDocument();
            StringBuilder sbXml = new StringBuilder();
            sbXml.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            sbXml.Append("<UploadQueue>");
            sbXml.Append("</UploadQueue>");
            xmlDoc.LoadXml(sbXml.ToString());
            XmlElement job, jobLocation, jobFilename, jobLabel, jobFileSize, jobAccount, jobLink, jobState, uploadLink, realLink, description, startTime, endTime;

            foreach (uploadInstance item in completedUploadedList)
            {
                job = xmlDoc.CreateElement("Job");
                jobLocation = xmlDoc.CreateElement("JobLocation");
                jobFilename = xmlDoc.CreateElement("FileName");
                jobLabel = xmlDoc.CreateElement("JobLabel");
                jobFileSize = xmlDoc.CreateElement("FileSize");
                jobAccount = xmlDoc.CreateElement("JobAccount");
                jobLink = xmlDoc.CreateElement("JobLink");
                jobState = xmlDoc.CreateElement("JobState");
                uploadLink = xmlDoc.CreateElement("UploadLink");
                realLink = xmlDoc.CreateElement("RealLink");
                description = xmlDoc.CreateElement("Description");
                startTime = xmlDoc.CreateElement("StartTime");
                endTime = xmlDoc.CreateElement("EndTime");

                jobLocation.InnerText = item.FilePath;
                jobFilename.InnerText = item.FileName;
                jobLabel.InnerText = item.Label;
                jobFileSize.InnerText = item.TotalSize.ToString();
                jobAccount.InnerText = item.UploadAccount;
                jobLink.InnerText = item.Url;
                uploadLink.InnerText = item.UploadUrl;
                realLink.InnerText = item.RealUrl;
                description.InnerText = item.Description;
                startTime.InnerText = item.StartTime;
                endTime.InnerText = item.EndTime;

                jobState.InnerText = item.Status.ToString();

                job.AppendChild(jobLocation);
                job.AppendChild(jobFilename);
                job.AppendChild(jobLabel);
                job.AppendChild(jobFileSize);
                job.AppendChild(jobAccount);
                job.AppendChild(jobLink);
                job.AppendChild(jobState);
                job.AppendChild(uploadLink);
                job.AppendChild(realLink);
                job.AppendChild(description);
                job.AppendChild(startTime);
                job.AppendChild(endTime);

                xmlDoc.DocumentElement.AppendChild(job);
            }
            using (FileStream fs = new FileStream(completedUploadQueuePath, FileMode.Create))
                xmlDoc.Save(fs);
            statusLabel.Text = "";
            savingCompletedUploadQueue = false;
        }

        /// <summary>
        /// Appends completed jobs from completedUploadQueuePath, numbering them from
        /// completedUploadObjectCounter. It follows the same required and optional element rules as
        /// loadUploadQueue.
        /// </summary>
        private void loadCompletedUploadQueue()
        {
            int count = 0;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(completedUploadQueuePath);
            XmlNodeList xnl = xmlDoc.SelectNodes("UploadQueue/Job");

            string location, filename, label, account;
            double fileSize;
            string link, uploadLink;
            int state;
            uploadInstance item;
            Type t = typeof(XmlNode);

            foreach (System.Xml.XmlNode xn in xnl)
            {
                location = xn.SelectSingleNode("JobLocation").InnerText;
                filename = xn.SelectSingleNode("FileName").InnerText;
                label = xn.SelectSingleNode("JobLabel").InnerText;
                fileSize = Convert.ToDouble(xn.SelectSingleNode("FileSize").InnerText);
                account = xn.SelectSingleNode("JobAccount").InnerText;
                link = xn.SelectSingleNode("JobLink").InnerText;
                uploadLink = xn.SelectSingleNode("UploadLink").InnerText;
                state = Convert.ToInt32(xn.SelectSingleNode("JobState").InnerText);

                item = new uploadInstance(completedUploadObjectCounter, location, filename, label, account, state, fileSize);
                item.Url = link;
                item.UploadUrl = uploadLink;
                XmlNode realLink = xn.SelectSingleNode("RealLink");
                if (t.IsInstanceOfType(realLink))
                    item.RealUrl = realLink.InnerText;
                XmlNode description = xn.SelectSingleNode("Description");
                if (t.IsInstanceOfType(description))
                    item.Description = description.InnerText;
                XmlNode startTime = xn.SelectSingleNode("StartTime");
                if (t.IsInstanceOfType(startTime))
                    item.StartTime = startTime.InnerText;
                XmlNode endTime = xn.SelectSingleNode("EndTime");
                if (t.IsInstanceOfType(endTime))
                    item.EndTime = endTime.InnerText;
                completedUploadedList.Add(item);

                completedUploadObjectCounter++;
                count++;
            }
            // Grown by the number loaded, so rows already in the list keep their indices.
            myListView9.VirtualListSize += count;
        }

        /// <summary>
        /// Acts only while the completed list has focus and copies "account|url|filename" for each
        /// selected job, one per line.
        /// </summary>
        private void toolStripMenuItem46_Click(object sender, EventArgs e)
        {
            if (myListView9.Focused)
            {
                StringBuilder sb = new StringBuilder();
                ListView.SelectedIndexCollection collection = myListView9.SelectedIndices;
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    sb.Append(completedUploadedList[index].UploadAccount).Append("|");
                    sb.Append(completedUploadedList[index].Url).Append("|");
                    sb.Append(completedUploadedList[index].FileName).Append("\r\n");
                }
                Clipboard.SetDataObject(sb.ToString(), true);
            }
        }

        /// <summary>
        /// Moves the selected completed jobs back into the upload queue. Each one gets a new ID
        /// from uploadObjectCounter and the WAITING_FOR_START status so checkUploadPanel starts it.
        /// The same instance object is moved rather than copied, so its event log goes with it.
        /// Only the completed-queue file is rewritten here.
        /// </summary>
        private void restartCompletedUpload()
        {
            //stop showing completed upload log
            myListView10.VirtualListSize = 0;
            completedUploadLogItem = new List<ListViewItem>();
            myListView10.Refresh();
            ListView.SelectedIndexCollection collection = myListView9.SelectedIndices;
            // Going from the last selected index backward keeps the lower indices valid as
            // RemoveAt shifts later items down.
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                int index = collection[i];
                
                uploadInstance instance = completedUploadedList[index];
                instance.InstanceID = uploadObjectCounter;
                instance.Status = (int)uploadInstance.STATE.WAITING_FOR_START;
                uploadObjectCounter++;
                virtualUploadItemList.Add(instance);
                myListView3.VirtualListSize++;
                myListView3.Refresh();
                // The completed list's virtual size drops before the matching RemoveAt, keeping
                // the row count equal to the list length after each step.
                myListView9.VirtualListSize--;
                completedUploadedList.RemoveAt(index);
                myListView9.Refresh();
            }
            saveCompletedUploadQueue();
        }

        /// <summary>
        /// Drops the selected completed jobs for good, after the log pane is cleared in case it was
        /// showing one of them, and then rewrites the completed-queue file.
        /// </summary>
        private void deleteCompletedUpload()
        {
            //stop showing completed upload log
            myListView10.VirtualListSize = 0;
            completedUploadLogItem = new List<ListViewItem>();
            myListView10.Refresh();
            ListView.SelectedIndexCollection collection = myListView9.SelectedIndices;

            // The selection is snapshotted because it is read from the control, whose size changes
            // during the loop.
            List<int> temp = new List<int>();
            foreach (int item in collection)
            {
                temp.Add(item);
            }
            for (int i = temp.Count - 1; i >= 0; i--)
            {
                int index = temp[i];
                completedUploadedList.RemoveAt(index);
                myListView9.VirtualListSize--;
            }
            myListView9.Refresh();
            saveCompletedUploadQueue();
        }

        /// <summary>
        /// Selects every row by index, up to the number of completed jobs.
        /// </summary>
        private void selectAllCompletedUpload()
        {
            for (int i = 0; i < completedUploadedList.Count; i++)
            {
                myListView9.Items[i].Selected = true;
            }
        }

        /// <summary>
        /// Builds one line per selected completed job. If copyDescription is set, only descriptions
        /// are copied. Otherwise each line holds the real or normal URL, optionally followed by "|"
        /// and the file name. For example, (true, true, false) gives "realUrl|name" and (false,
        /// false, false) gives just the URL.
        /// </summary>
        private void copyCompletedUpload(bool copyRealUrl, bool copyFileName, bool copyDescription)
        {
            StringBuilder sb = new StringBuilder();
            ListView.SelectedIndexCollection collection = myListView9.SelectedIndices;
            if (copyDescription)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    sb.Append(completedUploadedList[index].Description).Append("\r\n");
                }
            }
            else
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    int index = collection[i];
                    if (copyRealUrl)
                    {
                        sb.Append(completedUploadedList[index].RealUrl);
                    }
                    else
                    {
                        sb.Append(completedUploadedList[index].Url);
                    }

                    if (copyFileName)
                    {
                        sb.Append("|" + completedUploadedList[index].FileName);
                    }
                    sb.Append("\r\n");
                }
            }
            Clipboard.SetDataObject(sb.ToString(), true);
        }

        /// <summary>
        /// Copies the selected log lines of the completed job at list9Index, each as its first
        /// column, a space and the message column. The early return covers the case where no
        /// completed job is selected, so no log is showing.
        /// </summary>
        private void copyCompletedUploadLog()
        {
            ListView.SelectedIndexCollection collection = myListView10.SelectedIndices;
            if (myListView9.SelectedIndices.Count == 0)
            {
                return;
            }
            string copyString = "";
            for (int i = 0; i < collection.Count; i++)
            {
                int index = collection[i];             
                
                    copyString += completedUploadedList[list9Index].EventLog[index].Text + " " +
    completedUploadedList[list9Index].EventLog[index].SubItems[1].Text + "\r\n";
            }

            // False means the text is not kept on the clipboard once the program exits, unlike the
            // other copy commands here.
            Clipboard.SetDataObject(copyString, false);
        }
        #endregion
    }
}
