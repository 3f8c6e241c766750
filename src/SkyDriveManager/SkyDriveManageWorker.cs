/*
 * Performs folder and file operations on a remote drive by scripting its web forms, one command
 * per worker. The caller passes UI callbacks and a command string whose first space-separated word
 * picks the operation. exec() strips that word, leaves the arguments in execCommand and dispatches
 * to one private method. Most operations GET a page, scrape __VIEWSTATE and canary, and POST them
 * back with operation-specific fields. Results return through the inherited On* callbacks, and log
 * messages reach the UI through BeginInvoke. Move and copy read the file list given to
 * setFileList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Web;

namespace SkyDriveManager
{
    class SkyDriveManageWorker : baseHttpAbstract
    {
        /// <summary>
        /// Starts empty, so movefile or copyfile without a prior setFileList call loop zero times.
        /// They still go on to the completion steps.
        /// </summary>
        private List<string> moveOrCopyFileList = new List<string>();

        #region class function
        /// <summary>
        /// Sets the callbacks for folder tree and file list updates, renames, deletes and real
        /// links. The picker callbacks set by the other constructor stay unset.
        /// </summary>
        public SkyDriveManageWorker(ContainerControl _sender,
            Delegate _returnFolderList, Delegate _processComplete,Delegate _reportLogMessage,
            accountInstance accountInstance, string _execCommand,string _exeLocalPath,
            int _treeNodeID,Delegate _returnFileList,Delegate _renameFolder,
            Delegate _deleteFolder,Delegate _deleteFile,Delegate _renameFile,
            Delegate _receiveRealLink, Delegate _reportAccountSpace, Delegate _returnCookieSession)
        {
            sender = _sender;
            returnFolderList = _returnFolderList; 
            processComplete = _processComplete; 
            reportLogMessage = _reportLogMessage;
            mAccountInstance = accountInstance;
            // Cookies are copied only when an account is given; a null account leaves mCookieList
            // at its inherited value.
            if (mAccountInstance != null) {
                mCookieList = mAccountInstance.MySession;
            }
            execCommand = _execCommand;
            exeLocalPath = _exeLocalPath;
            treeNodeID = _treeNodeID;
            returnFileList = _returnFileList;
            renameFolder = _renameFolder;
            deleteFolder = _deleteFolder;
            deleteFile = _deleteFile;
            renameFile = _renameFile;
            receiveRealLink = _receiveRealLink;
            reportAccountSpace = _reportAccountSpace;
            returnCookieSession = _returnCookieSession;
        }
        /// <summary>
        /// Sets the callbacks for top, directory and folder items and for action completion, which
        /// the show, move and copy methods report through.
        /// </summary>
        public SkyDriveManageWorker(
            ContainerControl _sender,Delegate _addFolderItem,Delegate _addTopItem,
            Delegate _addDirectoryList,Delegate _reportLogMessage,
            Delegate _actionCompleted,Delegate _deleteFile,
            accountInstance accountInstance,string _execCommand,
            Delegate _reportAccountSpace, Delegate _returnCookieSession)
        {
            sender = _sender;
            addFolderItem = _addFolderItem;
            addTopItem = _addTopItem;
            addDirectoryList = _addDirectoryList;
            reportLogMessage = _reportLogMessage;
            actionCompleted = _actionCompleted;
            deleteFile = _deleteFile;
            mAccountInstance = accountInstance;
            if (mAccountInstance != null) {
                mCookieList = mAccountInstance.MySession;
            }
            execCommand = _execCommand;
            reportAccountSpace = _reportAccountSpace;
            returnCookieSession = _returnCookieSession;
        }
        public void exec() {
            // The command must contain a space: text before the first space is the verb and the
            // rest stays in execCommand. For example, "renamefolder New Name LINK" gives the verb
            // renamefolder and the arguments "New Name LINK".
            string execString = execCommand.Substring(0, execCommand.IndexOf(" "));
            execCommand = execCommand.Substring(execCommand.IndexOf(" ") + 1);
            bool success = false;
            // Verbs compare case-insensitively. An unrecognised verb leaves success false, so the
            // caller gets a failed completion and no log message.
            if (execString.ToLower().Equals("browse")) {
                success = browseFolder();
            }
            else if (execString.ToLower().Equals("mkdir")) {
                success = makeDirectory();
            }
            else if (execString.ToLower().Equals("renamefolder")) {
                success = renameOldFolder();
            }
            else if (execString.ToLower().Equals("deletefolder")) {
                success = deleteOldFolder();
            }
            else if (execString.ToLower().Equals("deletefile")) {
                success = deleteOldFile();
            }
            else if (execString.ToLower().Equals("renamefile")) {
                success = renameOldFile();
            }
            else if (execString.ToLower().Equals("showmove")) {
                success = showMoveFolder();
            }
            else if (execString.ToLower().Equals("movefolder")) {
                success = moveFolder();
            }
            else if (execString.ToLower().Equals("newmovefolder")) {
                success = newMoveFolder();
            }
            else if (execString.ToLower().Equals("showmovefile")) {
                success = showMoveFile();
            }
            else if (execString.ToLower().Equals("movefile")) {
                success = moveFile();
            }
            else if (execString.ToLower().Equals("showcopyfile")) {
                success = showCopyFile();
            }
            else if (execString.ToLower().Equals("copyfile")) {
                success = copyFile();
            }
            else if (execString.ToLower().Equals("getreallink")) {
                success = getRealLink();
            }

            // One completion callback is raised per exec call; the done message is logged only on
            // success.
            if (!success) {
                OnProcessComplete(false);
            }
            else {
                OnReportMessage(0, "完成");
                OnProcessComplete(true);
            }
        }
        #endregion

        #region Browse Folder List
        /// <summary>
        /// Lists one folder, returning subfolders and files through separate callbacks.
        /// makeDirectory reuses it to refresh the parent after creating a folder.
        /// </summary>
        private bool browseFolder() {
            if (execCommand.IndexOf(@"browse.aspx") != -1)
            {
                // The view parameter is joined with ? or &, depending on whether the link already
                // has a query. LINK/browse.aspx/a becomes LINK/browse.aspx/a?view=icons, and a
                // link ending in ?sa=1 gets &view=icons.
                if (execCommand.IndexOf(@"?") == -1)
                {
                    execCommand += @"?view=icons";
                }
                else
                {
                    execCommand += @"&view=icons";
                }
            }
            if (!GetHtml(execCommand, "GET")) {
                // When a failed fetch ends on a login.srf URL, an extra message asks the user to
                // sign in again.
                if (currentUrl.IndexOf(@"login.srf?") != -1)
                {
                    OnReportMessage(1, "出现登入页面, 请重新登入.");
                }
                return false;
            }

            // getFolderList fills parallel name, link and level lists indexed alike. Levels are
            // copied only when that list is non-empty.
            getFolderList();
            List<folderInstance> folderReturnList = new List<folderInstance>();
            for( int i = 0;i < folderLinkList.Count;i++ )
            {
                folderInstance fi = new folderInstance(decodeString(folderNameList[i]), folderLinkList[i]);
                if (folderLevelList.Count > 0)
                {
                    fi.FolderState = folderLevelList[i];
                }
                folderReturnList.Add(fi);
            }
            OnReturnFolderList(treeNodeID,folderReturnList);

            getFileList();
            List<fileInstance> fileReturnList = new List<fileInstance>();
            // The index counts up from zero, so each file's index equals its position in
            // fileReturnList.
            int fileIndex = 0;
            for (int i = 0; i < fileLinkList.Count; ++i)
            {
                fileInstance fi = new fileInstance(fileIndex,decodeString(fileNameList[i]), fileLinkList[i]);
                fileReturnList.Add(fi);
                fileIndex++;
            }
            OnReturnFileList(fileReturnList);

            return true;
        }
        #endregion

        #region Make Directory
        private bool makeDirectory() {
            // Arguments split at the last space, so the folder name may contain spaces but the
            // link may not. "My New Folder LINK" gives the name "My New Folder".
            string folderName = execCommand.Substring(0, execCommand.LastIndexOf(" "));
            string nowLink = execCommand.Substring(execCommand.LastIndexOf(" ")+1);

            string urlString = nowLink;
            bool isGeneral = true;
            // A browse.aspx link maps to the newfolder.aspx form in the same folder. Any other
            // link is cut after its last slash and gets newlivefolder.aspx appended, so HOST/a/b
            // becomes HOST/a/newlivefolder.aspx?ct=skydrive. isGeneral records which form, since
            // they take different POST fields.
            if (nowLink.IndexOf("/browse.aspx/")!= -1) {
                urlString = nowLink.Replace("/browse.aspx/", "/newfolder.aspx/")+"?ct=skydrive";
                isGeneral = false;
            }
            else {
                urlString = nowLink.Substring(0, nowLink.LastIndexOf("/")+1) + "newlivefolder.aspx?ct=skydrive";
            }

            referer = urlString;
            if (!GetHtml(urlString, "GET")) {
                return false;
            }
            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");
            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))) {
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                return false;
            }
            //urlencode for add folder first
            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            string folder = "";
            if (isGeneral) {
                // The newlivefolder form takes the name under LiveFolderName plus fixed sharing
                // and button fields; the newfolder form needs only itemName.
                folder = "&LiveFolderName=" + HttpUtility.UrlEncode(folderName) +
                    "&PC_DropDownSelect=public&PC_ConnectionsRoleSelect=Contributor&cpselectedPC_AutoComplete=&cpselectedContactPicker1=&PC_Save=Next&PC_DefaultButton=PC_Save";
            }
            else {
                folder = "&itemName=" + HttpUtility.UrlEncode(folderName);
            }

            postData = viewState + canary + folder;
            if (!GetHtml(urlString, "POST")) {
                return false;
            }

            // The parent link is browsed again so the tree and file list show the new folder. The
            // result of that refresh becomes the result of mkdir.
            execCommand = nowLink;
            return browseFolder();
        }

        #endregion

        #region Rename Old Folder
        private bool renameOldFolder() {
            // Split at the last space as in mkdir: new name first, folder link last. The rename
            // form is the same path with browse.aspx swapped for rename.aspx, and the POST goes
            // there too.
            string newFolderName = execCommand.Substring(0, execCommand.LastIndexOf(" "));
            string nowLink = execCommand.Substring(execCommand.LastIndexOf(" ") + 1);
            string urlString = nowLink.Replace("/browse.aspx/", "/rename.aspx/");

            referer = urlString;
            if (!GetHtml(urlString, "GET")) {
                return false;
            }
            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");
            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))) {
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                return false;
            }

            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            string folder = "&itemName=" + HttpUtility.UrlEncode(newFolderName);
            
            postData = viewState + canary + folder;

            if (!GetHtml(urlString, "POST")) {
                return false;
            }

            // The node gets the new name and a browse link built from the URL the POST ended on,
            // with self.aspx swapped for browse.aspx.
            OnRenameFolder(treeNodeID, newFolderName, currentUrl.Replace("/self.aspx/", "/browse.aspx/"));

            return true;
        }
        #endregion

        #region Delete Old Folder
        private bool deleteOldFolder() {
            // The whole argument string is the folder's delete page, used for both the GET and the
            // POST.
            string urlString = execCommand;
            referer = urlString;
            if (!GetHtml(urlString, "GET")) {
                return false;
            }

            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");
            string postVerb = "&postVerb=deleteItem";
            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))) {
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                return false;
            }

            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            postData = viewState + canary + postVerb;

            if (!GetHtml(urlString, "POST")) {
                return false;
            }

            // The node is removed as soon as the POST succeeds. If reading storage then fails, it
            // stays removed while exec reports failure.
            OnDeleteFolder(treeNodeID);

            OnReportMessage(0, "获取网络硬盘使用状态...");

            if (!GetHtml(mAccountInstance.HomeUrl, "GET")){
                return false;
            }

            if (!getSize())
            {
                return false;
            }

            OnReportAccountSpace(usedSize, totalSize);

            return true;
        }
        #endregion

        #region Delete Old File
        private bool deleteOldFile() {
            // Links arrive joined by '|' with a trailing '|', which is dropped before splitting,
            // so "A|B|" gives A and B. Without that trailing bar, the last link would lose its
            // final character.
            execCommand = execCommand.Substring(0,execCommand.Length-1);
            string[] linkList = execCommand.Split('|');
            // Files are deleted in order and each is reported through OnDeleteFile right away. The
            // first failure stops the loop, leaving earlier files deleted and reported.
            foreach (string link in linkList) {
                referer = link;

                if (!GetHtml(link, "GET")) {
                    return false;
                }

                string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
                string canary = getString("name=\"canary\" value=\"(.+?)\"");

                string postVerb = "&postVerb=deleteItem";
                if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))) {
                    OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                    return false;
                }

                viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
                canary = "&canary=" + HttpUtility.UrlEncode(canary);

                postData = viewState + canary + postVerb;

                if (!GetHtml(link, "POST")) {
                    return false;
                }

                OnDeleteFile(link);
            }

            // Storage is refreshed once after all deletes, not per file.
            OnReportMessage(0, "获取网络硬盘使用状态...");

            if (!GetHtml(mAccountInstance.HomeUrl, "GET")){
                return false;
            }

            if (!getSize()){
                return false;
            }

            OnReportAccountSpace(usedSize, totalSize);

            return true;
        }

        #endregion

        #region Rename Old File
        private bool renameOldFile()
        {
            // Same name-then-link split; nowLink is the file's self.aspx page, whose rename.aspx
            // counterpart receives the POST.
            string itemName = execCommand.Substring(0, execCommand.LastIndexOf(" "));
            string nowLink = execCommand.Substring(execCommand.LastIndexOf(" ") + 1);
            if (!GetHtml(nowLink, "GET"))
            {
                return false;
            }

            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");

            string nameString = "&itemName=" + HttpUtility.UrlEncode(itemName);

            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))){
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                return false;
            }

            // The fetched page must mention rename.aspx, or the rename is refused before any POST.
            if (_htmlContent.IndexOf("rename.aspx") == -1){
                OnReportMessage(1, "找不到 rename.aspx 网址");
                return false;
            }

            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            postData = viewState + canary + nameString;

            string urlString = nowLink.Replace("self.aspx", "rename.aspx");

            if (!GetHtml(urlString, "POST")){
                return false;
            }

            // The POST can succeed while the server rejects the name. That case is caught by
            // finding its special-character error text in the response.
            if (_htmlContent.IndexOf("请输入不包含任何特殊字符") != -1) {
                OnReportMessage(1, "错误: 请输入不包含任何特殊字符");
                return false;
            }

            // The callback gets the old link, the new name and the URL the POST ended on.
            OnRenameFile(nowLink, itemName, currentUrl);

            return true;
        }
        #endregion

        #region Show Move Folder

        private bool showMoveFolder()
        {
            // Given a browse.aspx page, the page's move link is followed to reach the picker. Any
            // other link is taken to be a picker page already and used as is.
            string nowLink = execCommand;

            if (!GetHtml(nowLink, "GET"))
            {
                return false;
            }

            string moveUrl;
            if (nowLink.IndexOf("browse.aspx") != -1) { 
                moveUrl = decodeString(getString("id=\"move\" href=\"([^\"]+)\""));
                if (string.IsNullOrEmpty(moveUrl)) {
                    OnReportMessage(1, "错误: 找不到移动连结");
                    return false;
                }

                if (!GetHtml(moveUrl, "GET")){
                    return false;
                }
            }
            else {
                moveUrl = nowLink;
            }

            // A top item is added only when the page holds the overflowEllipsis linkAction anchor.
            if (_htmlContent.IndexOf("overflowEllipsis\" href=\"javascript:linkAction") != -1) { 
                OnAddTopItem(moveUrl);
            }

            //get directory
            getDirectoryList();
            // getDirectoryList and getMoveFolderList fill the fields these callbacks read, so each
            // must run before its callback.
            OnAddDirectoryList(directoryName, directoryLink);

            //get folder 
            getMoveFolderList();
            OnAddFolderItem(moveFolderNames, moveFolderLinks);

            // The show methods pass false as the second completion argument. Methods that finish a
            // move or copy pass true.
            OnActionComplete(true,false);
            return true;
        }
        #endregion

        #region Move Folder
        private bool moveFolder()
        {
            // The argument is the destination picker page. Its tokens are posted back to it with
            // linkClicked=true and an empty LiveFolderName.
            string nowLink = execCommand;

            if (!GetHtml(nowLink, "GET"))
            {
                return false;
            }

            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");

            string nowString = "&linkClicked=true&newFolderButtonClicked=&FolderAccessType=Private&LiveFolderName=";

            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary)))
            {
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                return false;
            }

            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            postData = viewState + canary + nowString;

            if (!GetHtml(nowLink, "POST"))
            {
                return false;
            }

            OnActionComplete(true,true);
            return true;
        }
        #endregion

        #region New Move Folder
        private bool newMoveFolder()
        {
            // Unlike moveFolder, linkClicked is left empty and LiveFolderName carries the name
            // before the last space. The response is then shown as a picker, with currentUrl as
            // the top link.
            string moveFolderName = execCommand.Substring(0, execCommand.LastIndexOf(" "));
            string nowLink = execCommand.Substring(execCommand.LastIndexOf(" ") + 1);
            if (!GetHtml(nowLink, "GET"))
            {
                return false;
            }

            string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
            string canary = getString("name=\"canary\" value=\"(.+?)\"");

            string nowString = "&linkClicked=&newFolderButtonClicked=&FolderAccessType=Private&LiveFolderName=" + HttpUtility.UrlEncode(moveFolderName);

            if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary)))
            {
                OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                return false;
            }

            viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
            canary = "&canary=" + HttpUtility.UrlEncode(canary);

            postData = viewState + canary + nowString;

            if (!GetHtml(nowLink, "POST"))
            {
                return false;
            }

            if (_htmlContent.IndexOf("overflowEllipsis\" href=\"javascript:linkAction") != -1)
            {
                OnAddTopItem(currentUrl);
            }

            //get directory
            getDirectoryList();
            OnAddDirectoryList(directoryName, directoryLink);

            //get folder 
            getMoveFolderList();
            OnAddFolderItem(moveFolderNames, moveFolderLinks);

            OnActionComplete(true, false);

            return true;
        }
        #endregion

        #region show move file
        private bool showMoveFile()
        {
            string nowLink = execCommand;

            if (!GetHtml(nowLink, "GET"))
            {
                return false;
            }

            string moveUrl;
            // Same as showMoveFolder, except that a file's self.aspx page, not a browse.aspx page,
            // is the one whose move link is followed.
            if (nowLink.IndexOf("self.aspx") != -1)
            {
                moveUrl = decodeString(getString("id=\"move\" href=\"([^\"]+)\""));
                if (string.IsNullOrEmpty(moveUrl))
                {
                    OnReportMessage(1, "错误: 找不到移动连结");
                    return false;
                }

                if (!GetHtml(moveUrl, "GET"))
                {
                    return false;
                }
            }
            else
            {
                moveUrl = nowLink;
            }

            if (_htmlContent.IndexOf("overflowEllipsis\" href=\"javascript:linkAction") != -1)
            {
                OnAddTopItem(moveUrl);
            }

            //get directory
            getDirectoryList();
            OnAddDirectoryList(directoryName, directoryLink);

            //get folder 
            getMoveFolderList();
            OnAddFolderItem(moveFolderNames, moveFolderLinks);

            OnActionComplete(true,false);

            return true;
        }
        #endregion

        #region Move File
        /// <summary>
        /// Must be called before exec for movefile or copyfile; the list reference is stored, not
        /// copied.
        /// </summary>
        public void setFileList(List<string> _moveOrCopyFileList) {
            moveOrCopyFileList = _moveOrCopyFileList;
        }

        private bool moveFile() {
            string nowLink = execCommand;
            // The destination link must contain '?', and only the part before it is kept. Each
            // file's move-page query is appended to it: destination P/move.aspx?x=1 and move page
            // Q/move.aspx?id=7 give P/move.aspx?id=7.
            string targetPath = nowLink.Substring(0, nowLink.IndexOf("?"));

            for (int i = 0; i < moveOrCopyFileList.Count; i++ ) {
                string link = moveOrCopyFileList[i];

                if (!GetHtml(link, "GET"))
                {
                    return false;
                }

                string moveUrl = decodeString(getString("id=\"move\" href=\"([^\"]+)\""));
                if (string.IsNullOrEmpty(moveUrl))
                {
                    OnReportMessage(1, "错误: 找不到移动连结");
                    return false;
                }


                if (!GetHtml(moveUrl, "GET"))
                {
                    return false;
                }

                // currentUrl is the move page just reached and must contain '?'.
                string targetUrl = targetPath + currentUrl.Substring(currentUrl.IndexOf("?"));

                if (!GetHtml(targetUrl, "GET")) {
                    return false;
                }

                string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
                string canary = getString("name=\"canary\" value=\"(.+?)\"");

                string nowString = "&linkClicked=true&newFolderButtonClicked=&FolderAccessType=Private&LiveFolderName=";

                if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary)))
                {
                    OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                    return false;
                }

                viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
                canary = "&canary=" + HttpUtility.UrlEncode(canary);

                postData = viewState + canary + nowString;

                if (!GetHtml(targetUrl, "POST"))
                {
                    return false;
                }

                // Each file is reported by its original link once its POST succeeds. A later
                // failure stops the loop with earlier moves already reported.
                OnDeleteFile(moveOrCopyFileList[i]);
            }

            // Unlike copyFile, no storage refresh follows the moves.
            OnActionComplete(true, true);

            return true;
        }
        #endregion

        #region show copy file
        private bool showCopyFile() {
            string nowLink = execCommand;

            if (!GetHtml(nowLink, "GET")){
                return false;
            }

            string copyUrl;
            // Mirrors showMoveFile but follows the page's copy link instead of its move link.
            if (nowLink.IndexOf("self.aspx") != -1) {
                copyUrl = decodeString(getString("id=\"copy\" href=\"([^\"]+)\""));
                if (string.IsNullOrEmpty(copyUrl)) {
                    OnReportMessage(1, "错误: 找不到复制连结");
                    return false;
                }
                if (!GetHtml(copyUrl, "GET")) {
                    return false;
                }
            }
            else {
                copyUrl = nowLink;
            }

            if (_htmlContent.IndexOf("overflowEllipsis\" href=\"javascript:linkAction") != -1) {
                OnAddTopItem(copyUrl);
            }

            //get directory
            getDirectoryList();
            OnAddDirectoryList(directoryName, directoryLink);

            //get folder 
            getMoveFolderList();
            OnAddFolderItem(moveFolderNames, moveFolderLinks);

            OnActionComplete(true, false);

            return true;
        }
        #endregion

        #region copy file
        private bool copyFile() {
            string nowLink = execCommand;
            string targetPath = nowLink.Substring(0, nowLink.IndexOf("?"));

            // Same per-file sequence as moveFile through the copy link. Originals are not reported
            // through OnDeleteFile, and storage is refreshed once after all copies.
            for (int i = 0; i < moveOrCopyFileList.Count; i++) {
                string link = moveOrCopyFileList[i];

                if (!GetHtml(link, "GET")) {
                    return false;
                }
                string copyUrl = decodeString(getString("id=\"copy\" href=\"([^\"]+)\""));
                if (string.IsNullOrEmpty(copyUrl)) {
                    OnReportMessage(1, "错误: 找不到移动连结");
                    return false;
                }
                if (!GetHtml(copyUrl, "GET")) {
                    return false;
                }

                string targetUrl = targetPath + currentUrl.Substring(currentUrl.IndexOf("?"));

                if (!GetHtml(targetUrl, "GET")) {
                    return false;
                }

                string viewState = getString("name=\"__VIEWSTATE\".+?value=\"(.+?)\"");
                string canary = getString("name=\"canary\" value=\"(.+?)\"");
                string nowString = "&linkClicked=true&newFolderButtonClicked=&FolderAccessType=Private&LiveFolderName=";

                if ((string.IsNullOrEmpty(viewState)) || (string.IsNullOrEmpty(canary))) {
                    OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
                    return false;
                }

                viewState = "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState);
                canary = "&canary=" + HttpUtility.UrlEncode(canary);

                postData = viewState + canary + nowString;

                if (!GetHtml(targetUrl, "POST")) {
                    return false;
                }
            }

            OnReportMessage(0, "获取网络硬盘使用状态...");

            if (!GetHtml(mAccountInstance.HomeUrl, "GET")) {
                return false;
            }

            if (!getSize()) {
                return false;
            }

            OnReportAccountSpace(usedSize, totalSize);

            OnActionComplete(true, true);

            return true;
        }
        #endregion

        #region Get Real Link
        private bool getRealLink()
        {
            // Links arrive '|'-joined with a trailing '|', trimmed before splitting as in
            // deleteOldFile.
            execCommand = execCommand.Substring(0, execCommand.Length - 1);
            string[] linkList = execCommand.Split('|');
            foreach (string nowLink in linkList){
                referer = nowLink;

                if (!GetHtml(nowLink, "GET"))
                {
                    return false;
                }

                // The URL is the first href on a livefilestore.com host. A page without one is
                // logged and skipped, so the method returns true even when no link was found.
                string urlString = getString("href=\"(.+?.livefilestore.com[^\"]+)\"");

                if (string.IsNullOrEmpty(urlString))
                {
                    OnReportMessage(1,"找不到下载连结");
                    continue;
                }

                urlString = decodeString(urlString);

                // ?download is appended unless already present, so each URL passed on contains it.
                if (urlString.LastIndexOf("?download") == -1) {
                    urlString += "?download";
                }

                OnReceiveRealLink(nowLink, urlString);
            }
            return true;
        }
        #endregion

        #region Report Message Override

        /// <summary>
        /// Marshalled with BeginInvoke onto the sender's thread; unlike the delete worker, only the
        /// type and text are sent.
        /// </summary>
        public override void OnReportMessage(int messageType,string message){
            sender.BeginInvoke(reportLogMessage, new object[] { messageType,message });
        }
        #endregion

        public override void DataUpdate(int type, string updatestring)
        {
            
        }
    }
}
