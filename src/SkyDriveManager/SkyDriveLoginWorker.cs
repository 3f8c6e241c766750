/*
 * Signs an account in by walking the web login pages in a fixed sequence of GET and POST requests,
 * then reads disk usage and makes sure a public folder exists. Each step pulls the next URL or
 * form field from the previous response with a regex, so the order of requests matters. The
 * inherited current HTML (_htmlContent), current URL and cookie list carry state from one request
 * to the next. On success, the space figures, session cookies and home URL are handed back through
 * the delegates. Any failed step ends the sequence with OnCompletedLogin.
 */
using System;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace SkyDriveManager
{
	class SkyDriveLoginWorker : baseHttpAbstract
	{
		public SkyDriveLoginWorker(ContainerControl _sender, Delegate _reportAccountSpace, Delegate _reportLoginMessage, Delegate _returnCookieSession, Delegate _completedLogin, Delegate _returnHomeUrl, accountInstance _accountInstance, string _exeLocalPath)
		{
			sender = _sender;
			reportAccountSpace = _reportAccountSpace;
			reportLoginMessage = _reportLoginMessage;
			returnCookieSession = _returnCookieSession;
			completedLogin = _completedLogin;
			returnHomeUrl = _returnHomeUrl;
			mAccountInstance = _accountInstance;
			exeLocalPath = _exeLocalPath;
		}
		
		public override void OnReportMessage(int messageType, string message)
		{
			sender.BeginInvoke(reportLoginMessage, new object[] { mAccountInstance.InstanceID, messageType, message });
		}
		
		/// <summary>
		/// Login has no data updates to forward, so this override does nothing.
		/// </summary>
		public override void DataUpdate(int updateType, string updateString)
		{
		}
		
		public void login()
		{
			try
			{
				isLoginMode = true;
				OnReportMessage(0, "开始登入");
				string UrlStr = "http://skydrive.live.com/";
				if (!GetHtml(UrlStr, "GET"))
				{
					// A failed request after a user stop counts as completed with true; any other
					// failure reports false. Every step below repeats this rule.
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}
				removeCookie("PreScript");
				removeCookie("mcid");

				// The tracking GET that follows replaces _htmlContent. The home page HTML is saved
				// here and restored right after, because the sign-in link is read from it.
				string homeHtml = this._htmlContent;
				// The captured src is prefixed with http: to make a full URL before it is decoded
				// and requested.
				string siteTrackUrl = "http:" + getString("id=\"uxp_sitetrack\" style=\"display:none;\" alt=\"\" src=\"([^\"]+)\"");
				siteTrackUrl = HttpUtility.HtmlDecode(siteTrackUrl);
				if (!GetHtml(siteTrackUrl, "GET"))
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}
				this._htmlContent = homeHtml;

				referer = UrlStr;
				UrlStr = getString("id=\"c_signin\" href=\"([^\"]+)\"");
				UrlStr = HttpUtility.HtmlDecode(UrlStr);
				if (!GetHtml(UrlStr, "GET"))
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}
				//为LIVEID填补Cookie
				addOrUpdateCookie("CkTst", "G1228800870958", ".live.com");
				addOrUpdateCookie("wlidperf", "wlidperf=throughput=2&latency=1703&FR=L&ST=1228800907193", ".live.com");
				// srf_uPost must be read from the sign-in page before any later request replaces
				// the HTML. It is the target of the credential POST.
				string srf_uPost = getString("srf_uPost='([^']+)'");
				addOrUpdateCookie("MSPQFEVer", "6.0.2.1", ".live.com");
				addOrUpdateCookie("WLOpt", "RDCache=@livemail.tw:4", ".live.com");
				string strPPFT = getString("name=\"PPFT\" id=\".+?\" value=\"([^\"]+)\"");
				string strUsername = mAccountInstance.UserAccount;
				strUsername = HttpUtility.UrlEncode(strUsername, Encoding.GetEncoding(hostEncoding));
				// Only the first 16 characters of the password are sent. For example, a
				// 20-character password posts characters 0 to 15, and a shorter one is sent whole.
				string PostPasswd = mAccountInstance.UserPassword.Length > 16 ? mAccountInstance.UserPassword.Substring(0, 16) : mAccountInstance.UserPassword;
				PostPasswd = HttpUtility.UrlEncode(PostPasswd, Encoding.GetEncoding(hostEncoding));
				
				// PwdPad is derived from the encoded password length, so encoding must happen
				// before this line.
				postData = "idsbho=1&PwdPad=" + padPasswd(PostPasswd.Length) + "&LoginOptions=2&CS=&FedState=&type=11&login=" + strUsername + "&passwd=" + PostPasswd + "&remMe=1&NewUser=1&PPFT=" + strPPFT + "&i1=0&i2=2";
				if (!GetHtml(srf_uPost, "POST"))
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}
				// skipReLogin is true only across the redirect GET that follows the credential
				// POST. It is cleared once that request succeeds; on failure the method returns
				// with it still set.
				skipReLogin = true;

				// The redirect target is whatever follows URL= in the POST response, up to the
				// next double quote.
				UrlStr = getString("URL=([^\"]+)");
				if (!GetHtml(UrlStr, "GET"))
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}
				skipReLogin = false;
				string fmHFUrl = getString("name=\"fmHF\" id=\"fmHF\" action=\"([^\"]+)\"");
				// Hidden fields of the fmHF form are URL-encoded one by one so they can be
				// re-posted as a form body to that form's action URL.
				string _NAPExp = HttpUtility.UrlEncode(getString("name=\"NAPExp\" id=\"NAPExp\" value=\"([^\"]+)\""));
				string _NAP = HttpUtility.UrlEncode(getString("name=\"NAP\" id=\"NAP\" value=\"([^\"]+)\""));
				string _ANON = HttpUtility.UrlEncode(getString("name=\"ANON\" id=\"ANON\" value=\"([^\"]+)\""));
				string _ANONExp = HttpUtility.UrlEncode(getString("name=\"ANONExp\" id=\"ANONExp\" value=\"([^\"]+)\""));
				string _rt = HttpUtility.UrlEncode(getString("name=\"t\" id=\"t\" value=\"([^\"]+)\""));

				postData = "NAPExp=" + _NAPExp + "&NAP=" + _NAP + "&ANON=" + _ANON + "&ANONExp=" + _ANONExp + "&t=" + _rt;
				if (!GetHtml(fmHFUrl, "POST"))
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}

				UrlStr = getString("URL=([^\"]+)");
				UrlStr = HttpUtility.HtmlDecode(UrlStr);
				//强制修改硬盘连结为Home
				UrlStr = UrlStr.Replace("summary.aspx", "home.aspx");
				if (!GetHtml(UrlStr, "GET"))
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}

				OnReportMessage(0, "获取网络硬盘使用状态...");
				if (!getSize())
				{
					if (userStop == true)
						OnCompletedLogin(true);
					else
						OnCompletedLogin(false);
					return;
				}
				// All three callbacks run only after getSize has filled usedSize and totalSize,
				// and currentUrl still holds the home page reached above.
				OnReportAccountSpace(usedSize, totalSize);
				OnReturnCookieSession(mCookieList);
				OnReturnHomeUrl(currentUrl);
				// homeLink is currentUrl cut just before home.aspx. If that text is missing,
				// IndexOf gives -1, Substring throws, and the catch reports a failed login.
				string homeLink = currentUrl.Substring(0, currentUrl.IndexOf("home.aspx"));

				// The check is made on lower-cased HTML, and either spelling of the public folder
				// link counts as present.
				if (_htmlContent.ToLower().IndexOf("skydrive.live.com/browse.aspx/.public") == -1 && _htmlContent.ToLower().IndexOf("skydrive.live.com/browse.aspx/public") == -1)
				{
					OnReportMessage(0, "初始化网络硬盘(自动新增public文件夹)...");
					if (!createRootFolder("public", homeLink + "newlivefolder.aspx?ct=skydrive"))
					{
						if (userStop == true)
							OnCompletedLogin(true);
						else
							OnCompletedLogin(false);
						return;
					}
				}
				
				OnReportMessage(0, "登入完成");
				OnCompletedLogin(true);
			}
			catch (Exception ex)
			{
				OnReportMessage(1, "未知的错误: " + ex.Message + "\r\nSource: " + ex.Source + "\r\nStackTrace: " + ex.StackTrace);
				OnCompletedLogin(false);
				return;
			}
		}



		/// <summary>
		/// Loads the new-folder form and re-posts its __VIEWSTATE and canary values with the folder
		/// name and fixed sharing options. Success is judged only by the URL the POST ends on: it
		/// must contain /upload.aspx/, otherwise an error message is reported and false returned.
		/// </summary>
		private bool createRootFolder(string folderName, string parentFolderLink)
		{
			if (!GetHtml(parentFolderLink, "GET"))
				return false;
			string viewstate = HttpUtility.UrlEncode(getString("name=\"__VIEWSTATE\" id=\"__VIEWSTATE\" value=\"([^\"]+)\""));
			string canary = HttpUtility.UrlEncode(getString("name=\"canary\" value=\"([^\"]+)\""));
			postData = "__VIEWSTATE=" + viewstate + "&canary=" + canary + "&LiveFolderName=" + folderName + "&PC_DropDownSelect=public&PC_ConnectionsRoleSelect=Contributor&cpselectedPC_AutoComplete=&cpselectedContactPicker1=&PC_Save=Next&PC_DefaultButton=PC_Save";
			if (!GetHtml(parentFolderLink, "POST"))
				return false;
			if (currentUrl.IndexOf("/upload.aspx/") == -1)
			{
				OnReportMessage(1, "错误: 新增文件夹出现问题");
				return false;
			}
			return true;
		}
	}
}
