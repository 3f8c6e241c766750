/*
 * Deletes one remote item through a two-step form exchange, then refreshes the account's storage
 * figures. The constructor copies the callbacks, the target and the account's session cookies into
 * inherited fields. delete() GETs the item page and scrapes the __VIEWSTATE and canary values. It
 * POSTs them back with a deleteItem verb, then GETs the account home page so getSize can report
 * used and total space. Every return path ends with OnDeleteCompleted, false on any failure and
 * true only after the space report.
 */
using System;
using System.Windows.Forms;
using System.Web;

namespace SkyDriveManager
{
    class SkyDriveDeleteWorker : baseHttpAbstract
    {
        #region class function
        public SkyDriveDeleteWorker(
            ContainerControl _sender,
            Delegate _deleteMessage, Delegate _deleteCompleted, Delegate _reportAccountSpace, 
            Delegate _returnCookieSession, deleteInstance _deleteInstance, accountInstance _accountInstance) {
            sender = _sender;
            reportDeleteMessage = _deleteMessage;
            deleteCompleted = _deleteCompleted;
            reportAccountSpace = _reportAccountSpace;
            returnCookieSession = _returnCookieSession;
            mDeleteInstance = _deleteInstance;
            mAccountInstance = _accountInstance;
            mCookieList = mAccountInstance.MySession;
        }
        #endregion

        #region Report Message Override

        public override void OnReportMessage(int messageType, string message){
            // BeginInvoke queues the delegate on the thread that owns the sender control without
            // waiting. The instance ID goes first so the receiver can tell which delete the
            // message concerns.
            sender.BeginInvoke(reportDeleteMessage, new object[] { mDeleteInstance.InstanceID,messageType, message });
        }
        #endregion

        public override void DataUpdate(int updateType, string updateString) {
        }


        public void delete() {

            referer = mDeleteInstance.Url;

            if (!GetHtml(mDeleteInstance.Url, "GET")) {
                OnDeleteCompleted(false);
                return;
            }

            // Both tokens come from the page just fetched and must be echoed in the POST. If
            // either is missing, the delete stops before posting.
            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");
            string postVerb = "&postVerb=deleteItem";
            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))) {
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                OnDeleteCompleted(false);
                return;
            }

            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            postData = viewState + canary + postVerb;

            if (!GetHtml(mDeleteInstance.Url, "POST")) {
                OnDeleteCompleted(false);
                return;
            }

            OnReportMessage(0, "获取网络硬盘使用状态...");

            if (!GetHtml(mAccountInstance.HomeUrl, "GET")) {
                OnDeleteCompleted(false);
                return;
            }

            if (!getSize()) {
                OnDeleteCompleted(false);
                return;
            }

            OnReportAccountSpace(usedSize, totalSize);
            OnDeleteCompleted(true);
        }
    }
}
