/*
 * Resolves a download instance's URL to a direct file-store link and fetches it. Progress,
 * messages and results go back to the owning control through the delegates stored by the
 * constructor. The constructor also creates a 200 ms progress timer and wires its handler, but
 * does not start it. downloadFile runs the steps in order: optional page fetch, link extraction,
 * then GetFile. Every early return and the catch block end with an OnDownloadCompleted call.
 */
using System;
using System.Web;
using System.Windows.Forms;

namespace SkyDriveManager
{
	class SkyDriveDownloadWorker : baseHttpAbstract
	{
		public SkyDriveDownloadWorker(ContainerControl _sender, Delegate _downloadProgress, Delegate _downloadMessage, Delegate _downloadDataUpdate, Delegate _downloadCompleted, downloadInstance _downloadInstance, string _exeLocalPath)
		{
			sender = _sender;
			downloadProgress = _downloadProgress;
			reportDownloadMessage = _downloadMessage;
			downloadDataUpdate = _downloadDataUpdate;
			downloadCompleted = _downloadCompleted;
			mDownloadInstance = _downloadInstance;
			exeLocalPath = _exeLocalPath;
			downloadProgressTimer = new System.Timers.Timer(200);
			downloadProgressTimer.Elapsed += new System.Timers.ElapsedEventHandler(downloadProgressTimer_Elapsed);
		}

		public void downloadFile()
		{
			try
			{
				string downUrl = "";
				OnReportMessage(0, "开始下载");

				// Direct file-store URLs skip the page fetch. Any other URL is treated as a page
				// whose HTML must contain the file-store link.
				if (mDownloadInstance.Url.IndexOf(".livefilestore.com") == -1)
				{
					if (!GetHtml(mDownloadInstance.Url, "GET"))
					{
						// A failed request that the user stopped is reported as completed with
						// true rather than as a failure.
						if (userStop == true)
							OnDownloadCompleted(true);
						else
							OnDownloadCompleted(false);
						return;
					}

					// The lazy match takes the first href whose value contains the file-store
					// host.
					downUrl = getString("href=\"(.+?.livefilestore.com[^\"]+)\"");
					if (string.IsNullOrEmpty(downUrl))
					{
						OnReportMessage(1, "找不到下载连结");
						OnDownloadCompleted(false);
						return;
					}
					downUrl = decodeString(downUrl);
					// LastIndexOf keeps the ?download suffix from being appended twice when the
					// extracted link already carries it.
					if (downUrl.LastIndexOf("?download") == -1)
						downUrl += "?download";
				}
				else
				{
					downUrl = mDownloadInstance.Url;
					if (downUrl.LastIndexOf("?download") == -1)
						downUrl += "?download";
				}

				if (!GetFile(downUrl))
				{
					if (userStop == true)
						OnDownloadCompleted(true);
					else
						OnDownloadCompleted(false);
					return;
				}

				OnDownloadCompleted(true);
			}
			catch (Exception ex)
			{
				OnReportMessage(1, "未知的错误: " + ex.Message + "\r\nSource: " + ex.Source + "\r\nStackTrace: " + ex.StackTrace);
				OnDownloadCompleted(false);
				return;
			}
		}

		public override void OnReportMessage(int messageType, string message)
		{
			// BeginInvoke posts to the control's thread without waiting, so the argument order
			// must match the delegate: instance ID, message type, text.
			sender.BeginInvoke(reportDownloadMessage, new object[] { mDownloadInstance.InstanceID, messageType, message });
		}
		public override void DataUpdate(int updateType, string updateString)
		{
			sender.BeginInvoke(downloadDataUpdate, new object[] { mDownloadInstance.InstanceID, updateType, updateString });
		}
	}
}
