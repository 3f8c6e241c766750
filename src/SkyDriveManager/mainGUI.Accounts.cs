/*
 * Manages the account tab. Accounts live in accountInstanceList, and accountInstanceItem keeps a
 * prebuilt row for each one at the same index; the virtual list myListView1 reads those rows, and
 * myListView2 shows the selected account's event log. Edits from the text boxes, check-box
 * toggles, sorts and worker reports all change an account, rebuild its row and usually rewrite the
 * whole XML file at accountPath through saveAccounts. Sign-in works as a queue: startLogin marks
 * the selected accounts 4, checkLoginPanel starts them on background threads, and each worker
 * reports back by InstanceID through delegates that end in CompletedLogin. loginThreadList and
 * loginWorkerList are parallel, so index j in one belongs to index j in the other, and each thread
 * is named after its account's InstanceID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using generalComponents;

namespace SkyDriveManager
{
    public partial class mainGUI : DockContent
    {
        /// <summary>
        /// Each flag picks the direction of the next click on its column: true uses the descending
        /// comparison, and then the flag flips. The number column starts true, so its first click
        /// sorts descending; name and used size sort ascending first.
        /// </summary>
        bool sortAccountNumAscending = true;
        bool sortAccountNameAscending = false;
        bool sortAccountUsedSizeAscending = false;
        // Set when the list itself toggled a row's check box during the current press.
        bool accountCheckToggledByList = false;

        #region 帳號清單
        /// <summary>
        /// Wires the account list's events by code, so the check boxes, virtual rows and toolbar
        /// buttons work once this has run.
        /// </summary>
        private void initAccountPanel()
        {
            myListView1.CheckBoxes = true;
            myListView1.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView1_RetrieveVirtualItem);
            myListView1.SelectedIndexChanged += new EventHandler(myListView1_SelectedIndexChanged);
            myListView1.ColumnClick += new ColumnClickEventHandler(myListView1_ColumnClick);
            myListView1.MouseClick += new MouseEventHandler(myListView1_MouseClick);
            myListView1.MouseDown += new MouseEventHandler(myListView1_MouseDown);
            myListView1.ItemCheck += new ItemCheckEventHandler(myListView1_ItemCheck);
            myListView2.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(myListView2_RetrieveVirtualItem);

            addAccountToolStripButton.Click += new EventHandler(addAccountToolStripButton_Click);
            modifyAccountToolStripButton.Click += new EventHandler(modifyAccountToolStripButton_Click);
            delAccountToolStripButton.Click += new EventHandler(delAccountToolStripButton_Click);
            useSessionToolStripButton.Click += new EventHandler(useSessionToolStripButton_Click);
        }

        /// <summary>
        /// Rebuilds every cached row from its account and sets the list's size to match.
        /// </summary>
        private void reformAccountList()
        {
            // accountInstanceItem must match accountInstanceList index for index, so every change
            // to order or count has to pass through here.
            accountInstanceItem = new List<ListViewItem>();
            foreach (accountInstance a in accountInstanceList)
            {
                accountInstanceItem.Add(a.getInItemFormat());
            }
            // The size is set after the cache is rebuilt, so the list never asks for a row past
            // the end of accountInstanceItem.
            myListView1.VirtualListSize = accountInstanceList.Count;
            myListView1.Refresh();
        }

        private void myListView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The cached row is read by position, which relies on the index match kept by
            // reformAccountList.
            ListViewItem lvi = accountInstanceItem[e.ItemIndex];
            // The blank first column is the check box: it shows the account's auto-login flag.
            lvi.Checked = accountInstanceList[e.ItemIndex].Check;
            e.Item = lvi;
        }

        private void myListView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so a flag left over from an earlier press cannot swallow the
            // next click.
            accountCheckToggledByList = false;
        }

        /// <summary>
        /// Mono toggles a virtual row's check box by itself, reports it here and raises no
        /// MouseClick for that press. The flag is set, not flipped, so the list writing back a
        /// row's own value (RetrieveVirtualItem) changes nothing.
        /// </summary>
        private void myListView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Indexes outside the list are ignored.
            if (e.Index < 0 || e.Index >= accountInstanceList.Count) return;
            bool value = e.NewValue == CheckState.Checked;
            // An unchanged value returns here, so nothing is saved again and the flag stays down.
            if (accountInstanceList[e.Index].Check == value) return;
            accountCheckToggledByList = true;
            setAccountAutoLogin(e.Index, value);
        }

        private void myListView1_MouseClick(object sender, MouseEventArgs e)
        {
            // The list already toggled the box on this press, so the click is used up here instead
            // of flipping the box back.
            if (accountCheckToggledByList)
            {
                accountCheckToggledByList = false;
                return;
            }
            ListViewItem selected = myListView1.GetItemAt(e.X, e.Y);
            // Only a click within 16 px of the row's left edge, where the check box is drawn,
            // toggles it. With Bounds.Left 0, a click at X 10 toggles, while a click at X 30 only
            // selects the row.
            if (selected != null && e.X < selected.Bounds.Left + 16)
            {
                setAccountAutoLogin(selected.Index, !accountInstanceList[selected.Index].Check);
            }
        }

        /// <summary>
        /// The row's check box and its 自動登入 column show the account's auto-login flag; it is
        /// saved at once.
        /// </summary>
        private void setAccountAutoLogin(int index, bool value)
        {
            // Check and AutoLogin are always set together; loadAccounts copies AutoLogin into
            // Check the same way.
            accountInstance a = accountInstanceList[index];
            a.Check = value;
            a.AutoLogin = value;
            // The row is rebuilt so the 自動登入 column shows the new value; Invalidate then repaints
            // it.
            accountInstanceItem[index] = a.getInItemFormat();
            myListView1.Invalidate();
            // Every toggle rewrites the whole account file.
            saveAccounts();
        }

        private void myListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myListView1.SelectedIndices.Count > 0)
            {
                // Only the first selected row fills the text boxes and log; list1Index is also the
                // account that 修改 edits.
                list1Index = myListView1.SelectedIndices[0];
                accountTextBox.Text = accountInstanceList[list1Index].UserAccount;
                passwordTextBox.Text = accountInstanceList[list1Index].UserPassword;
                descriptionTextBox.Text = accountInstanceList[list1Index].Description;
                updateAccountLog();
            }
            else
            {
                // -1 means no selection: modifyAccountToolStripButton_Click then does nothing, and
                // updateAccountLog empties the log.
                list1Index = -1;
                myListView2.VirtualListSize = 0;
                accountLoginLogItem = new List<ListViewItem>();
            }
        }

        private void myListView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Column 1 is 編號, 3 is 帳號 and 5 is 已使用(MB); a click on any other column returns
            // without sorting. Example: the first click on column 1 sorts with
            // numComparisonDescending, the flag turns false, and the next click sorts ascending.
            if (e.Column == 1)
            {
                accountInstanceList.Sort(sortAccountNumAscending ? accountInstance.numComparisonDescending : accountInstance.numComparisonAscending);
                sortAccountNumAscending = !sortAccountNumAscending;
            }
            else if (e.Column == 3)
            {
                accountInstanceList.Sort(sortAccountNameAscending ? accountInstance.accountNameComparisonDescending : accountInstance.accountNameComparisonAscending);
                sortAccountNameAscending = !sortAccountNameAscending;
            }
            else if (e.Column == 5)
            {
                accountInstanceList.Sort(sortAccountUsedSizeAscending ? accountInstance.usedSizeComparisonDescending : accountInstance.usedSizeComparisonAscending);
                sortAccountUsedSizeAscending = !sortAccountUsedSizeAscending;
            }
            else
            {
                return;
            }
            reformAccountList();
            // The highlighted rows stay by position, so another account now sits under them:
            // the boxes and the log follow it, or 修改 would overwrite that account.
            myListView1_SelectedIndexChanged(myListView1, EventArgs.Empty);
        }

        private void myListView2_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // With an empty log no item is supplied; VirtualListSize is 0 in that case, so no row
            // is asked for.
            if (accountLoginLogItem.Count > 0)
            {
                e.Item = accountLoginLogItem[e.ItemIndex];
            }
        }

        private void updateAccountLog()
        {
            if (list1Index != -1 && list1Index < accountInstanceList.Count)
            {
                // The log is set to the account's EventLog, and the size changes only when the
                // count differs, so events added since the last call appear when checkLoginPanel
                // calls here.
                accountLoginLogItem = accountInstanceList[list1Index].EventLog;
                if (myListView2.VirtualListSize != accountLoginLogItem.Count)
                {
                    myListView2.VirtualListSize = accountLoginLogItem.Count;
                }
            }
            else
            {
                myListView2.VirtualListSize = 0;
                accountLoginLogItem = new List<ListViewItem>();
            }
        }

        /// <summary>
        /// The account's index in the list by its InstanceID, -1 when it is gone.
        /// </summary>
        private int findIndexInAccountList(int instanceID)
        {
            // This linear search is used because indexes shift on sort and delete while InstanceID
            // stays fixed; every worker callback finds its account through it.
            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                if (accountInstanceList[i].InstanceID == instanceID)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region 新增、修改、刪除帳號
        private bool checkAccountInput()
        {
            // Only the account and password are required; the description may be empty.
            if (accountTextBox.Text == "" || passwordTextBox.Text == "")
            {
                MessageBox.Show("請輸入帳號及密碼", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void addAccountToolStripButton_Click(object sender, EventArgs e)
        {
            if (!checkAccountInput()) return;
            // accountObjectCounter gives the new InstanceID, and loadAccounts sets it past the
            // highest saved ID, so IDs do not repeat.
            accountInstanceList.Add(new accountInstance(accountObjectCounter, accountTextBox.Text, passwordTextBox.Text, descriptionTextBox.Text));
            accountObjectCounter++;
            reformAccountList();
            saveAccounts();
        }

        private void modifyAccountToolStripButton_Click(object sender, EventArgs e)
        {
            // Edits the account at list1Index in place and keeps its InstanceID, so a running
            // worker still finds it.
            if (list1Index == -1 || !checkAccountInput()) return;
            accountInstance a = accountInstanceList[list1Index];
            a.UserAccount = accountTextBox.Text;
            a.UserPassword = passwordTextBox.Text;
            a.Description = descriptionTextBox.Text;
            reformAccountList();
            saveAccounts();
        }

        private void delAccountToolStripButton_Click(object sender, EventArgs e)
        {
            removeLogin();
        }

        /// <summary>
        /// Removes the selected accounts. One that is signing in is stopped and flagged; it leaves
        /// the list when its worker reports back in CompletedLogin.
        /// </summary>
        private void removeLogin()
        {
            // The selection state is dropped first because the indexes are about to change.
            list1Index = -1;
            myListView2.VirtualListSize = 0;
            accountLoginLogItem = new List<ListViewItem>();

            List<int> temp = new List<int>();
            foreach (int index in myListView1.SelectedIndices)
            {
                temp.Add(index);
            }
            // The indexes are sorted, then removed from the highest down, so each RemoveAt leaves
            // the lower ones valid. Example: with rows 1 and 3 selected, removing 1 first would
            // shift the old row 3 to 2.
            temp.Sort();
            // Cleared before any account leaves the list: Mono fetches the selected rows while
            // clearing, and a row past the end of the shortened list throws.
            myListView1.SelectedIndices.Clear();
            for (int i = temp.Count - 1; i >= 0; i--)
            {
                int index = temp[i];
                // Status 1 means a worker is signing in; removing the account now would leave its
                // callbacks without a target. Delete tells CompletedLogin to remove it instead.
                if (accountInstanceList[index].Status == 1)
                {
                    accountInstanceList[index].Delete = true;
                    for (int j = 0; j < loginThreadList.Count; j++)
                    {
                        if (loginThreadList[j].Name == accountInstanceList[index].InstanceID.ToString())
                        {
                            // Matched by thread name, which startLogin set to the InstanceID.
                            loginWorkerList[j].requestStop();
                        }
                    }
                }
                else
                {
                    accountInstanceList.RemoveAt(index);
                }
            }
            reformAccountList();
            saveAccounts();
        }

        /// <summary>
        /// Marks the selected accounts that hold a saved session and home page as signed in.
        /// </summary>
        private void useSessionToolStripButton_Click(object sender, EventArgs e)
        {
            foreach (int index in myListView1.SelectedIndices)
            {
                accountInstance a = accountInstanceList[index];
                // Needs saved cookies and a home page, and skips accounts that are signing in. It
                // sets status 2 without starting a worker.
                if (a.MySession.Count > 0 && !string.IsNullOrEmpty(a.HomeUrl) && a.Status != 1)
                {
                    a.Status = 2;
                    accountInstanceItem[index] = a.getInItemFormat();
                }
            }
            myListView1.Refresh();
        }
        #endregion

        #region 登入
        /// <summary>
        /// The selected accounts wait for sign-in (status 4); checkLoginPanel starts them.
        /// </summary>
        private void startLogin()
        {
            // Accounts already signing in (1) are skipped; any other status, including 2 or 3, is
            // queued again.
            foreach (int index in myListView1.SelectedIndices)
            {
                if (accountInstanceList[index].Status != 1)
                {
                    accountInstanceList[index].Status = 4;
                    accountInstanceItem[index] = accountInstanceList[index].getInItemFormat();
                }
            }
            myListView1.Refresh();
        }

        /// <summary>
        /// A running account gets requestStop and keeps status 1 until CompletedLogin sets 0; a
        /// queued one (4) drops to 0 at once; other statuses are left as they are.
        /// </summary>
        private void stopLogin()
        {
            foreach (int index in myListView1.SelectedIndices)
            {
                if (accountInstanceList[index].Status == 1)
                {
                    for (int j = 0; j < loginThreadList.Count; j++)
                    {
                        if (loginThreadList[j].Name == accountInstanceList[index].InstanceID.ToString())
                        {
                            loginWorkerList[j].requestStop();
                        }
                    }
                }
                else if (accountInstanceList[index].Status == 4)
                {
                    accountInstanceList[index].Status = 0;
                    accountInstanceItem[index] = accountInstanceList[index].getInItemFormat();
                }
            }
        }

        /// <summary>
        /// Refreshes the list and log, then starts queued accounts in list order until the live
        /// threads reach _config.MaxLoginThread. Example: with a limit of 2, one thread running and
        /// three accounts queued, only the first queued account starts; the rest wait for a later
        /// call.
        /// </summary>
        private void checkLoginPanel()
        {
            myListView1.Refresh();
            updateAccountLog();

            for (int i = 0; i < accountInstanceList.Count; i++)
            {
                if (loginThreadList.Count >= _config.MaxLoginThread)
                {
                    break;
                }
                if (accountInstanceList[i].Status == 4)
                {
                    startLogin(i);
                }
            }
        }

        private void startLogin(int index)
        {
            accountInstance a = accountInstanceList[index];
            // Status 1 is set before the thread starts, so a later checkLoginPanel call cannot
            // start this account twice.
            a.Status = 1;
            accountInstanceItem[index] = a.getInItemFormat();

            _reportAccountSpace = new reportAccountSpace(ReportAccountSpace);
            _reportLoginMessage = new reportLoginMessage(ReportLoginMessage);
            _returnCookieSession = new returnCookieSession(ReturnCookieSession);
            _completedLogin = new completedLogin(CompletedLogin);
            _returnHomeUrl = new returnHomeUrl(ReturnHomeUrl);
            // The worker gets the account object itself, the config and the five callbacks it
            // reports through.
            SkyDriveLoginWorker worker = new SkyDriveLoginWorker(this, _reportAccountSpace, _reportLoginMessage, _returnCookieSession, _completedLogin, _returnHomeUrl, a, exeLocalPath);
            worker.setConfig(_config);
            Thread thread = new Thread(new ThreadStart(worker.login));
            // A background thread does not keep the process alive once the foreground threads end.
            thread.IsBackground = true;
            // stopAllJob, stopLogin and CompletedLogin find the worker by this name.
            thread.Name = a.InstanceID.ToString();
            thread.Start();
            // Thread and worker are added together, so they share one index in the two lists.
            loginThreadList.Add(thread);
            loginWorkerList.Add(worker);
        }

        private void ReportLoginMessage(int instanceID, int messageType, string message)
        {
            // Messages for an account that is no longer in the list are dropped.
            int index = findIndexInAccountList(instanceID);
            if (index != -1)
            {
                accountInstanceList[index].addEvent(messageType, message);
            }
        }

        private void ReportAccountSpace(int instanceID, double usedSize, double totalSize)
        {
            int index = findIndexInAccountList(instanceID);
            if (index == -1) return;
            accountInstanceList[index].UsedSize = usedSize;
            accountInstanceList[index].TotalSize = totalSize;
            accountInstanceItem[index] = accountInstanceList[index].getInItemFormat();
            // The space bar is only redrawn when this account is the one shown in the management
            // view.
            if (manageAccount == accountInstanceList[index])
            {
                setSpaceInfo(usedSize, totalSize);
            }
        }

        private void ReturnCookieSession(int instanceID, List<myCookie> session)
        {
            int index = findIndexInAccountList(instanceID);
            if (index == -1) return;
            // The session is saved at once, so 使用Session can reuse it after a restart.
            accountInstanceList[index].MySession = session;
            saveAccounts();
        }

        private void ReturnHomeUrl(int instanceID, string homeUrl)
        {
            int index = findIndexInAccountList(instanceID);
            if (index == -1) return;
            // The home URL is shown in its row right away; it reaches the file at the next
            // saveAccounts.
            accountInstanceList[index].HomeUrl = homeUrl;
            accountInstanceItem[index] = accountInstanceList[index].getInItemFormat();
        }

        private void CompletedLogin(int instanceID, bool success, bool userStop)
        {
            // Drops the pair named after this account from both lists at the same index, which
            // frees a slot for checkLoginPanel.
            for (int i = 0; i < loginThreadList.Count; i++)
            {
                if (loginThreadList[i].Name == instanceID.ToString())
                {
                    loginThreadList.RemoveAt(i);
                    loginWorkerList.RemoveAt(i);
                }
            }
            int index = findIndexInAccountList(instanceID);
            if (index == -1) return;
            accountInstance a = accountInstanceList[index];
            // A user stop returns the account to 0 with no log entry; otherwise success gives 2
            // and an event of type 0, and failure gives 3 and an event of type 1.
            if (userStop)
            {
                a.Status = 0;
            }
            else
            {
                a.Status = success ? 2 : 3;
                a.addEvent(success ? 0 : 1, success ? "登入成功" : "登入失敗");
            }
            // This finishes the deferred removal that removeLogin flagged.
            if (a.Delete)
            {
                accountInstanceList.RemoveAt(index);
            }
            reformAccountList();
            saveAccounts();
        }
        #endregion

        #region 儲存及載入帳號
        private void saveAccounts()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // The whole document is rebuilt from the list on every save.
            xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><AccountList></AccountList>");
            foreach (accountInstance a in accountInstanceList)
            {
                XmlElement account = xmlDoc.CreateElement("Account");
                // Sizes are written in the invariant culture, so 1234.5 is never written as
                // "1234,5", and loadAccounts parses it the same way on any locale.
                string[,] values = {
                    { "ID", a.InstanceID.ToString() },
                    { "UserAccount", a.UserAccount },
                    { "UserPassword", a.UserPassword },
                    { "Description", a.Description },
                    { "AutoLogin", a.AutoLogin.ToString() },
                    { "HomeUrl", a.HomeUrl },
                    { "UsedSize", a.UsedSize.ToString(CultureInfo.InvariantCulture) },
                    { "TotalSize", a.TotalSize.ToString(CultureInfo.InvariantCulture) } };
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    XmlElement element = xmlDoc.CreateElement(values[i, 0]);
                    element.InnerText = values[i, 1];
                    account.AppendChild(element);
                }
                // A Session element is written even with no cookies, so the loader simply finds no
                // Cookie nodes.
                XmlElement session = xmlDoc.CreateElement("Session");
                foreach (myCookie cookie in a.MySession)
                {
                    XmlElement c = xmlDoc.CreateElement("Cookie");
                    c.SetAttribute("Name", cookie.Name);
                    c.SetAttribute("Value", cookie.Value);
                    c.SetAttribute("Domain", cookie.Domain);
                    session.AppendChild(c);
                }
                account.AppendChild(session);
                xmlDoc.DocumentElement.AppendChild(account);
            }
            // FileMode.Create replaces any existing file.
            using (FileStream fs = new FileStream(accountPath, FileMode.Create))
                xmlDoc.Save(fs);
        }

        private void loadAccounts()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(accountPath);
            foreach (XmlNode xn in xmlDoc.SelectNodes("AccountList/Account"))
            {
                // Each child element must exist: a missing one makes SelectSingleNode return null,
                // and reading InnerText then throws.
                int id = Convert.ToInt32(xn.SelectSingleNode("ID").InnerText);
                accountInstance a = new accountInstance(id, xn.SelectSingleNode("UserAccount").InnerText,
                    xn.SelectSingleNode("UserPassword").InnerText, xn.SelectSingleNode("Description").InnerText);
                a.AutoLogin = Convert.ToBoolean(xn.SelectSingleNode("AutoLogin").InnerText);
                a.Check = a.AutoLogin;
                string homeUrl = xn.SelectSingleNode("HomeUrl").InnerText;
                // An empty HomeUrl leaves the account's own default in place.
                if (homeUrl != "") a.HomeUrl = homeUrl;
                a.UsedSize = Convert.ToDouble(xn.SelectSingleNode("UsedSize").InnerText, CultureInfo.InvariantCulture);
                a.TotalSize = Convert.ToDouble(xn.SelectSingleNode("TotalSize").InnerText, CultureInfo.InvariantCulture);
                foreach (XmlElement c in xn.SelectNodes("Session/Cookie"))
                {
                    a.MySession.Add(new myCookie(c.GetAttribute("Name"), c.GetAttribute("Value"), c.GetAttribute("Domain")));
                }
                accountInstanceList.Add(a);
                // Keeps new IDs above every loaded one. Example: loaded IDs 3 and 7 leave the
                // counter at 8.
                accountObjectCounter = Math.Max(accountObjectCounter, id + 1);
            }
            // Builds the cached rows and the list size for the loaded accounts.
            reformAccountList();
        }
        #endregion
    }
}
