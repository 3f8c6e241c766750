/*
 * Drives the account-browsing panel: each user command becomes one text command for
 * SkyDriveManageWorker, run on a background thread. The worker reports back through delegates that
 * update the folder tree, the file list and the event log. createManageThread shows the busy
 * picture and disables the folder and file buttons until ProcessComplete turns them back on. The
 * tree lives both in myTreeView1 and in the flat treeNodeList, keyed by each folderInstance's
 * InstanceID, while files live in two parallel lists of data and cached rows. Browsing sets
 * manageAccount, which every other command needs, and move and copy go through a modal moveGUI
 * that ends with a fresh browse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        #region <<==== Manage Thread ====>>
        /// <summary>
        /// Runs one command string of SkyDriveManageWorker for manageAccount on a background thread.
        /// The commands stay off until ProcessComplete arrives.
        /// </summary>
        private void createManageThread(string job)
        {
            // New delegates are made for every command; the worker and thread fields are replaced
            // each time, so stopManageThread reaches only the latest worker.
            _returnFolderList = new returnFolderList(ReturnFolderList);
            _processComplete = new processComplete(ProcessComplete);
            _reportLogMessage = new reportLogMessage(ReportLogMessage);
            _returnFileList = new returnFileList(ReturnFileList);
            _renameFolder = new renameFolder(RenameFolder);
            _deleteFolder = new deleteFolder(DeleteFolder);
            _deleteFile = new deleteFile(DeleteFile);
            _renameFile = new renameFile(RenameFile);
            _receiveRealLink = new receiveRealLink(ReceiveRealLink);
            _reportAccountSpace = new reportAccountSpace(ReportAccountSpace);
            _returnCookieSession = new returnCookieSession(ReturnCookieSession);

            // The worker receives the command text, the browsed account, the data directory and
            // the selected node ID, which is -1 when no folder is selected.
            skyDriveManageWorker = new SkyDriveManageWorker(
                                   this,
                                   _returnFolderList,
                                   _processComplete,
                                   _reportLogMessage,
                                   manageAccount,
                                   job,
                                   exeLocalPath,
                                   currentSelectedTreeNodeID,
                                   _returnFileList,
                                   _renameFolder,
                                   _deleteFolder,
                                   _deleteFile,
                                   _renameFile,
                                   _receiveRealLink,
                                   _reportAccountSpace,
                                   _returnCookieSession);
            skyDriveManageWorker.setConfig(_config);

            // The busy picture and disabled buttons are set before the thread starts, so the
            // controls are already off before any callback can arrive.
            pictureBox3.Visible = true;
            setManageControls(false);

            skyDriveManageWorkerThread = new Thread(new ThreadStart(skyDriveManageWorker.exec));
            // As a background thread, it does not keep the process alive after the window closes.
            skyDriveManageWorkerThread.IsBackground = true;
            skyDriveManageWorkerThread.Start();
        }
        private void stopManageThread()
        {
            // The field is null until the first command; stopping is only a request and the thread
            // is not waited for.
            if (skyDriveManageWorker != null)
            {
                skyDriveManageWorker.requestStop();
            }
        }
        private void setManageControls(bool enabled)
        {
            setControl("folderadd", enabled);
            setControl("folderedit", enabled);
            setControl("folderremove", enabled);
            setControl("foldermove", enabled);

            setControl("fileadd", enabled);
            setControl("fileremove", enabled);
            setControl("fileedit", enabled);
            setControl("filemove", enabled);
            setControl("filecopy", enabled);
        }
        /// <summary>
        /// An unknown name matches no case and changes nothing.
        /// </summary>
        private void setControl(string name, bool enabled)
        {
            switch (name)
            {
                case "folderadd":
                    toolStripButton18.Enabled = enabled;
                    break;
                case "folderedit":
                    toolStripButton3.Enabled = enabled;
                    break;
                case "folderremove":
                    toolStripButton4.Enabled = enabled;
                    break;
                case "foldermove":
                    toolStripButton10.Enabled = enabled;
                    break;
                case "fileadd":
                    toolStripButton11.Enabled = enabled;
                    break;
                case "fileremove":
                    toolStripButton12.Enabled = enabled;
                    break;
                case "fileedit":
                    toolStripButton19.Enabled = enabled;
                    break;
                case "filemove":
                    toolStripButton13.Enabled = enabled;
                    break;
                case "filecopy":
                    toolStripButton16.Enabled = enabled;
                    break;
            }
        }
        #endregion

        #region <<==== Manage Thread Callback ====>>
        private void ReportLogMessage(int messageType, string message)
        {
            // The view's size follows eventLog so the new row exists, and then the view scrolls to
            // the last row.
            addEvent(messageType, message);
            myListView8.VirtualListSize = eventLog.Count;
            myListView8.EnsureVisible(eventLog.Count - 1);
        }
        private void ProcessComplete(bool success, bool userStop)
        {
            // Both flags are ignored: success, failure and a user stop all end the busy state the
            // same way.
            pictureBox3.Visible = false;
            setManageControls(true);
        }
        /// <summary>
        /// A page lists the top folders and the folders along its own path as well, so each folder
        /// goes under the node of the folder its link lies in (see findParentNodeID); folders of
        /// unknown place go under the tree node the command was started with (-1: top level).
        /// </summary>
        private void ReturnFolderList(int parentNodeListID, List<folderInstance> list)
        {
            // Example: a folder at h/browse.aspx/a/b goes under the node whose link is
            // h/browse.aspx/a, and a folder at h/browse.aspx/a goes to the top level.
            foreach (folderInstance fi in list)
            {
                addTreeNode(findParentNodeID(fi.Url, parentNodeListID), fi.FolderState, fi.Name, fi.Url);
            }
        }
        private void ReturnFileList(List<fileInstance> list)
        {
            // VirtualListSize drops to 0 before the lists are cleared, so the view never asks for
            // a row the cleared lists no longer hold; it is then set to the new count.
            myListView7.VirtualListSize = 0;
            virtualFileInstanceList.Clear();
            virtualFileInstanceItemList.Clear();
            foreach (fileInstance fi in list)
            {
                virtualFileInstanceList.Add(fi);
                ListViewItem lvi = fi.GetFileItem();
                // Assigned explicitly, so an unchecked row draws its empty check box.
                lvi.Checked = false;
                virtualFileInstanceItemList.Add(lvi);
            }
            myListView7.VirtualListSize = virtualFileInstanceList.Count;
            myListView7.Refresh();
        }
        /// <summary>
        /// The worker reports the page reached after the post, which carries the session's sa
        /// value; the tree keeps the plain link the pages list. The folders below and the files
        /// shown from the folder follow it to its new link.
        /// </summary>
        private void RenameFolder(int nodeID, string newName, string newUrl)
        {
            // An unknown node, or -1, ends the call with nothing changed.
            TreeNode tn = findTreeNode(nodeID);
            if (tn == null)
            {
                return;
            }
            // A refused name leaves the worker on the rename form instead of the renamed folder's
            // page; the node then keeps its name and link.
            if (newUrl == null || newUrl.IndexOf("/browse.aspx/") == -1)
            {
                ReportLogMessage(1, "错误: 重命名未被网站接受");
                return;
            }
            folderInstance fi = (folderInstance)tn.Tag;
            // The old link is kept before the folder is updated, because the descendants and the
            // shown files are rewritten from it.
            string oldUrl = fi.Url;
            newUrl = withoutSaValue(newUrl);
            fi.Name = newName;
            fi.Url = newUrl;
            tn.Text = newName;

            // tn itself is in the collected list too but already holds the new link. Example: with
            // old h/browse.aspx/a and new h/browse.aspx/c, a child h/browse.aspx/a/x becomes
            // h/browse.aspx/c/x.
            List<TreeNode> subTree = new List<TreeNode>();
            collectTreeNodes(tn, subTree);
            foreach (TreeNode node in subTree)
            {
                folderInstance child = (folderInstance)node.Tag;
                if (child.Url.StartsWith(oldUrl + "/"))
                {
                    child.Url = newUrl + child.Url.Substring(oldUrl.Length);
                }
            }
            // File links use self.aspx where folder links use browse.aspx, so the folder prefix is
            // mapped first; the trailing slash keeps folder "a" from matching the files of folder
            // "ab".
            string oldFiles = oldUrl.Replace("/browse.aspx/", "/self.aspx/") + "/";
            string newFiles = newUrl.Replace("/browse.aspx/", "/self.aspx/") + "/";
            for (int i = 0; i < virtualFileInstanceList.Count; i++)
            {
                fileInstance file = virtualFileInstanceList[i];
                if (file.Url.StartsWith(oldFiles))
                {
                    file.Url = newFiles + file.Url.Substring(oldFiles.Length);
                    // The direct link names the old folder.
                    file.RealUrl = null;
                    rebuildFileItem(i);
                }
            }
            // The path box shows the selected node's FullPath, which now carries the new name.
            if (myTreeView1.SelectedNode != null)
            {
                textBox2.Text = myTreeView1.SelectedNode.FullPath;
            }
        }
        /// <summary>
        /// Removes the node and every node below it from the tree and from treeNodeList, and the
        /// files shown from those folders from the file list.
        /// </summary>
        private void DeleteFolder(int nodeID)
        {
            TreeNode tn = findTreeNode(nodeID);
            if (tn == null)
            {
                return;
            }
            // Every node of the subtree leaves treeNodeList, not just the top one, since all
            // lookups go through that list; a selection anywhere in the subtree is cleared.
            List<TreeNode> removeList = new List<TreeNode>();
            collectTreeNodes(tn, removeList);
            foreach (TreeNode node in removeList)
            {
                treeNodeList.Remove(node);
                if (((folderInstance)node.Tag).InstanceID == currentSelectedTreeNodeID)
                {
                    currentSelectedTreeNodeID = -1;
                    textBox2.Text = "";
                }
            }
            // Removing the node from the tree leaves its Tag in place, so the folder link is still
            // read below.
            tn.Remove();

            string folderFiles = ((folderInstance)tn.Tag).Url.Replace("/browse.aspx/", "/self.aspx/") + "/";
            bool removed = false;
            // The walk runs backwards so RemoveAt does not shift indices still to be visited, and
            // both parallel lists lose the same index; every file whose link starts with the
            // folder prefix goes.
            for (int i = virtualFileInstanceList.Count - 1; i >= 0; i--)
            {
                if (virtualFileInstanceList[i].Url.StartsWith(folderFiles))
                {
                    virtualFileInstanceList.RemoveAt(i);
                    virtualFileInstanceItemList.RemoveAt(i);
                    removed = true;
                }
            }
            // The view is resized and redrawn only if a row was removed.
            if (removed)
            {
                myListView7.VirtualListSize = virtualFileInstanceList.Count;
                myListView7.Refresh();
            }
        }
        private void DeleteFile(string url)
        {
            // A link not in the current list is ignored.
            int index = findFileIndex(url);
            if (index == -1)
            {
                return;
            }
            virtualFileInstanceList.RemoveAt(index);
            virtualFileInstanceItemList.RemoveAt(index);
            myListView7.VirtualListSize = virtualFileInstanceList.Count;
            myListView7.Refresh();
        }
        /// <summary>
        /// As for folders, the new link is kept without the session's sa value. A direct link
        /// fetched before names the old file, so it is dropped.
        /// </summary>
        private void RenameFile(string oldUrl, string newName, string newUrl)
        {
            // The file is found by its old link, and its row is rebuilt so it shows the new name.
            int index = findFileIndex(oldUrl);
            if (index == -1)
            {
                return;
            }
            virtualFileInstanceList[index].FileName = newName;
            virtualFileInstanceList[index].Url = withoutSaValue(newUrl);
            virtualFileInstanceList[index].RealUrl = null;
            rebuildFileItem(index);
        }
        private void ReceiveRealLink(string url, string realUrl)
        {
            int index = findFileIndex(url);
            if (index == -1)
            {
                return;
            }
            // The direct link is stored on the file found by its page link; copyLink reads it when
            // realLink is set.
            virtualFileInstanceList[index].RealUrl = realUrl;
            rebuildFileItem(index);
        }
        #endregion

        #region <<==== Browse ====>>
        /// <summary>
        /// Lists the signed-in accounts each time the box drops down, keeping the chosen one.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            // The current text is kept so the same account can be selected again once the items
            // are rebuilt.
            string chosen = comboBox1.Text;
            // Mono raises DropDown for a click on an empty box without opening its list; the list
            // is opened once it has items.
            bool wasEmpty = comboBox1.Items.Count == 0 && Control.MouseButtons == MouseButtons.Left;
            comboBox1.Items.Clear();
            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                // Only accounts at status 2 are listed.
                if (accountInstanceList[i].Status == 2)
                {
                    comboBox1.Items.Add(accountInstanceList[i].UserAccount);
                }
            }
            int index = comboBox1.Items.IndexOf(chosen);
            if (index != -1)
            {
                comboBox1.SelectedIndex = index;
            }
            if (wasEmpty && comboBox1.Items.Count > 0)
            {
                // BeginInvoke defers the opening until this DropDown handler has returned.
                BeginInvoke(new MethodInvoker(delegate { comboBox1.DroppedDown = true; }));
            }
        }
        private void browseFolder()
        {
            accountInstance ai = null;
            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                // An empty box never matches, not even an account with an empty name; the first
                // account with the typed name is taken.
                if (comboBox1.Text != "" && accountInstanceList[i].UserAccount == comboBox1.Text)
                {
                    ai = accountInstanceList[i];
                    break;
                }
            }
            if (ai == null)
            {
                MessageBox.Show("請先選擇已登入的帳號", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // manageAccount is set before the reset, so every later command targets this account;
            // the tree, its ID counter, the selection and the file list all start afresh.
            manageAccount = ai;

            myTreeView1.Nodes.Clear();
            treeNodeList.Clear();
            treeNodeListCounter = 0;
            currentSelectedTreeNodeID = -1;
            textBox2.Text = "";

            myListView7.VirtualListSize = 0;
            virtualFileInstanceList.Clear();
            virtualFileInstanceItemList.Clear();

            // Space is shown only when a total is known; with 0 the display is left as it was.
            if (ai.TotalSize > 0)
            {
                setSpaceInfo(ai.UsedSize, ai.TotalSize);
            }

            // An empty address box browses the account's home page; trimming comes first, so
            // blanks alone count as empty.
            string url = urlTextBox.Text.Trim();
            if (url == "")
            {
                url = ai.HomeUrl;
            }
            ReportLogMessage(0, "============================================");
            ReportLogMessage(0, "浏览文件夹 : " + url);
            // Commands are a verb, a space and the arguments; here the URL follows "browse ".
            createManageThread("browse " + url);
        }
        /// <summary>
        /// Browses the selected folder again, or the home page when none is selected.
        /// </summary>
        private void refreshMainPage()
        {
            if (!checkManageAccount())
            {
                return;
            }
            folderInstance fi = getSelectedFolder();
            // With no folder selected, the home page is browsed again, the same fallback
            // browseFolder uses.
            string url = fi != null ? fi.Url : manageAccount.HomeUrl;
            ReportLogMessage(0, "============================================");
            ReportLogMessage(0, "浏览文件夹 : " + url);
            createManageThread("browse " + url);
        }
        #endregion

        #region <<==== Folder Command ====>>
        private void createNewFolder()
        {
            if (!checkManageAccount())
            {
                return;
            }
            // askName returns null on cancel, which ends quietly, and "" for an empty or blank
            // entry, which brings a warning.
            string name = askName("新增資料夾", "");
            if (name == null)
            {
                return;
            }
            if (name == "")
            {
                MessageBox.Show("請輸入名稱", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Without a selected folder the new folder goes to the top level.
            folderInstance fi = getSelectedFolder();
            string link = fi != null ? fi.Url : manageAccount.HomeUrl;
            ReportLogMessage(0, "新建文件夹 : " + name);
            // The name sits between the verb and the parent link, separated by single spaces.
            createManageThread("mkdir " + name + " " + link);
        }
        private void renameOldFolder()
        {
            folderInstance fi = getSelectedFolderOrTell();
            if (fi == null)
            {
                return;
            }
            // The dialog opens with the folder's current name.
            string name = askName("重新命名資料夾", fi.Name);
            if (name == null)
            {
                return;
            }
            if (name == "")
            {
                MessageBox.Show("請輸入名稱", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ReportLogMessage(0, "重命名文件夹 : " + fi.Name + " -> " + name);
            // The worker gets the link kept in the tree for the folder.
            createManageThread("renamefolder " + name + " " + fi.Url);
        }
        private void deleteOldFolder()
        {
            folderInstance fi = getSelectedFolderOrTell();
            if (fi == null)
            {
                return;
            }
            // Only No stops here; Yes goes ahead.
            if (MessageBox.Show("要刪除資料夾 " + fi.Name + " 嗎?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            ReportLogMessage(0, "删除文件夹 : " + fi.Name);
            createManageThread("deletefolder " + fi.Url);
        }
        private void moveOldFolder()
        {
            folderInstance fi = getSelectedFolderOrTell();
            if (fi == null)
            {
                return;
            }
            ReportLogMessage(0, "移动文件夹 : " + fi.Name);
            // Move runs in moveGUI rather than in this panel's worker; the null file list marks a
            // folder move, which showMoveGUI follows with a full browse.
            showMoveGUI("showmove " + fi.Url, "movefolder", null);
        }
        #endregion

        #region <<==== File Command ====>>
        private void deleteOldFile()
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            if (MessageBox.Show("要刪除勾選的 " + checkedList.Count + " 個檔案嗎?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (int index in checkedList)
            {
                // Each link is followed by "|"; two files give "u1|u2|".
                sb.Append(virtualFileInstanceList[index].Url).Append("|");
            }
            ReportLogMessage(0, "删除文件 : " + checkedList.Count + " 个");
            createManageThread("deletefile " + sb.ToString());
        }
        /// <summary>
        /// Renames the first checked file.
        /// </summary>
        private void renameOldFile()
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            fileInstance fi = virtualFileInstanceList[checkedList[0]];
            string name = askName("重新命名檔案", fi.FileName);
            if (name == null)
            {
                return;
            }
            if (name == "")
            {
                MessageBox.Show("請輸入名稱", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ReportLogMessage(0, "重命名文件 : " + fi.FileName + " -> " + name);
            // Only the first checked row is sent, with the new name placed before its link.
            createManageThread("renamefile " + name + " " + fi.Url);
        }
        private void moveOldFile()
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            List<string> fileList = getFileLinks(checkedList);
            ReportLogMessage(0, "移动文件 : " + fileList.Count + " 个");
            // The chooser opens from the first file's link, and the whole list goes along for the
            // move.
            showMoveGUI("showmovefile " + fileList[0], "movefile", fileList);
        }
        private void copyOldFile()
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            List<string> fileList = getFileLinks(checkedList);
            ReportLogMessage(0, "复制文件 : " + fileList.Count + " 个");
            showMoveGUI("showcopyfile " + fileList[0], "copyfile", fileList);
        }
        private void getRealFileLink()
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (int index in checkedList)
            {
                sb.Append(virtualFileInstanceList[index].Url).Append("|");
            }
            ReportLogMessage(0, "获取真实连结 : " + checkedList.Count + " 个文件");
            createManageThread("getreallink " + sb.ToString());
        }
        /// <summary>
        /// Copies the page links (or the real links) of the checked files, one a line, each
        /// followed by "|" and the file name when withName is set.
        /// </summary>
        private void copyLink(bool realLink, bool withName)
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (int index in checkedList)
            {
                fileInstance fi = virtualFileInstanceList[index];
                // A direct link not yet fetched is null, which StringBuilder appends as nothing,
                // so its line is empty or holds only "|name".
                sb.Append(realLink ? fi.RealUrl : fi.Url);
                if (withName)
                {
                    sb.Append("|").Append(fi.FileName);
                }
                sb.Append("\r\n");
            }
            // Passing true keeps the text on the clipboard after the program exits.
            Clipboard.SetDataObject(sb.ToString(), true);
        }
        /// <summary>
        /// The checked files join the download queue as queued jobs (status 1).
        /// </summary>
        private void addDownload()
        {
            List<int> checkedList = getCheckedFiles();
            if (checkedList == null)
            {
                return;
            }
            foreach (int index in checkedList)
            {
                // Each job gets the next download ID, the page link, two empty text fields, the
                // default download folder and the waiting state.
                downloadInstance di = new downloadInstance(downloadObjectCounter++, virtualFileInstanceList[index].Url, "", "", _config.DefaultDownloadDirectory, (int)downloadInstance.STATE.WAITING_FOR_START);
                virtualDownloadItemList.Add(di);
            }
            // The view grows by the number of jobs added, and an immediate save keeps the new jobs
            // on disk.
            myListView5.VirtualListSize += checkedList.Count;
            myListView5.Refresh();
            saveDownloadQueue();
            ReportLogMessage(0, "加入下载清单 : " + checkedList.Count + " 个文件");
        }
        /// <summary>
        /// Opens the upload dialog for the browsed account, aimed at the selected folder. New jobs
        /// join the upload queue as in showUploadForm.
        /// </summary>
        private void addUpload()
        {
            if (!checkManageAccount())
            {
                return;
            }
            // setMode(true) and a one-account list tie the dialog to the browsed account; with no
            // folder selected, the upload link is empty.
            _newUploadGUI.setMode(true);
            List<accountInstance> mylist = new List<accountInstance>();
            mylist.Add(manageAccount);
            _newUploadGUI.setAccountInstance(mylist);
            folderInstance fi = getSelectedFolder();
            _newUploadGUI.setUploadUrl(fi != null ? fi.Url : "");

            if (_newUploadGUI.ShowDialog() == DialogResult.OK)
            {
                List<uploadInstance> list = _newUploadGUI.getUploadList();
                foreach (uploadInstance obj in list)
                {
                    // IDs are assigned here from uploadObjectCounter, replacing whatever the
                    // dialog set.
                    obj.InstanceID = uploadObjectCounter;
                    virtualUploadItemList.Add(obj);
                    uploadObjectCounter++;
                }
                myListView3.VirtualListSize += list.Count;
                myListView3.Refresh();
                saveUploadQueue();
            }
        }
        #endregion

        #region <<==== Manage Function ====>>
        private bool checkManageAccount()
        {
            if (manageAccount == null)
            {
                MessageBox.Show("請先瀏覽帳號", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// The folder of the tree node currentSelectedTreeNodeID, or null when none is selected.
        /// </summary>
        private folderInstance getSelectedFolder()
        {
            TreeNode tn = findTreeNode(currentSelectedTreeNodeID);
            if (tn == null)
            {
                return null;
            }
            return (folderInstance)tn.Tag;
        }
        private folderInstance getSelectedFolderOrTell()
        {
            if (!checkManageAccount())
            {
                return null;
            }
            folderInstance fi = getSelectedFolder();
            if (fi == null)
            {
                MessageBox.Show("請先選擇資料夾", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return fi;
        }
        private TreeNode findTreeNode(int nodeID)
        {
            // -1 returns null at once; otherwise a linear search by InstanceID returns the first
            // match.
            if (nodeID == -1)
            {
                return null;
            }
            for (int i = 0; i < treeNodeList.Count; i++)
            {
                if (((folderInstance)treeNodeList[i].Tag).InstanceID == nodeID)
                {
                    return treeNodeList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// The node ID for a folder link ".../browse.aspx/a/b": -1 for a link right below
        /// browse.aspx, else the node whose link is ".../browse.aspx/a", else defaultID.
        /// </summary>
        private int findParentNodeID(string url, int defaultID)
        {
            // Example: for "h/browse.aspx/a/b", parentUrl becomes "h/browse.aspx/a" and is looked
            // up. For "h/browse.aspx/a" the last slash sits right after browse.aspx, giving -1.
            // Links with a query string, or without the marker, fall back to defaultID.
            int marker = url.IndexOf("/browse.aspx/");
            int slash = url.LastIndexOf('/');
            if (marker == -1 || url.IndexOf('?') != -1)
            {
                return defaultID;
            }
            if (slash == marker + "/browse.aspx".Length)
            {
                return -1;
            }
            string parentUrl = url.Substring(0, slash);
            for (int i = 0; i < treeNodeList.Count; i++)
            {
                folderInstance fi = (folderInstance)treeNodeList[i].Tag;
                if (fi.Url == parentUrl)
                {
                    return fi.InstanceID;
                }
            }
            return defaultID;
        }
        /// <summary>
        /// A link without the "?sa=" or "&amp;sa=" value that the requests append for the account.
        /// </summary>
        private string withoutSaValue(string url)
        {
            // Without a link, an account or an sa value there is nothing to strip.
            if (url == null || manageAccount == null || string.IsNullOrEmpty(manageAccount.SaValue))
            {
                return url;
            }
            // Example: with sa value X, ".../a?sa=X" becomes ".../a"; only a trailing sa value is
            // removed.
            foreach (string separator in new string[] { "?", "&" })
            {
                string tail = separator + "sa=" + manageAccount.SaValue;
                if (url.EndsWith(tail))
                {
                    return url.Substring(0, url.Length - tail.Length);
                }
            }
            return url;
        }
        private void collectTreeNodes(TreeNode tn, List<TreeNode> list)
        {
            // This is a pre-order walk: the start node comes first, then each child's subtree.
            list.Add(tn);
            foreach (TreeNode child in tn.Nodes)
            {
                collectTreeNodes(child, list);
            }
        }
        private int findFileIndex(string url)
        {
            // Exact string match on the page link; the first match wins.
            for (int i = 0; i < virtualFileInstanceList.Count; i++)
            {
                if (virtualFileInstanceList[i].Url == url)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Rows are cached items, so a changed file gets a new item that keeps the old check.
        /// </summary>
        private void rebuildFileItem(int index)
        {
            // The old check is read before the row is replaced, and the whole view redraws
            // afterwards.
            bool check = virtualFileInstanceItemList[index].Checked;
            ListViewItem lvi = virtualFileInstanceList[index].GetFileItem();
            lvi.Checked = check;
            virtualFileInstanceItemList[index] = lvi;
            myListView7.Refresh();
        }
        /// <summary>
        /// Indices of the checked rows, or null (after telling the user) when none is checked.
        /// </summary>
        private List<int> getCheckedFiles()
        {
            // Indices are collected in ascending order, so callers that take the first use the
            // topmost checked row.
            List<int> checkedList = new List<int>();
            for (int i = 0; i < virtualFileInstanceItemList.Count; i++)
            {
                if (virtualFileInstanceItemList[i].Checked)
                {
                    checkedList.Add(i);
                }
            }
            if (checkedList.Count == 0)
            {
                MessageBox.Show("請先勾選檔案", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return checkedList;
        }
        private List<string> getFileLinks(List<int> indexList)
        {
            List<string> fileList = new List<string>();
            foreach (int index in indexList)
            {
                fileList.Add(virtualFileInstanceList[index].Url);
            }
            return fileList;
        }
        /// <summary>
        /// Opens the move/copy chooser; a finished move or copy browses the panel again.
        /// </summary>
        private void showMoveGUI(string showCommand, string okVerb, List<string> fileList)
        {
            moveGUI mGUI = new moveGUI(
                                   manageAccount,
                                   _config,
                                   showCommand,
                                   okVerb,
                                   fileList,
                                   new reportLogMessage(ReportLogMessage),
                                   new deleteFile(DeleteFile),
                                   new reportAccountSpace(ReportAccountSpace),
                                   new returnCookieSession(ReturnCookieSession));
            // The dialog is disposed as soon as it closes; only OK triggers a reload.
            DialogResult result = mGUI.ShowDialog();
            mGUI.Dispose();
            // A moved folder's node points at its old place, so the tree is browsed anew.
            if (result == DialogResult.OK && fileList == null)
            {
                browseFolder();
            }
            else if (result == DialogResult.OK)
            {
                refreshMainPage();
            }
        }
        /// <summary>
        /// Asks for a name in a small dialog. Returns the trimmed text, or null when cancelled.
        /// </summary>
        private string askName(string title, string defaultName)
        {
            // A throwaway modal form built in code; AcceptButton and CancelButton let Enter and
            // Esc answer it.
            Form form = new Form();
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.ClientSize = new Size(300, 95);

            Label label = new Label();
            label.Text = "請輸入名稱:";
            label.AutoSize = true;
            label.Location = new Point(12, 12);

            TextBox textBox = new TextBox();
            textBox.Text = defaultName;
            textBox.Location = new Point(12, 32);
            textBox.Width = 276;

            Button okButton = new Button();
            okButton.Text = "確定";
            okButton.Location = new Point(132, 62);
            okButton.DialogResult = DialogResult.OK;

            Button cancelButton = new Button();
            cancelButton.Text = "取消";
            cancelButton.Location = new Point(213, 62);
            cancelButton.DialogResult = DialogResult.Cancel;

            form.Controls.Add(label);
            form.Controls.Add(textBox);
            form.Controls.Add(okButton);
            form.Controls.Add(cancelButton);
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;

            string name = null;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The text is trimmed, so a name made only of blanks comes back as "", which
                // callers reject.
                name = textBox.Text.Trim();
            }
            // The form is disposed whether or not OK was pressed; the text has already been read.
            form.Dispose();
            return name;
        }
        #endregion
    }
}
