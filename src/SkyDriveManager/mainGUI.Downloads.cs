/*
 * Runs the download panel of the main form, along with a shared stop command, some toolbar
 * handlers and the callback delegate types that background workers call. Download jobs are kept in
 * virtualDownloadItemList, which virtual list view myListView5 shows, and myListView6 shows the
 * event log of the selected job. Each worker thread reports progress, messages, data changes and
 * completion through delegates; these re-run themselves on the UI thread with Invoke and update
 * the job found by InstanceID. checkDownloadPanel sums speeds, redraws and starts waiting jobs up
 * to _config.MaxDownloadThread, and each started job adds a thread and a worker at the same index
 * of two parallel lists. The queue is written to XML at downloadQueuePath by saveDownloadQueue and
 * read back by loadDownloadQueue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using WeifenLuo.WinFormsUI.Docking;
using generalComponents;
namespace SkyDriveManager
{
    #region Callback_Interface

    /// <summary>
    /// 回傳下載進度資訊
    /// </summary>
    /// <param name="_downloadObjectID"></param>
    /// <param name="fileSize"></param>
    /// <param name="downloadSpeed"></param>
    /// <param name="totalDownload"></param>
    /// <param name="remainTime"></param>
    /// <param name="_downloadSpeed"></param>
    delegate void downloadProgressDelegate(int _downloadObjectID,double fileSize,string downloadSpeed,double totalDownload,double remainTime,double _downloadSpeed);

    /// <summary>
    /// 回傳下載過程訊息
    /// </summary>
    /// <param name="_downloadObjectID"></param>
    /// <param name="messageType"></param>
    /// <param name="message"></param>
    delegate void downloadMessageDelegate(int _downloadObjectID,int messageType,string message);

    /// <summary>
    /// 更新下載視窗的訊息(包括檔名、檔案大小)
    /// </summary>
    /// <param name="_downloadObjectID"></param>
    /// <param name="updateType"></param>
    /// <param name="updateString"></param>
    delegate void downloadDataUpdateDelegate(int _downloadObjectID,int updateType,string updateString);

    /// <summary>
    /// 回傳下載完成訊息
    /// </summary>
    /// <param name="_downloadObjectID"></param>
    /// <param name="success"></param>
    delegate void downloadCompletedDelegate(int _downloadObjectID,bool success,bool userStop);
    
    /// <summary>
    /// Callback signature for the end of a login run of one account instance, carrying the same
    /// success and user-stop flags as the download completion callback.
    /// </summary>
    delegate void completedLogin(int instanceID,bool success,bool userStop);
        
    /// <summary>
    /// 回傳上傳進度資訊(總上傳量,剩下時間,上傳速度)
    /// </summary>
    /// <param name="totalUpload"></param>
    /// <param name="remainTime"></param>
    /// <param name="_uploadSpeed"></param>
    /// <param name="uploadSpeed"></param>
    delegate void uploadProgressDelegate(int _uploadObjectID, double totalUpload,double remainTime,double _uploadSpeed,string uploadSpeed);

    /// <summary>
    /// 上傳完成訊息
    /// </summary>
    /// <param name="_accountID"></param>
    /// <param name="success"></param>
    /// <param name="userStop"></param>
    delegate void uploadCompletedDelegate(int _uploadObjectID,int _accountID,bool success,bool userStop);

    /// <summary>
    /// 回傳上傳過程訊息
    /// </summary>
    /// <param name="_uploadObjectID"></param>
    /// <param name="messageType"></param>
    /// <param name="message"></param>
    delegate void uploadMessageDelegate(int _uploadObjectID, int messageType, string message);

    /// <summary>
    /// 更新檔名、檔案大小等資訊
    /// </summary>
    /// <param name="_uploadObjectID"></param>
    /// <param name="updateType"></param>
    /// <param name="updateString"></param>
    delegate void uploadDataUpdateDelegate(int _uploadObjectID, int updateType, string updateString);
    
    delegate void returnCookieSession(int instanceID, List<myCookie> session);

    delegate void processComplete(bool success, bool userStop);

    delegate void reportAccountSpace(int instanceID, double usedSize, double totalSize);

    delegate void returnHomeUrl(int instanceID, string homeUrl);

    delegate void returnFolderList(int parentNodeListID, List<folderInstance> _folderInstanceList);

    delegate void returnFileList(List<fileInstance> _fileInstanceList);

    delegate void deleteMessageDelegate(int _deleteObjectID, int messageType, string message);

    delegate void reportLoginMessage(int instanceID, int messageType, string message);

    delegate void reportLogMessage(int messageType, string message);

    delegate void deleteFolder(int treeNodeID);

    delegate void renameFolder(int nodeID, string nodeNewName, string nodeNewUrl);

    delegate void deleteFile(string _url);

    delegate void renameFile(string oldFileUrl,string newFileName,string newFileUrl);

    delegate void deleteCompletedDelegate(int _deleteObjectID, bool success, bool userStop);

    delegate void receiveRealLink(string url, string realUrl);

    #endregion

    public partial class mainGUI : DockContent
    {
        #region 共用方法
        /// <summary>
        /// 停止工作
        /// </summary>
        private void stopAllJob()
        {
            // Acts on whichever of the three list views has focus; if none of them is focused,
            // nothing is stopped.
            int counter;
            int counter2;
            if (myListView5.Focused)
            {
                #region 結束下載工作
                // A running job is stopped by asking the worker whose thread Name equals the job's
                // Url; the worker list and the thread list are appended together, so the same
                // index reaches the matching worker. A waiting job is set to FORBIDDEN so the
                // periodic check does not start it.
                for (counter = 0; counter < virtualDownloadItemList.Count; counter++)
                {
                    if (virtualDownloadItemList[counter].Status == (int)downloadInstance.STATE.WORKING)//下載中
                    {
                        // The inner loop does not break, so every worker whose thread carries that
                        // Url is asked to stop.
                        for (counter2 = 0; counter2 < downloadWorkerThreadList.Count; counter2++)
                        {
                            if (downloadWorkerThreadList[counter2].Name == virtualDownloadItemList[counter].Url)
                            {
                                //已送下載
                                _downloadWorkerList[counter2].requestStop();
                            }
                        }
                    }
                    else if (virtualDownloadItemList[counter].Status == (int)downloadInstance.STATE.WAITING_FOR_START)//等待中
                    {
                        virtualDownloadItemList[counter].Status = (int)downloadInstance.STATE.FORBIDDEN;
                    }
                }
                #endregion
            }
            else if (myListView3.Focused)
            {
                #region 結束上傳工作
                // Uploads follow the same pattern, except that a worker thread is matched by the
                // job's FilePath instead of a Url.
                for (counter = 0; counter < virtualUploadItemList.Count; counter++)
                {
                    if (virtualUploadItemList[counter].Status == (int)uploadInstance.STATE.WORKING)
                    {
                        for (counter2 = 0; counter2 < uploadWorkerThreadList.Count; counter2++)
                        {
                            if (uploadWorkerThreadList[counter2].Name == virtualUploadItemList[counter].FilePath)
                            {
                                _uploadWorkerList[counter2].requestStop();
                            }
                        }
                    }
                    else if (virtualUploadItemList[counter].Status == (int)uploadInstance.STATE.WAITING_FOR_START)
                    {
                        virtualUploadItemList[counter].Status = (int)uploadInstance.STATE.FORBIDDEN;
                    }
                }

                #endregion
            }
            else if (myListView1.Focused)
            {
                #region 結束超連結主機登入工作
                // Account states are raw integers here. Accounts in state 1 have their login
                // worker asked to stop, found by a thread Name equal to the InstanceID as text.
                // Accounts in state 4 are reset to 0.
                for (counter = 0; counter < accountInstanceList.Count; counter++)
                {
                    if (accountInstanceList[counter].Status == 1)
                    {
                        for (counter2 = 0; counter2 < loginThreadList.Count; counter2++)
                        {
                            if (loginThreadList[counter2].Name == accountInstanceList[counter].InstanceID.ToString())
                            {
                                loginWorkerList[counter2].requestStop();
                            }
                        }
                    }
                    else if (accountInstanceList[counter].Status == 4)
                    {
                        accountInstanceList[counter].Status = 0;
                        // The row is rebuilt and stored at the same index of accountInstanceItem,
                        // keeping that cache parallel to accountInstanceList so the list shows the
                        // reset state.
                        accountInstanceItem[counter] = accountInstanceList[counter].getInItemFormat();
                    }
                }
                #endregion
            }
        }
        #endregion



        #region 工具列「連結&分享」
        /// <summary>
        /// 點下「登入」
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loginToolStripButton_Click_1(object sender, EventArgs e)
        {
            startLogin();
        }
        /// <summary>
        /// 點「離開」
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        { }
        /// <summary>
        /// 連至Skydrive
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // If the browser process cannot be started, the exception is swallowed and the
                // click has no effect.
                System.Diagnostics.Process.Start("IExplore.exe", "http://login.live.com/login.srf?wa=wsignin1.0&rpsnv=11&ct=1250005825&rver=5.5.4177.0&wp=MBI&wlcxt=title&wreply=http:%2F%2Ffavorites.live.com%2Fwelcome.aspx%3Fmkt%3Dzh-cn&lc=2052&id=250206");
            }
            catch (System.Exception e1)
            { }
        }
        #endregion

        #region 工具列「檔案」
        /// <summary>
        /// 開啟本機資料夾
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder path is fixed in code. A failure to start Explorer is swallowed.
                System.Diagnostics.Process.Start("explorer.exe", @"C:\skydrive downloads");
            }
            catch (System.Exception e1)
            { }
        }
        /// <summary>
        /// 上傳
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the upload toolbar button handler, passing null for sender and args, so that
            // handler must not depend on them.
            toolStripButton11_Click(null, null);
        }
        /// <summary>
        /// 下載
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the download toolbar button handler with null sender and args, the same way
            // the upload item does.
            toolStripButton20_Click(null, null);
        }
        #endregion

        #region 工具列「幫助」
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("IExplore.exe", "http://blog.example/help/item/help-page.html");
            }
            catch (System.Exception e1)
            { }
        }
        #endregion


        #region 下載框相關及下載功能


        /// <summary>
        /// 初始化下載框元件
        /// </summary>
        private void initDownloadPanel()
        {
            //下載清單
            myListView5.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView5_RetrieveVirtualItem);
            // Changing the selection reloads the log pane from the selected job.
            myListView5.SelectedIndexChanged += new EventHandler(myListView5_SelectedIndexChanged);
            myListView5.DoubleClick += new EventHandler(myListView5_DoubleClick);
            //下載訊息
            myListView6.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView6_RetrieveVirtualItem);
        }
        #region 下載清單相關
        /// <summary>
        /// 下載清單Virtual item動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myListView5_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // In virtual mode the list view asks for each visible row by index. The row is built
            // fresh from the job each time, so a Refresh shows current values.
            ListViewItem _item = virtualDownloadItemList[e.ItemIndex].getInItemFormat();
            // Odd indices (1, 3, 5, ...) get a light background, which stripes the rows.
            if (e.ItemIndex % 2 != 0)
            {
                _item.BackColor = System.Drawing.Color.WhiteSmoke;
            }
            e.Item = _item;
        }
        /// <summary>
        /// 下載清單的index改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myListView5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected index drives the log pane: with rows 2 and 5 selected, the
            // log of row 2 is shown. With no selection the pane is emptied and list5Index becomes
            // -1.
            if (myListView5.SelectedIndices.Count > 0)
            {
                list5Index = myListView5.SelectedIndices[0];
                updateDownloadLog();
            }
            else
            {
                list5Index = -1;
                myListView6.VirtualListSize = 0;
                downloadLogItem = new List<ListViewItem>();
            }
        }
        #endregion
        #region 訊息清單相關
        /// <summary>
        /// 訊息清單Virtual item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myListView6_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // No item is supplied while the log list is empty; otherwise the row is taken directly
            // from the selected job's EventLog list.
            if (downloadLogItem.Count > 0)
            {
                e.Item = downloadLogItem[e.ItemIndex];
            }
        }
        /// <summary>
        /// 更新下載訊息
        /// </summary>
        private void updateDownloadLog()
        {
            if (list5Index != -1)
            {
                // The job's EventLog is used for display. The virtual size is reset only when the
                // count differs, so events added between periodic checks appear on the next pass.
                downloadLogItem = virtualDownloadItemList[list5Index].EventLog;
                if (myListView6.VirtualListSize != downloadLogItem.Count)
                {
                    myListView6.VirtualListSize = downloadLogItem.Count;
                }
            }
            else
            {
                myListView6.VirtualListSize = 0;
                downloadLogItem = new List<ListViewItem>();
            }
        }
        #endregion
        /// <summary>
        /// 找出下載ID在下載清單中的位置
        /// </summary>
        /// <param name="objectID"></param>
        /// <returns></returns>
        private int findIndexInDownloadList(int objectID)
        {
            // Uses a linear search on InstanceID because list positions shift when jobs are
            // removed, while workers report by ID. The result is -1 once the job has left the
            // list.
            for (int counter = 0; counter < virtualDownloadItemList.Count; counter++)
            {
                if (virtualDownloadItemList[counter].InstanceID == objectID)
                {
                    return counter;
                }
            }
            return -1;
        }

        #region 下載清單相關控制
        /// <summary>
        /// 回傳下載進度資訊
        /// </summary>
        /// <param name="_downloadObjectID"></param>
        /// <param name="fileSize"></param>
        /// <param name="downloadSpeed"></param>
        /// <param name="totalDownload"></param>
        /// <param name="remainTime"></param>
        /// <param name="_downloadSpeed"></param>
        private void DownloadProgress(int _downloadObjectID,double fileSize,string downloadSpeed,double totalDownload,double remainTime,double _downloadSpeed)
        {
            // Called on a worker thread, this Invoke blocks the worker until the UI thread runs
            // the same method, which then takes the else branch. The delegate is also stored in
            // the shared downloadProgress field.
            if (this.InvokeRequired)
            {
                downloadProgress = new downloadProgressDelegate(DownloadProgress);
                this.Invoke(downloadProgress, _downloadObjectID, fileSize, downloadSpeed, totalDownload, remainTime, _downloadSpeed);
            }
            else
            {
                // Progress for a job that is no longer listed, such as one already removed, is
                // dropped.
                int updateIndex = findIndexInDownloadList(_downloadObjectID);
                if (updateIndex != -1)
                {
                    virtualDownloadItemList[updateIndex].TotalSize = fileSize;
                    virtualDownloadItemList[updateIndex].DownloadSpeed = downloadSpeed;
                    virtualDownloadItemList[updateIndex].TotalCompleted = totalDownload;
                    virtualDownloadItemList[updateIndex].TimeEstimate = remainTime;
                    virtualDownloadItemList[updateIndex]._DownloadSpeed = _downloadSpeed;
                }
            }
        }
        /// <summary>
        /// 回傳下載過程訊息
        /// </summary>
        /// <param name="_downloadObjectID"></param>
        /// <param name="messageType"></param>
        /// <param name="message"></param>
        private void DownloadMessage(int _downloadObjectID, int messageType, string message)
        {
            // Marshals to the UI thread the same way as DownloadProgress, then appends the message
            // to the job's event log.
            if (this.InvokeRequired)
            {
                downloadMessage = new downloadMessageDelegate(DownloadMessage);
                this.Invoke(downloadMessage, _downloadObjectID, messageType ,message);
            }
            else
            {
                int updateIndex = findIndexInDownloadList(_downloadObjectID);
                if (updateIndex != -1)
                {
                    virtualDownloadItemList[updateIndex].addEvent(messageType, message);
                }
            }
        }
        /// <summary>
        /// 更新下載眶的特定資訊(包括檔名、檔案大小)
        /// </summary>
        /// <param name="_downloadObjectID"></param>
        /// <param name="updateType"></param>
        /// <param name="updateString"></param>
        private void DownloadDataUpdate(int _downloadObjectID, int updateType, string updateString)
        {
            if (this.InvokeRequired)
            {
                downloadDataUpdate = new downloadDataUpdateDelegate(DownloadDataUpdate);
                this.Invoke(downloadDataUpdate, _downloadObjectID, updateType, updateString);
            }
            else
            {
                // Updates for a job that has already been removed are ignored.
                int updateIndex = findIndexInDownloadList(_downloadObjectID);
                if (updateIndex != -1)
                {
                    // Type 0 replaces the file name. Type 1 parses the size as Int64: "1048576" is
                    // stored as 1048576. Any other type is ignored, and a non-numeric string makes
                    // Convert.ToInt64 throw.
                    if (updateType == 0)
                    {
                        virtualDownloadItemList[updateIndex].FileName = updateString;
                    }
                    else if (updateType == 1)
                    {
                        virtualDownloadItemList[updateIndex].TotalSize = Convert.ToInt64(updateString);
                    }
                }
            }
        }
        /// <summary>
        /// 回傳下載完成訊息
        /// </summary>
        /// <param name="_downloadObjectID"></param>
        /// <param name="success"></param>
        /// <param name="userStop"></param>
        private void DownloadCompleted(int _downloadObjectID, bool success, bool userStop)
        {
            if (this.InvokeRequired)
            {
                downloadCompleted = new downloadCompletedDelegate(DownloadCompleted);
                this.Invoke(downloadCompleted, _downloadObjectID, success, userStop);
            }
            else
            {
                int updateIndex = findIndexInDownloadList(_downloadObjectID);
                if (updateIndex != -1)
                {
                    // A user stop leaves the job FORBIDDEN and adds no log event. Otherwise the
                    // job becomes COMPLETED or ERROR and gets a log event of type 0 for success or
                    // 1 for failure.
                    if(userStop)
                    {
                        virtualDownloadItemList[updateIndex].Status = (int)downloadInstance.STATE.FORBIDDEN;
                    }
                    else
                    {
                        virtualDownloadItemList[updateIndex].Status = success ? (int)downloadInstance.STATE.COMPLETED : (int)downloadInstance.STATE.ERROR;
                        virtualDownloadItemList[updateIndex].addEvent(success ? 0 : 1, success ? "下载完成" : "下载失败");
                    }
                    // The speed text and value are cleared so the list no longer shows a rate for
                    // the finished job.
                    virtualDownloadItemList[updateIndex].DownloadSpeed = "";
                    virtualDownloadItemList[updateIndex]._DownloadSpeed = 0;

                    // EndTime is stamped only on success, as text such as 2000-01-31 13:05:09.
                    if (success)
                    {
                        virtualDownloadItemList[updateIndex].EndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    
                    #region 刪除工作
                    // Worker threads and workers are kept in two parallel lists matched by index,
                    // so both must be removed at the same position together. Only this job's own
                    // worker is removed, as another job with the same Url has a thread of that name.
                    for (int counter = 0; counter < downloadWorkerThreadList.Count; counter++)
                    {
                        // Compares by reference, so the match is this job's own worker even when
                        // another job has the same Url.
                        if (_downloadWorkerList[counter].mDownloadInstance == virtualDownloadItemList[updateIndex])
                        {
                            downloadWorkerThreadList.RemoveAt(counter);
                            _downloadWorkerList.RemoveAt(counter);
                            break;
                        }
                    }
                    #endregion


                    // Delete is set by removeDown for jobs that were running. Their removal waits
                    // until the worker finishes, and the virtual size shrinks by one to match the
                    // list.
                    if (virtualDownloadItemList[updateIndex].Delete)
                    {
                        //如果被標為刪除
                        virtualDownloadItemList.RemoveAt(updateIndex);
                        myListView5.VirtualListSize -= 1;
                    }
                    #region 儲存下載清單
                    // The queue file is rewritten after every completion, so its saved states
                    // follow the list.
                    saveDownloadQueue();
                    #endregion
                }
            }
        }
        /// <summary>
        /// 儲存下載清單
        /// </summary>
        private void saveDownloadQueue()
        {
            // savingDownloadQueue is true for the duration of the save, and the status label shows
            // a saving text until it ends.
            savingDownloadQueue = true;
            statusLabel.Text = "储存下载清单中....";
            XmlDocument downloadQueue = new XmlDocument();
            #region 建立File Root
            StringBuilder _str = new StringBuilder();
            // An empty DownloadQueue root is built first; one Job element per list entry is
            // appended below it.
            _str.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            _str.Append("<DownloadQueue>");
            _str.Append("</DownloadQueue>");
            downloadQueue.LoadXml(_str.ToString());
            #endregion
            foreach (downloadInstance a in virtualDownloadItemList)
            {
                #region 建立每個工作元素
                XmlElement Job, JobLink, FileName, JobLabel, SaveDirectrory, JobState, Description, StartTime, EndTime;
                Job = downloadQueue.CreateElement("Job");
                JobLink = downloadQueue.CreateElement("JobLink");
                FileName = downloadQueue.CreateElement("FileName");
                JobLabel = downloadQueue.CreateElement("JobLabel");
                SaveDirectrory = downloadQueue.CreateElement("SaveDirectrory");
                JobState = downloadQueue.CreateElement("JobState");
                Description=downloadQueue.CreateElement("Description");
                StartTime=downloadQueue.CreateElement("StartTime");
                EndTime=downloadQueue.CreateElement("EndTime");


                JobLink.InnerText = a.Url;
                FileName.InnerText = a.FileName;
                JobLabel.InnerText = a.Label;
                SaveDirectrory.InnerText = a.SaveDirectory;
                StartTime.InnerText = a.StartTime;
                EndTime.InnerText = a.EndTime;

                // Because waiting and working jobs are saved as FORBIDDEN, a reloaded queue holds
                // no WAITING_FOR_START job, and checkDownloadPanel starts nothing by itself after
                // loading.
                int tempStatus = a.Status;
                if (tempStatus == (int)downloadInstance.STATE.WAITING_FOR_START || tempStatus == (int)downloadInstance.STATE.WORKING)
                {
                    //等待中與下載中一律用暫停取代
                    tempStatus = (int)downloadInstance.STATE.FORBIDDEN;
                }
                JobState.InnerText = tempStatus.ToString();
                Description.InnerText = a.Description;


                Job.AppendChild(JobLink);
                Job.AppendChild(FileName);
                Job.AppendChild(JobLabel);
                Job.AppendChild(SaveDirectrory);
                Job.AppendChild(JobState);
                Job.AppendChild(Description);
                Job.AppendChild(StartTime);
                Job.AppendChild(EndTime);

                downloadQueue.DocumentElement.AppendChild(Job);
                #endregion
            }
            // FileMode.Create truncates an existing file, so the file holds exactly the current
            // list. The element names, including SaveDirectrory as spelled, must match those read
            // in loadDownloadQueue.
            using (FileStream stream = new FileStream(downloadQueuePath, FileMode.Create))
                downloadQueue.Save(stream);

            statusLabel.Text = "";
            savingDownloadQueue = false;
        }
        /// <summary>
        /// 取得下在清單
        /// </summary>
        private void loadDownloadQueue()
        {
            int counter = 0;

            XmlDocument downloadQueue = new XmlDocument();
            // With a null XmlResolver, external DTDs and entities referenced by the file are not
            // fetched.
            downloadQueue.XmlResolver = null;
            downloadQueue.Load(downloadQueuePath);

            XmlNodeList jobNodeList = downloadQueue.SelectNodes("DownloadQueue/Job");

            foreach (XmlNode a in jobNodeList)
            {
                #region 載入資料
                // JobLink, FileName, JobLabel, SaveDirectrory and JobState are read without null
                // checks. Description, StartTime and EndTime are checked below, so files saved
                // without them still load.
                string tempJobLink = a.SelectSingleNode("JobLink").InnerText;
                string _tempFileName = a.SelectSingleNode("FileName").InnerText;
                string tempJobLabel = a.SelectSingleNode("JobLabel").InnerText;
                string tempSaveDirectrory = a.SelectSingleNode("SaveDirectrory").InnerText;
                int tempJobState = Convert.ToInt32(a.SelectSingleNode("JobState").InnerText);

                // Each loaded job takes the next downloadObjectCounter value as its ID, which
                // keeps IDs distinct from jobs added later in showDownloadForm.
                downloadInstance downloadJob = new downloadInstance(downloadObjectCounter, tempJobLink, _tempFileName, tempJobLabel, tempSaveDirectrory, tempJobState);

                XmlNode Description=a.SelectSingleNode("Description");
                
                if(Description != null)
                {
                    downloadJob.Description=Description.InnerText;
                }
                XmlNode StartTime=a.SelectSingleNode("StartTime");
                if(StartTime != null)
                {
                    downloadJob.StartTime=StartTime.InnerText;
                }
                XmlNode EndTime=a.SelectSingleNode("EndTime");
                if(EndTime != null)
                {
                    downloadJob.EndTime=EndTime.InnerText;
                }
                
                virtualDownloadItemList.Add(downloadJob);
                #endregion
                downloadObjectCounter++;
                counter++;
            }
            // The virtual size grows by the number of jobs loaded and is added to any size already
            // set.
            myListView5.VirtualListSize += counter;
        }
        #endregion

        #region 跟下載相關的功能
        /// <summary>
        /// 開始下載
        /// </summary>
        /// <param name="index"></param>
        private void startDownload(int index)
        {
            // The four callbacks are recreated here and kept in shared fields; the worker receives
            // these instances.
            downloadProgress = new downloadProgressDelegate(DownloadProgress);
            downloadMessage = new downloadMessageDelegate(DownloadMessage);
            downloadDataUpdate = new downloadDataUpdateDelegate(DownloadDataUpdate);
            downloadCompleted = new downloadCompletedDelegate(DownloadCompleted);

            
            // The job is marked WORKING before its thread starts, so the next checkDownloadPanel
            // pass does not start it a second time.
            virtualDownloadItemList[index].Status = (int)downloadInstance.STATE.WORKING;

            // StartTime is stamped each time the job starts, so a restarted job shows its latest
            // start.
            virtualDownloadItemList[index].StartTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            SkyDriveDownloadWorker _downloadWorker = new SkyDriveDownloadWorker(this, downloadProgress, downloadMessage, downloadDataUpdate, downloadCompleted, virtualDownloadItemList[index], exeLocalPath);

            _downloadWorker.setConfig(_config);


            Thread _downloadThread = new Thread(new ThreadStart(_downloadWorker.downloadFile));
            // As a background thread, the download does not keep the process alive when the form
            // closes.
            _downloadThread.IsBackground = true;
            // The thread Name set to the Url is the key that stopAllJob, stopDown and removeDown
            // use to find this worker.
            _downloadThread.Name = virtualDownloadItemList[index].Url;
            _downloadThread.Start();
            // Thread and worker are appended to their lists together, which keeps the index
            // pairing that the stop and completion code rely on.
            downloadWorkerThreadList.Add(_downloadThread);
            _downloadWorkerList.Add(_downloadWorker);
        }
        /// <summary>
        /// 檢查下載項目
        /// </summary>
        private void checkDownloadPanel()
        {
            // Sums _DownloadSpeed over WORKING jobs: jobs at 100 and 250 give 350, which
            // getSpeedInStdFormat formats. The number in brackets is the count of live worker
            // threads.
            double _totalDownloadSpeed = 0;
            foreach (downloadInstance a in virtualDownloadItemList)
            {
                if (a.Status == (int)downloadInstance.STATE.WORKING)
                {
                    _totalDownloadSpeed += a._DownloadSpeed;
                }
            }

            totalDownloadLabel.Text = "总下载: " + getSpeedInStdFormat(_totalDownloadSpeed) + "(" + downloadWorkerThreadList.Count + ")";


            #region ReDraw畫面
            // The redraw pulls fresh rows for myListView5 and resizes the log pane to the selected
            // job's current events.
            myListView5.Refresh();
            updateDownloadLog();
            #endregion

            #region 開始其它下載工作
            // Scans in list order and starts waiting jobs until the thread count reaches
            // MaxDownloadThread. With a maximum of 3 and 2 running, only the first waiting job
            // starts in this pass. startDownload adds to the thread list, so the limit check sees
            // each new thread.
            for (int counter = 0; counter < virtualDownloadItemList.Count; counter++)
            {
                if (downloadWorkerThreadList.Count >= _config.MaxDownloadThread)
                {
                    break;
                }
                if (virtualDownloadItemList[counter].Status == (int)downloadInstance.STATE.WAITING_FOR_START)
                {
                    startDownload(counter);
                }
            }
            #endregion
        }
        /// <summary>
        /// 顯示下載
        /// </summary>
        private void showDownloadForm()
        {
            // The dialog is preset with the configured default directory before it opens.
            _newDownloadGUI.setDefaultDirectory(_config.DefaultDownloadDirectory);
            _newDownloadGUI.setMode(true);
            if (_newDownloadGUI.ShowDialog() == DialogResult.OK)
            {
                // Only when the dialog returns OK: each new job gets the next ID, the virtual size
                // grows by the number added, and the queue is saved.
                List<downloadInstance> addDownloadList = _newDownloadGUI.getDownloadList();
                foreach (downloadInstance a in addDownloadList)
                {
                    a.InstanceID = downloadObjectCounter;
                    virtualDownloadItemList.Add(a);
                    downloadObjectCounter++;
                }
                myListView5.VirtualListSize += addDownloadList.Count;
                myListView5.Refresh();
                saveDownloadQueue();
            }
        }
        /// <summary>
        /// 開始下載
        /// </summary>
        private void startDown()
        {
            // Selected jobs that are neither waiting, working nor completed, such as paused or
            // failed ones, become waiting and are started by the next checkDownloadPanel pass.
            foreach (int index in myListView5.SelectedIndices)
            {
                if (virtualDownloadItemList[index].Status != (int)downloadInstance.STATE.WAITING_FOR_START && virtualDownloadItemList[index].Status != (int)downloadInstance.STATE.WORKING && virtualDownloadItemList[index].Status != (int)downloadInstance.STATE.COMPLETED)
                    virtualDownloadItemList[index].Status = (int)downloadInstance.STATE.WAITING_FOR_START;
            }
        }
        /// <summary>
        /// 重新下載
        /// </summary>
        private void reStartDown()
        {
            // Unlike startDown, this also re-queues COMPLETED jobs, so a finished file is
            // downloaded again.
            foreach (int index in myListView5.SelectedIndices)
            {
                if (virtualDownloadItemList[index].Status != (int)downloadInstance.STATE.WAITING_FOR_START && virtualDownloadItemList[index].Status != (int)downloadInstance.STATE.WORKING)
                    virtualDownloadItemList[index].Status = (int)downloadInstance.STATE.WAITING_FOR_START;
            }
        }
        /// <summary>
        /// 停下下載
        /// </summary>
        private void stopDown()
        {
            // Does the same as the download branch of stopAllJob, limited to the selected rows.
            ListView.SelectedIndexCollection _selectedIndex = myListView5.SelectedIndices;
            for (int counter = 0; counter < _selectedIndex.Count; counter++)
            {
                int index = _selectedIndex[counter];
                if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WORKING)//下載中
                {
                    for (int j = 0; j < downloadWorkerThreadList.Count; j++)
                    {
                        if (downloadWorkerThreadList[j].Name == virtualDownloadItemList[index].Url)
                        {
                            //已送下載
                            _downloadWorkerList[j].requestStop();
                        }
                    }
                }
                else if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WAITING_FOR_START)//等待中
                {
                    virtualDownloadItemList[index].Status = (int)downloadInstance.STATE.FORBIDDEN;
                }
            }
        }
        /// <summary>
        /// 移除工作
        /// </summary>
        private void removeDown()
        {
            // The log pane is cleared first because the selected job may be removed below.
            list5Index = -1;
            myListView6.VirtualListSize = 0;
            downloadLogItem = new List<ListViewItem>();

            ListView.SelectedIndexCollection _selectedIndex = myListView5.SelectedIndices;
            // The selected indices are copied into a separate list before any removal starts.
            List<int> _tempList = new List<int>();
            foreach (int a in _selectedIndex)
            {
                _tempList.Add(a);
            }

            // With ascending indices, working from the last one means removing a row never shifts
            // a row still pending: with 2 and 5 selected, removing 5 first leaves index 2 valid.
            for (int counter = _tempList.Count - 1; counter >= 0; counter--)
            {
                int index = _tempList[counter];
                // Running jobs are only flagged Delete and asked to stop; DownloadCompleted
                // removes them when their worker ends. Other jobs are removed at once.
                if (virtualDownloadItemList[index].Status == (int)downloadInstance.STATE.WORKING)//下載中
                {
                    for (int j = 0; j < downloadWorkerThreadList.Count; j++)
                    {
                        if (downloadWorkerThreadList[j].Name == virtualDownloadItemList[index].Url)
                        {
                            //已送下載
                            virtualDownloadItemList[index].Delete = true;
                            _downloadWorkerList[j].requestStop();
                        }
                    }
                }
                else
                {
                    virtualDownloadItemList.RemoveAt(index);
                    myListView5.VirtualListSize -= 1;
                }
            }

            myListView5.Refresh();
            // Saving after removal writes the shortened list, with jobs still flagged Delete kept
            // until they complete.
            saveDownloadQueue();
        }
        #endregion

        #endregion

        
    }
}
