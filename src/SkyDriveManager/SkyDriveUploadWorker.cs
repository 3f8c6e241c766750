/*
 * Uploads one local file into a folder of a signed-in account, or only fetches its links when the
 * folder feed already lists a file of that name. It reuses the account's stored session cookies
 * and home URL, and from them builds the folder's browse, upload and feed URLs. After posting a
 * multipart form with tokens taken from the upload page, it re-reads the feed to find the file
 * page and its download link, then refreshes disk usage. Results go back through DataUpdate codes
 * 0, 1 and 5, the account-space delegate and the completion delegate, each posted to the owning
 * control.
 */
using System;
using System.IO;
using System.Web;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SkyDriveManager
{
	class SkyDriveUploadWorker : baseHttpAbstract
	{
		public SkyDriveUploadWorker(ContainerControl _sender, Delegate _uploadProgress, Delegate _uploadMessage, Delegate _uploadDataUpdate, Delegate _uploadCompleted, Delegate _reportAccountSpace, uploadInstance _uploadInstance, accountInstance _accountInstance, string _exeLocalPath, Delegate _returnCookieSession)
		{
			sender = _sender;
			uploadProgress = _uploadProgress;
			reportUploadMessage = _uploadMessage;
			uploadDataUpdate = _uploadDataUpdate;
			uploadCompleted = _uploadCompleted;
			mUploadInstance = _uploadInstance;
			mAccountInstance = _accountInstance;
			reportAccountSpace = _reportAccountSpace;
			exeLocalPath = _exeLocalPath;
			// Cookies come from the account's MySession, so it must be filled by a completed login
			// before upload runs.
			mCookieList = mAccountInstance.MySession;
			returnCookieSession = _returnCookieSession;
			uploadProgressTimer = new System.Timers.Timer(200);
			uploadProgressTimer.Elapsed += new System.Timers.ElapsedEventHandler(uploadProgressTimer_Elapsed);
		}

		public override void OnReportMessage(int messageType, string message)
		{
			sender.BeginInvoke(reportUploadMessage, new object[] { mUploadInstance.InstanceID, messageType, message });
		}
		public override void DataUpdate(int updateType, string updateString)
		{
			sender.BeginInvoke(uploadDataUpdate, new object[] { mUploadInstance.InstanceID, updateType, updateString });
		}

		public void upload()
		{
			try
			{
				string downUrl = "";
				string mainUrl = mAccountInstance.HomeUrl;
				if (!GetHtml(mainUrl, "GET"))
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}
				// Splits the home URL at its first ?. For example, base/home.aspx?cid=5 gives the
				// query &cid=5 and the base. A URL with no ? makes Substring(0, -1) throw, which
				// lands in the catch.
				string mainUrlQuery = "&" + mainUrl.Substring(mainUrl.IndexOf("?") + 1);
				mainUrl = mainUrl.Substring(0, mainUrl.IndexOf("?"));
				mainUrl = mainUrl.Replace("/home.aspx", "");

				string targetFolderDisplayLink;
				string targetFolderUploadLink;
				// The lower-cased home page HTML decides which public folder spelling becomes the
				// default target.
				if (this._htmlContent.ToLower().IndexOf("skydrive.live.com/browse.aspx/.public") != -1)//.public文件夹
				{
					targetFolderDisplayLink = mainUrl + "/browse.aspx/.Public";
					targetFolderUploadLink = mainUrl + "/upload.aspx/.Public?ref=1";
				}
				else//Public文件夹
				{
					targetFolderDisplayLink = mainUrl + "/browse.aspx/public";
					targetFolderUploadLink = mainUrl + "/upload.aspx/public?ref=1";
				}

				//自选上传目录
				if (!string.IsNullOrEmpty(mUploadInstance.UploadUrl))
				{
					// A user-chosen folder overrides the default. Its upload URL is the browse URL
					// with browse.aspx swapped for upload.aspx, plus ?ref=1.
					targetFolderDisplayLink = mUploadInstance.UploadUrl;
					targetFolderUploadLink = targetFolderDisplayLink.Replace("/browse.aspx/", "/upload.aspx/") + "?ref=1";
				}
				//加入account的个人文件夹
				targetFolderUploadLink += mainUrlQuery;
				
				OnReportMessage(0, "检查目标文件是否存在....");
				referer = targetFolderDisplayLink;
				// The folder's feed lists its files; an item whose title equals the file name
				// counts as already uploaded.
				string feedUrl = targetFolderDisplayLink.Replace("browse.aspx", "feed.aspx");
				if (!GetHtml(feedUrl, "GET"))
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}
				string fileName = Path.GetFileName(mUploadInstance.FilePath);
				// Regex.Escape keeps dots, brackets and other special characters in the file name
				// literal inside the pattern.
				string fileLinkUrl = getString(@"<title>" + Regex.Escape(fileName) + "</title>[^<]+<link>(http://.+?.skydrive.live.com/self.aspx[^<]+)</link>", true);
				if (!string.IsNullOrEmpty(fileLinkUrl))
				{
					OnReportMessage(0, "目标文件存在, 只取载点....");
					dontEscape = true;
					if (!GetHtml(fileLinkUrl, "GET"))
					{
						if (userStop == true)
							OnUploadCompleted(true);
						else
							OnUploadCompleted(false);
						return;
					}
					downUrl = getString("href=\"(.+?.livefilestore.com[^\"]+)\"");
					if (string.IsNullOrEmpty(downUrl))
					{
						OnReportMessage(1, "找不到下载连结");
						OnUploadCompleted(false);
						return;
					}
					downUrl = decodeString(downUrl);
					// The ?download suffix is stripped so the bare file-store link is reported;
					// the download worker appends it again when needed.
					if (downUrl.LastIndexOf("?download") != -1)
						downUrl = downUrl.Substring(0, downUrl.LastIndexOf("?download"));

					// Code 0 carries the file page link and code 1 the download link.
					DataUpdate(0, fileLinkUrl);
					DataUpdate(1, downUrl);
					OnUploadCompleted(true);
					return;
				}

				OnReportMessage(0, "开始上传");
				referer = targetFolderDisplayLink;
				if (!GetHtml(targetFolderUploadLink, "GET"))
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}

				string viewState = getString("name=\"__VIEWSTATE\".+?value=\"([^\"]+)\"");
				string canary = getString("name=\"canary\".+?value=\"([^\"]+)\"");

				if (string.IsNullOrEmpty(viewState) || string.IsNullOrEmpty(canary))
				{
					OnReportMessage(1, "找不到 VIEWSTATE/canary 字段");
					OnUploadCompleted(false);
					return;
				}
				//生成表单 Boundary
				string timeMark = DateTime.Now.Ticks.ToString("x");
				string separateString = "";
				// The boundary is dashes plus the tick count in hex, 39 characters in total. For
				// example, a 15-digit hex timeMark gets 24 dashes.
				int dashCount = 39 - timeMark.Length;
				for (int i = 0; i < dashCount; i++)
				{
					separateString += "-";
				}
				this.boundary = separateString + timeMark;

				// The boundary and these fields are set before UploadFile, which posts the file
				// under the field name fileUpload1.
				setFormField("__VIEWSTATE", viewState);
				setFormField("canary", canary);
				setFormField("hiddenInput", "");
				if (!UploadFile(mUploadInstance.FilePath, targetFolderUploadLink, "fileUpload1", "", formCookie(targetFolderUploadLink)))
				{
					// Unlike the other steps, an upload failure reports false even after a user
					// stop.
					OnUploadCompleted(false);
					return;
				}

				// The feed is read again because the newly uploaded file's page link is only found
				// there.
				feedUrl = targetFolderDisplayLink.Replace("browse.aspx", "feed.aspx");
				if (!GetHtml(feedUrl, "GET"))
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}
				fileName = Path.GetFileName(mUploadInstance.FilePath);
				fileLinkUrl = getString(@"<title>" + Regex.Escape(fileName) + "</title>[^<]+<link>(http://.+?.skydrive.live.com/self.aspx[^<]+)</link>", true);
				// The file is uploaded even when the feed does not list it yet; only its links are missing.
				if (string.IsNullOrEmpty(fileLinkUrl))
				{
					OnReportMessage(1, "上传完成, 但找不到文件连结");
					OnUploadCompleted(true);
					return;
				}

				dontEscape = true;
				if (!GetHtml(fileLinkUrl, "GET"))
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}
				downUrl = getString("href=\"(.+?.livefilestore.com[^\"]+)\"");
				if (string.IsNullOrEmpty(downUrl))
				{
					OnReportMessage(1, "找不到下载连结");
					OnUploadCompleted(false);
					return;
				}
				downUrl = decodeString(downUrl);
				if (downUrl.LastIndexOf("?download") != -1)
					downUrl = downUrl.Substring(0, downUrl.LastIndexOf("?download"));

				DataUpdate(0, fileLinkUrl);
				DataUpdate(1, downUrl);
				// Code 5 returns the folder actually used, which may be the user-chosen one.
				DataUpdate(5, targetFolderDisplayLink);
				OnReportMessage(0, "获取网络硬盘使用状态...");
				// The home page is reloaded so that getSize reads usage as it stands after the
				// upload.
				if (!GetHtml(mAccountInstance.HomeUrl, "GET"))
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}
				if (!getSize())
				{
					if (userStop == true)
						OnUploadCompleted(true);
					else
						OnUploadCompleted(false);
					return;
				}
				OnReportAccountSpace(usedSize, totalSize);
				OnUploadCompleted(true);
				return;
			}
			catch (Exception ex)
			{
				OnReportMessage(1, "未知的错误: " + ex.Message + "\r\nSource: " + ex.Source + "\r\nStackTrace: " + ex.StackTrace);
				OnUploadCompleted(false);
				return;
			}
		}
	}
}
