/*
 * Provides the shared HTTP engine for a web file-storage client: page fetching with retries,
 * redirects followed by hand, cookie tracking, downloads through a temporary file, multipart
 * uploads, and regex scraping of returned HTML. GetHtml, GetFile and UploadFile wrap the
 * single-attempt methods GetHtmlContent, MyGetFile and MyUploadFile in a retry loop with delay,
 * and GetHtml and GetFile rebuild the Cookie header from mCookieList through formCookie on each
 * attempt. Response text lands in the shared _htmlContent field, which getString and the get*List
 * parsers read, so a parse must follow the fetch it belongs to. Progress, results and messages
 * reach a UI ContainerControl through delegates queued with BeginInvoke, while requestStop sets
 * userStop, which the loops and delay poll. A redirect to the sign-in page makes GetHtmlContent
 * call ReLogin, which replays the sign-in form sequence on a fresh cookie list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Web;
using System.Timers;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace SkyDriveManager
{
    using generalComponents;

    /// <summary>
    /// Subclasses implement OnReportMessage and DataUpdate and, before any transfer, assign sender,
    /// the delegates they fire, the instance objects and both progress timers. All request state
    /// lives in single public fields that each operation overwrites, such as the current request,
    /// the open streams and _htmlContent.
    /// </summary>
    abstract class baseHttpAbstract
    {
        /// <summary>
        /// Control whose BeginInvoke queues every callback delegate onto its UI thread; it must be
        /// set before any On* method runs, since none of them checks it for null.
        /// </summary>
        public ContainerControl sender;
        /// <summary>
        /// Callback delegates fired through sender.BeginInvoke; each must accept exactly the
        /// argument list its On* method packs into the object array.
        /// </summary>
        public Delegate reportAccountSpace;
        public Delegate reportLoginMessage;
        public Delegate returnCookieSession;
        public Delegate completedLogin;
        public Delegate returnHomeUrl;
        /// <summary>
        /// Account whose InstanceID tags account callbacks, whose SaValue GetHtmlContent appends to
        /// URLs and whose credentials ReLogin posts; GetHtmlContent and OnReturnCookieSession
        /// tolerate null here, the other account callbacks and ReLogin do not.
        /// </summary>
        public accountInstance mAccountInstance;
        public String exeLocalPath = "";

        public Delegate reportUploadMessage;
        public Delegate uploadProgress;
        public Delegate uploadDataUpdate;
        public Delegate uploadCompleted;

        /// <summary>
        /// Upload whose TotalSize drives the remaining-time estimate and whose InstanceID tags
        /// upload callbacks.
        /// </summary>
        public uploadInstance mUploadInstance;

        public Delegate reportDownloadMessage;
        public Delegate downloadProgress;
        public Delegate downloadDataUpdate;
        public Delegate downloadCompleted;

        /// <summary>
        /// Download target: SaveDirectory and FileName form the output path, and MyGetFile writes
        /// back the file name taken from the response and TotalSize taken from Content-Length.
        /// </summary>
        public downloadInstance mDownloadInstance;

        public Delegate reportDeleteMessage;
        public Delegate deleteCompleted;
        /// <summary>
        /// Only its InstanceID is read, by OnDeleteCompleted.
        /// </summary>
        public deleteInstance mDeleteInstance;

        public Delegate returnFolderList;
        public Delegate returnFileList;
        public Delegate processComplete;

        public Delegate reportLogMessage;

        public Delegate renameFolder;
        public Delegate deleteFolder;

        public Delegate deleteFile;
        public Delegate renameFile;
        
        public Delegate addFolderItem;
        public Delegate addTopItem;
        public Delegate addDirectoryList;
        public Delegate actionCompleted;

        public Delegate receiveRealLink;

        public String execCommand;

        public String originalProxyAddress="";
        public String currentProxyAddress = "";

        public int treeNodeID;

        /// <summary>
        /// Receives status text; the calls here pass 0 for progress notes and 1 for errors, retries
        /// and stop notices.
        /// </summary>
        public abstract void OnReportMessage(int type, String message);

        /// <summary>
        /// Called with 2 and the page text after each response or error body is read, with 0 and
        /// the chosen file name, and with 1 and the Content-Length value during a download.
        /// </summary>
        public abstract void DataUpdate(int updateType, String updateString);

        /// <summary>
        /// When true, GetHtmlContent treats a redirect to the sign-in page as an ordinary redirect
        /// instead of calling ReLogin; ReLogin sets it around its post-sign-in redirect step.
        /// </summary>
        public bool skipReLogin = false;

        /// <summary>
        /// Current request and response; requestStop aborts _httpWebRequest from another thread,
        /// which is why it is a field rather than a local.
        /// </summary>
        public HttpWebRequest _httpWebRequest;
        public HttpWebResponse _httpWebResponse;
        public StreamReader _streamReader;
        public Stream _compressStream;

        /// <summary>
        /// Session cookies identified by name plus domain; setCookieList fills it from Set-Cookie
        /// headers, formCookie reads it to build each Cookie header, and ReLogin replaces it with a
        /// new list.
        /// </summary>
        public List<myCookie> mCookieList = new List<myCookie>();
        /// <summary>
        /// Text of the most recent response or error body; getString and all the parsers read this
        /// field, so it must hold the page they expect when they run.
        /// </summary>
        public String _htmlContent;
        /// <summary>
        /// Sent as Referer when non-empty; GetHtmlContent sets it to each URL it reads
        /// successfully, so a chain of calls carries the previous page along.
        /// </summary>
        public String referer;
        /// <summary>
        /// Form body of the next POST, encoded as ASCII; it is not cleared after use, so a later
        /// POST sends it again unless the caller replaces it.
        /// </summary>
        public String postData = "";
        /// <summary>
        /// Code page name used to decode response text and to URL-encode the sign-in credentials.
        /// </summary>
        public String hostEncoding = "UTF-8";

        /// <summary>
        /// Holds the raw Set-Cookie header of the last response until it is handed to
        /// setCookieList.
        /// </summary>
        public String _wholeCookie = "";

        public String currentUrl;

        public String userAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
        /// <summary>
        /// One-shot flag: GetHtmlContent applies it to a single request and then resets it to
        /// false.
        /// </summary>
        public bool keepAlive = false;
        public bool dontEscape = false;

        public FileStream _saveStream;
        public Stream _responseStream;

        /// <summary>
        /// Transfer statistics shared by download and upload; the progress reports recompute both
        /// rates from the running byte counts and startTime each time they run.
        /// </summary>
        public double bytesPerSecond=0;
        public double realBytesPerSecond=0;
        public double totalBytesRead = 0;

        public String errorMessages;

        /// <summary>
        /// Defaults until setConfig replaces it; GetProxy reads it on every request.
        /// </summary>
        public config Config=new config();

        /// <summary>
        /// Set while ReLogin runs; ReLogin clears it only after the whole sequence succeeds.
        /// </summary>
        public bool isLoginMode = false;

        /// <summary>
        /// Written from the UI side by requestStop and polled by the retry loops, the transfer
        /// loops and delay; volatile so those polls see the write from the other thread.
        /// </summary>
        public volatile bool userStop = false;

        /// <summary>
        /// Upload body stream and source file are fields so AsyncWriteCallBack and the cleanup
        /// blocks can reach them.
        /// </summary>
        public Stream requestStream;
        public FileStream uploadFileStream;

        /// <summary>
        /// Download size is the FileStream buffer of the output file, upload size the chunk read
        /// from the source per write; both are bytes, and setConfig replaces them with config
        /// values in KB times 1024.
        /// </summary>
        public int downloadBufferSize = 512 * 1024;
        public int uploadBufferSize = 256 * 1024;

        public double bytesTotal;

        /// <summary>
        /// Retry count, delay between tries in milliseconds and request timeout in milliseconds,
        /// all set by setConfig; until it runs they are 0, which means a single try with no wait.
        /// </summary>
        public int maxRetry;
        public int maxDelay;
        public int maxTimeout;

        bool asyncWriteInProgress = false;

        /// <summary>
        /// Sets userStop first, then aborts the request in flight so a blocked GetResponse or
        /// stream read ends with a WebException, which the catch blocks report as a user stop
        /// rather than an error. Loops that are between reads see userStop at their next check.
        /// </summary>
        public void requestStop()
        {
            userStop = true;
            if (_httpWebRequest != null)
            {
                _httpWebRequest.Abort();
            }
        }

        /// <summary>
        /// Converts config units: seconds to milliseconds and KB to bytes, so RetryDelay 3 gives
        /// maxDelay 3000 and MaxDownloadBufferSize 512 gives 524288 bytes. Must run before GetHtml,
        /// GetFile or UploadFile, which read maxRetry, maxDelay and maxTimeout.
        /// </summary>
        public void setConfig(config _config)
        {
            this.Config = _config;
            this.maxRetry = this.Config.MaxRetry;
            this.maxDelay = this.Config.RetryDelay * 1000;
            this.maxTimeout = this.Config.MaxTimeout * 1000;
            this.downloadBufferSize = this.Config.MaxDownloadBufferSize * 1024;
            this.uploadBufferSize = this.Config.MaxUploadBufferSize * 1024;
        }

        public void OnReportAccountSpace(double usedSize, double totalSize)
        {
            // BeginInvoke queues the call on sender's UI thread and returns at once, so the worker
            // thread never waits for the UI to handle it.
            sender.BeginInvoke(reportAccountSpace,
                new object[]{mAccountInstance.InstanceID,
                            usedSize,
                            totalSize});
        }

        public void OnReturnCookieSession(List<myCookie> session)
        {
            // Skipped when there is no account, unlike the other account callbacks.
            if (mAccountInstance != null)
            {
                sender.BeginInvoke(returnCookieSession,
                    new object[]{mAccountInstance.InstanceID,
                            session});
            }
        }

        public void OnReturnHomeUrl(String homeUrl)
        {
            sender.BeginInvoke(returnHomeUrl,
                new object[]{mAccountInstance.InstanceID,
                            homeUrl});
        }

        public void OnCompletedLogin(bool success)
        {
            // Passing userStop lets the receiver tell a cancelled login from a failed one.
            sender.BeginInvoke(completedLogin,
                new object[]{mAccountInstance.InstanceID, 
                            success,
                            userStop});
        }

        /// <summary>
        /// Called by downloadProgressTimer while the download loop runs and once after it ends.
        /// Speed is bytes read since startTime over elapsed seconds, shown in MB/s above 1,048,576
        /// bytes per second and KB/s otherwise: 1,572,864 reads 1.5MB/s and 512,000 reads 500KB/s.
        /// Remaining time is remaining bytes over the rounded rate, so 10,000,000 total with
        /// 4,000,000 read at 1,000,000 bytes per second gives 6 seconds.
        /// </summary>
        public void OnReportDownloadProgress()
        {
            endTime = DateTime.Now;
            TimeSpan ts = endTime.Subtract(startTime);
            bytesPerSecond = (totalBytesRead) / ts.TotalSeconds;
            realBytesPerSecond = (realTotalBytesRead) / ts.TotalSeconds;
            //--------------------------------------

            String speedStr;
            double unitRate;
            double dTotal = totalBytesRead;
            double dRate = realBytesPerSecond;
            if (dRate > (1024*1024))
            {
                unitRate = Math.Round((dRate / 1024.0) / 1024.0, 2);
                speedStr = unitRate.ToString() + "MB/s";
            }
            else
            {
                unitRate = Math.Round(dRate/1024.0, 2);
                speedStr = unitRate.ToString() + "KB/s";
            }

            //calc eltime
            double remainBytes=mDownloadInstance.TotalSize-dTotal;
            double secondsLeft=0;
            if (bytesPerSecond != 0)
            {
                secondsLeft = remainBytes / ((long)Math.Round(dRate, 0));
            }
            else
            {
                // Fixed value reported as the remaining time while bytesPerSecond is still zero.
                secondsLeft = 362439;
            }
            //calc eltime
            sender.BeginInvoke(
                downloadProgress,
                new object[]{mDownloadInstance.InstanceID,
                            mDownloadInstance.TotalSize,
                            speedStr,
                            dTotal,
                            secondsLeft,
                            dRate});
            
        }

        public void OnDownloadCompleted(bool success)
        {
            sender.BeginInvoke(downloadCompleted,
                new object[]{mDownloadInstance.InstanceID,
                            success,
                            userStop});
        }        

        /// <summary>
        /// Makes up to maxRetry + 1 attempts: with maxRetry 2 it tries #0, #1 and #2, waiting
        /// maxDelay after the first two failures but not after the last. formCookie runs on every
        /// attempt, so cookies stored during a failed attempt are sent on the next. A stop noticed
        /// after a failed attempt ends the loop at once with false.
        /// </summary>
        public bool GetHtml(String _url, string method)
        {
            for (int mTries = 0; mTries <= maxRetry; mTries++)
            {
                OnReportMessage(0, "#" + mTries + " --------------------");
                if (GetHtmlContent(_url, method,formCookie(_url)))
                    return true;
                else
                {
                    #region netDrive2_0
                    if (this.userStop)
                    {
                        return false;
                    }
                    #endregion

                    if (mTries < maxRetry)
                    {
                        OnReportMessage(1,"错误 #" + mTries );
                        // delay polls userStop as well, so a stop during the wait cuts it short.
                        delay(maxDelay);
                    }
                }
            }
            OnReportMessage(1, "已达重试最大次数...");
            return false;
        }

        /// <summary>
        /// Performs one request, following redirects by hand, and leaves the body in _htmlContent
        /// with any Set-Cookie values merged into mCookieList. Returns true when a response without
        /// Location is read; a sign-in redirect runs ReLogin and repeats the request, any other
        /// redirect recurses with the new URL, and every exception returns false after logging. The
        /// finally block aborts the request and closes the streams on every path.
        /// </summary>
        public bool GetHtmlContent(String url, string method, string cookie)
        {
            try
            {
                String mServer;
                String serverAddr = url;
                mServer = serverAddr.Substring(0, serverAddr.IndexOf("//"));
                serverAddr = serverAddr.Substring(serverAddr.IndexOf("//") + 2);
                if (serverAddr.IndexOf("/") != -1)
                {
                    mServer = mServer + "//" + serverAddr.Substring(0, serverAddr.IndexOf("/"));
                }
                else
                {
                    mServer = mServer + "//" + serverAddr;
                }

                if (mAccountInstance != null)
                {
                    // When the account has an SaValue and the URL has no sa= yet, it is appended
                    // with '&' if a query already exists and '?' otherwise, so '/p?x=1' becomes
                    // '/p?x=1&sa=V'.
                    if (!string.IsNullOrEmpty(mAccountInstance.SaValue))
                    {
                        if (url.IndexOf("sa=") == -1)
                        {
                            if (url.IndexOf("?") != -1)
                            {
                                url += "&sa=" + mAccountInstance.SaValue;
                            }
                            else
                            {
                                url += "?sa=" + mAccountInstance.SaValue;
                            }
                        }
                    }
                }

                Uri addr;
                // URLs containing %u sequences use the dontEscape Uri constructor so those
                // sequences are passed through without being escaped again.
                if (url.IndexOf("%u") == -1)
                {
                    addr = new Uri(url);
                }
                else // for unicode
                {
                    addr = new Uri(url, true);
                }
                currentUrl = url;
                OnReportMessage(0, " 联机: " + method.ToUpper() + " " + url);

                _httpWebRequest = (HttpWebRequest)WebRequest.Create(addr);
                _httpWebRequest.UserAgent = userAgent;
                _httpWebRequest.Accept = "text/xml,application/xml,application/xhtml+xml,text/html,text/plain,image/png,*/*";
                
                // add locale accept language
                _httpWebRequest.Headers.Add("Accept-Language: zh-tw,en-us");
                _httpWebRequest.KeepAlive = keepAlive;
                if (!string.IsNullOrEmpty(cookie))
                {
                    _httpWebRequest.Headers.Add("Cookie", cookie);
                }
                // Resetting here makes keepAlive apply to this one request only.
                if (keepAlive)
                {
                    keepAlive = false;
                }
                
                // Add These variable for Multiple File Upload
                _httpWebRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                _httpWebRequest.Headers.Add(HttpRequestHeader.Pragma, "no-cache");

                // Redirects are handled below by hand so each hop's Set-Cookie header is captured
                // and a sign-in redirect can be detected.
                _httpWebRequest.AllowAutoRedirect = false;

                _httpWebRequest.Timeout = maxTimeout;
                if (!String.IsNullOrEmpty(referer))
                {
                    _httpWebRequest.Referer = referer;
                } 

                // GetProxy returns null for proxy modes other than 1 and 2, and a null Proxy sends
                // the request without any proxy.
                _httpWebRequest.Proxy = GetProxy();//set Proxy

                // ToUpper makes the method name case-insensitive here. The body is postData as
                // ASCII with an exact ContentLength, written and closed before GetResponse is
                // called.
                if (method.ToUpper() == "POST")
                {
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    byte[] bytes = encoding.GetBytes(postData);
                    _httpWebRequest.Method = "POST";
                    _httpWebRequest.ContentLength = bytes.Length;
                    _httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                    _httpWebRequest.ServicePoint.Expect100Continue = false;

                    Stream os = _httpWebRequest.GetRequestStream();
                    os.Write(bytes, 0, bytes.Length);
                    os.Close();
                }
                // Every request disables the Expect: 100-continue handshake and Nagle batching and
                // lifts the per-host connection cap on its ServicePoint; the certificate callback
                // set next is process-wide through ServicePointManager and accepts a certificate
                // only when there are no SSL policy errors.
                _httpWebRequest.ServicePoint.Expect100Continue = false;
                _httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                _httpWebRequest.ServicePoint.ConnectionLimit = int.MaxValue;

                //*************ssl*************
                ServicePointManager.ServerCertificateValidationCallback = delegate(object s,
                               X509Certificate certificate,
                               X509Chain chain,
                               SslPolicyErrors sslPolicyErrors)
                { return sslPolicyErrors == SslPolicyErrors.None; };
                //***************end*************                

                _httpWebResponse = (HttpWebResponse)_httpWebRequest.GetResponse();
                
                // The Cookies collection joined here is overwritten below by the raw Set-Cookie
                // header before anything reads it; the raw header is what setCookieList parses.
                _wholeCookie = "";
                foreach (Cookie cook in _httpWebResponse.Cookies)
                {
                    _wholeCookie = _wholeCookie + cook.Name + ": " + cook.Value + "\r\n";
                }

                _compressStream = _httpWebResponse.GetResponseStream();
                // Because gzip and deflate are advertised in Accept-Encoding, the body is wrapped
                // in the matching decompressor according to Content-Encoding before it is decoded
                // with hostEncoding.
                if (_httpWebResponse.ContentEncoding.ToLower().Contains("gzip"))
                    _compressStream = new GZipStream(_compressStream, CompressionMode.Decompress);
                else if (_httpWebResponse.ContentEncoding.ToLower().Contains("deflate"))
                    _compressStream = new DeflateStream(_compressStream, CompressionMode.Decompress);
                _streamReader = new StreamReader(_compressStream, Encoding.GetEncoding(hostEncoding));

                _htmlContent = _streamReader.ReadToEnd();
                _htmlContent = _htmlContent.Replace("\0", "");
                DataUpdate(2, _htmlContent);

                // Location and Set-Cookie are read before the response is closed, and the cookies
                // are merged before any redirect is followed, so the next hop's formCookie
                // includes them.
                String redirUrl = _httpWebResponse.Headers["Location"];
                _wholeCookie = _httpWebResponse.Headers["Set-Cookie"];
                if (!string.IsNullOrEmpty(_wholeCookie))
                {
                    setCookieList(_wholeCookie);
                }
                _compressStream.Close();
                _httpWebResponse.Close();
                _streamReader.Close();

                referer = url;

                if (!String.IsNullOrEmpty(redirUrl))
                {
                    // A redirect to the error page counts as a failed attempt, leaving any retry
                    // to GetHtml.
                    if (redirUrl.IndexOf("FatalError.html?aspxerrorpath") != -1)
                    {
                        OnReportMessage(1,"出现FatalError页面");
                        return false;
                    }

                    else if (!skipReLogin && (redirUrl.IndexOf("login.srf?") != -1))
                    {
                        OnReportMessage(1,"出现登入页面, 重新登入...");
                        // On success the same URL is requested again with a Cookie header rebuilt
                        // from the new list rather than the cookie argument; ReLogin's own
                        // requests also pass through this method, and skipReLogin keeps its
                        // post-sign-in redirect from starting another ReLogin.
                        if (ReLogin())
                        {
                            return GetHtmlContent(url, method,formCookie(url));
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (redirUrl.StartsWith("/"))
                        {
                            redirUrl = mServer + redirUrl;
                        }
                        String redirWithoutScheme = redirUrl.Substring(redirUrl.IndexOf("://") + 3);
                        String urlWithoutScheme = url.Substring(url.IndexOf("://") + 3);
                        if (urlWithoutScheme.Equals(redirWithoutScheme))
                        {
                            OnReportMessage(0, "转跳 : " + method.ToUpper() + " " + redirUrl);
                            return GetHtmlContent(redirUrl,method,formCookie(redirUrl));
                        }
                        else
                        {
                            OnReportMessage(0, "转跳 : GET " + redirUrl);
                            return GetHtmlContent(redirUrl, "GET", formCookie(redirUrl));
                        }                       
                    }
                }
            }                
            catch (WebException ex)
            {
                // On an HTTP error status the server's error body is still read into _htmlContent
                // and passed to DataUpdate, so a caller can inspect it with getString after the
                // failed call.
                if (ex.Response != null)
                {
                    /*回应不为空时，获取返回错误信息*/
                    Stream myResponseStream = ex.Response.GetResponseStream();
                    if (myResponseStream != null)
                    {
                        if (myResponseStream.CanRead)
                        {
                            StreamReader errorReader = new StreamReader(myResponseStream);
                            _htmlContent = errorReader.ReadToEnd();
                            
                            _htmlContent = _htmlContent.Replace("\0", "");
                            DataUpdate(2, _htmlContent);
                        }
                    }
                }

                errorMessages = "WebException: " + ex.Message + "\r\n" + ex.StackTrace;
                // An abort from requestStop arrives here as a WebException, so userStop decides
                // whether it is logged as an error or as a stop.
                if(!userStop)
                {
                    OnReportMessage(1, errorMessages);
                }
                else
                {
                    OnReportMessage(1, "使用者停止");
                }

                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (_streamReader != null)
                {
                    _streamReader.Close();
                }
                if (_compressStream != null)
                {
                    _compressStream.Close();
                }
                return false;
            }
            catch (Exception ex)
            {
                errorMessages = "Exception: " + ex.Message + "\r\n" + ex.StackTrace;
                OnReportMessage(1, errorMessages);
                
                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (_streamReader != null)
                {
                    _streamReader.Close();
                }
                if (_compressStream != null)
                {
                    _compressStream.Close();
                }
                return false;
            }
            finally
            {
                // Runs after every path, including a successful read, so the request is aborted
                // and the streams closed even when they were closed above; the fields still refer
                // to the closed objects afterwards.
                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (_streamReader != null)
                {
                    _streamReader.Close();
                    
                }
                if (_compressStream != null)
                {
                    _compressStream.Close();
                    
                }
                //释放内存
                GC.Collect();
            }
            // Reached only when no redirect was taken, so _htmlContent holds the final page.
            return true;//if super success
        }

        /// <summary>
        /// Shared by download and upload progress: startTime is set when a transfer loop begins,
        /// endTime on each report, and the real* counters hold the bytes the reported speed is
        /// computed from.
        /// </summary>
        DateTime startTime;
        DateTime endTime;
        double realTotalBytesRead;
        double realBytesTotal;

        /// <summary>
        /// Timer handler, which can run on another thread while the download loop reads; the report
        /// only reads the counters and posts to the UI through BeginInvoke.
        /// </summary>
        public void downloadProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            OnReportDownloadProgress();
        }

        /// <summary>
        /// Same retry pattern as GetHtml around MyGetFile with GET; true also covers a target file
        /// that already existed.
        /// </summary>
        public bool GetFile(String fileUrl)
        {
            for (int mTries = 0; mTries <= maxRetry; mTries++)
            {
                OnReportMessage(0, "#" + mTries + " 下载: GET " + fileUrl);
                if (MyGetFile(fileUrl, "GET", formCookie(fileUrl)))
                {
                    return true;
                }
                else
                {
                    #region netDrive2_0
                    if (this.userStop)
                    {
                        return false;
                    }
                    #endregion
                    if (mTries < maxRetry)
                    {
                        OnReportMessage(1,"错误 #" + mTries );
                        delay(maxDelay);
                    }
                }
            }
            OnReportMessage(1, "已达重试最大次数...囧rz");
            return false;
        }

        #region download services
        
        /// <summary>
        /// Downloads one file into SaveDirectory under a '.temp!' name and renames it to the final
        /// name only after the byte count matches Content-Length. The name comes from
        /// mDownloadInstance.FileName if set, else from Content-Disposition, else from the last URL
        /// segment. 301 and 302 are followed by recursion; a text/html page without
        /// Content-Disposition, a missing or zero Content-Length, a short read, a stop or any
        /// exception return false.
        /// </summary>
        public bool MyGetFile(String fileUrl,string method,string cookie)
        {
            try
            {
                
                // Paths are built by plain concatenation, so SaveDirectory must end with a
                // directory separator.
                String mSaveDir = mDownloadInstance.SaveDirectory;
                //Directory
                if (!Directory.Exists(mSaveDir))
                {
                    Directory.CreateDirectory(mSaveDir);
                }

                string tagFilePath = "";
                string filePath = "";
                long fileLengthOffset = 0;

                // With a known name, an existing final file counts as a finished earlier download
                // and returns true without any request, and a leftover .temp! file is deleted so
                // the download starts from byte zero.
                if (!String.IsNullOrEmpty(mDownloadInstance.FileName))
                {
                    filePath =  mDownloadInstance.SaveDirectory+mDownloadInstance.FileName;
                    tagFilePath = mDownloadInstance.SaveDirectory + mDownloadInstance.FileName + ".temp!";
                    if (File.Exists(filePath))
                    {
                        OnReportMessage(1, "文件已存在并完成");
                        return true;
                    }
                    if (File.Exists(tagFilePath))
                    {
                        OnReportMessage(0, "删除 .temp! 文件, 重新下载文件");
                        File.Delete(tagFilePath);
                    }
                }

                String mServer;
                String addr = fileUrl;
                // Unlike GetHtmlContent, this needs a '/' after the host: without one IndexOf
                // returns -1, Substring throws and the general catch returns false.
                mServer = addr.Substring(0, addr.IndexOf("//"));
                addr = addr.Substring(addr.IndexOf("//") + 2);
                mServer = mServer + "//" + addr.Substring(0, addr.IndexOf("/"));

                OnReportMessage(0, "下载 : " + fileUrl);

                _httpWebRequest = (HttpWebRequest)WebRequest.Create(fileUrl);
                _httpWebRequest.UserAgent = userAgent;
                _httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
                
                // add locale accept language
                _httpWebRequest.Headers.Add("Accept-Language: zh-tw, en-us");
                _httpWebRequest.KeepAlive = false;
                _httpWebRequest.AllowAutoRedirect = false;
                if (fileLengthOffset > 0)
                {
                    _httpWebRequest.AddRange((int)fileLengthOffset - 1);
                }
                _httpWebRequest.Timeout = maxTimeout;
                _httpWebRequest.ReadWriteTimeout = maxTimeout;
                if (!String.IsNullOrEmpty(referer))
                {
                    _httpWebRequest.Referer = referer;
                }         
                if (!string.IsNullOrEmpty(cookie))
                {
                    _httpWebRequest.Headers.Add("Cookie", cookie);
                }

                _httpWebRequest.Proxy = GetProxy();//set Proxy

                // Compared case-sensitively here, so only the exact string 'POST' sends a body.
                if (method == "POST")
                {
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    byte[] bytes = encoding.GetBytes(postData);
                    _httpWebRequest.Method = "POST";
                    _httpWebRequest.ContentLength = bytes.Length;
                    _httpWebRequest.ContentType = "application/x-www-form-urlencoded";

                    Stream os = _httpWebRequest.GetRequestStream();
                    os.Write(bytes, 0, bytes.Length);
                    os.Close();
                }

                _httpWebRequest.ServicePoint.Expect100Continue = false;
                _httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                _httpWebRequest.ServicePoint.ConnectionLimit = int.MaxValue;

                _httpWebResponse = (HttpWebResponse)_httpWebRequest.GetResponse();

                _wholeCookie = "";
                foreach (Cookie cook in _httpWebResponse.Cookies)
                {
                    _wholeCookie = _wholeCookie + cook.Name + ": " + cook.Value + "\r\n";
                }               

                // Only 302 and 301 are followed; the new request gets the same method and the
                // cookie string passed in, while this hop's Set-Cookie values go into mCookieList
                // for later calls.
                if ((_httpWebResponse.StatusCode == System.Net.HttpStatusCode.Found)
                  || (_httpWebResponse.StatusCode == System.Net.HttpStatusCode.MovedPermanently))
                {
                    String redirUrl = _httpWebResponse.Headers["Location"];
                    _wholeCookie = _httpWebResponse.Headers["Set-Cookie"];

                    if (!string.IsNullOrEmpty(_wholeCookie))
                    {
                        setCookieList(_wholeCookie);
                    }            

                    if (_saveStream != null)
                    {
                        _saveStream.Close();
                    }
                    if (_compressStream != null)
                    {
                        _compressStream.Close();
                    }
                    _httpWebResponse.Close();
                    if (_streamReader != null)
                    {
                        _streamReader.Close();
                    }

                    if (redirUrl.StartsWith("/"))
                    {
                        redirUrl = mServer + redirUrl;
                    }

                    OnReportMessage(0, "转跳......");
                    return MyGetFile(redirUrl,method,cookie);
                }

                bool contentLengthFlag = false;
                String _length = "";
                bool contentDispFlag = false;
                String _disp = "";
                String _contentType="";

                // Header names are compared case-insensitively. Content-Disposition keeps the text
                // after its last '=' with quotes removed, so attachment; filename="a%20b.txt"
                // yields a%20b.txt, which is URL-decoded later.
                for (int i = 0; i < _httpWebResponse.Headers.Count; ++i)
                {
                    if (_httpWebResponse.Headers.Keys[i].ToLower().Equals("content-disposition"))
                    {
                        contentDispFlag = true;
                        _disp = _httpWebResponse.Headers[i];
                        _disp = _disp.Substring(_disp.LastIndexOf("=") + 1);

                        _disp = _disp.Replace("\"", "");
                    }
                    if (_httpWebResponse.Headers.Keys[i].ToLower().Equals("content-length"))
                    {
                        contentLengthFlag = true;
                        _length = _httpWebResponse.Headers[i];
                    }
                    if (_httpWebResponse.Headers.Keys[i].ToLower().Equals("content-type"))
                    {
                        _contentType = _httpWebResponse.Headers[i];
                    }
                }
                if (!contentDispFlag)
                {
                    // Content-Type must equal 'text/html' exactly; a value carrying a charset
                    // parameter does not match and falls through to naming the file from the URL.
                    if (_contentType == "text/html")
                    {
                        OnReportMessage(1, "服务器回传网页, 没有文件");
                        _compressStream = _httpWebResponse.GetResponseStream();
                        if (_httpWebResponse.ContentEncoding.ToLower().Contains("gzip"))
                            _compressStream = new GZipStream(_compressStream, CompressionMode.Decompress);
                        else if (_httpWebResponse.ContentEncoding.ToLower().Contains("deflate"))
                            _compressStream = new DeflateStream(_compressStream, CompressionMode.Decompress);
                        
                        _streamReader = new StreamReader(_compressStream, Encoding.GetEncoding(hostEncoding));
                        _htmlContent = _streamReader.ReadToEnd();
                        _htmlContent = _htmlContent.Replace("\0", "");
                        DataUpdate(2, _htmlContent);
                        return false;
                    }
                    // Takes everything after the last '/' of the URL, including any query string.
                    _disp = fileUrl.Substring(fileUrl.LastIndexOf("/") + 1);
                }
                if (!contentLengthFlag)
                {
                    OnReportMessage(1, "错误: 标头不含文件长度");
                    return false;
                }

                #region support resume download
                if ((fileLengthOffset > 0) && (_httpWebResponse.StatusCode != HttpStatusCode.PartialContent))
                {
                    OnReportMessage(1, "不支持断点续传");
                    _httpWebResponse.Close();
                    File.Delete(tagFilePath);
                    OnReportMessage(0, "删除文件, 重新下载文件");
                    return MyGetFile(fileUrl, method, cookie);
                }
                #endregion
                _responseStream = _httpWebResponse.GetResponseStream();

                if ((tagFilePath != "") && File.Exists(tagFilePath))
                {
                    _saveStream = new FileStream(tagFilePath, FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None, downloadBufferSize);
                    if (fileLengthOffset > 0)
                    {
                        OnReportMessage(0, "续传....");
                        // resume point
                        _saveStream.Seek(fileLengthOffset - 1, SeekOrigin.Current);
                    }
                }
                else
                {
                    // The name is URL-decoded and cut by Path.GetFileName to its last path part,
                    // so 'dir%2Fa.txt' becomes 'a.txt'; it is reported with DataUpdate code 0 and
                    // stored on the download instance.
                    string downloadName = Path.GetFileName(HttpUtility.UrlDecode(_disp));
                    mDownloadInstance.FileName = downloadName;

                    DataUpdate(0, downloadName);
                    
                    filePath = mDownloadInstance.SaveDirectory + mDownloadInstance.FileName;
                    tagFilePath = mDownloadInstance.SaveDirectory + mDownloadInstance.FileName + ".temp!";

                    // Checked again because the name may only now be known; returning here leaves
                    // the unread response for finally to close.
                    if (File.Exists(filePath))
                    {
                        OnReportMessage(1, "文件已存在并完成");
                        return true;
                    }
                    else
                    {
                        // FileMode.Create truncates any existing temp file, and FileShare.None
                        // keeps any other open of it out while downloading; downloadBufferSize is
                        // the FileStream's internal buffer size.
                        _saveStream = new FileStream(tagFilePath, FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None, downloadBufferSize);
                        //download
                    }
                }

                // Content-Length is parsed as Int64, so a non-numeric value throws into the
                // general catch.
                Double fileSize = Convert.ToInt64(_length);
                if (fileSize == 0)
                {
                    OnReportMessage(1,"回传标头显示文件大小为 0, 视为下载失败.");
                    return false;
                }
                // A length of 1 is treated as already complete: no body is read and the
                // still-empty temp file is renamed to the final name.
                if (fileSize == 1)
                {
                    OnReportMessage(1, "文件已存在并完成");

                    _httpWebResponse.Close();
                    _saveStream.Close();
                    //----------factory file name---------
                    File.Move(tagFilePath, filePath);
                    return true;
                }

                // TotalSize feeds the remaining-time estimate, and DataUpdate code 1 passes the
                // size as text.
                mDownloadInstance.TotalSize = fileSize;
                DataUpdate(1,fileSize.ToString());

                // Reads go through a fixed 64 KB array regardless of downloadBufferSize; a read of
                // 0 bytes ends the loop early, and the length check after it turns a short body
                // into a failure.
                Byte[] buffer = new Byte[1024 * 64];
                Double bytesLeft = fileSize;

                startTime = DateTime.Now;
                totalBytesRead = 0;
                bytesPerSecond = 0;
                realTotalBytesRead = 0;
                realBytesPerSecond = 0;
                // downloadProgressTimer calls OnReportDownloadProgress periodically while the loop runs. It is
                // stopped on every exit path, including the finally block.
                downloadProgressTimer.Start();                
                // userStop is checked after each chunk is written, so a stop leaves the partial
                // .temp! file on disk; the next call with a known FileName deletes it.
                while (bytesLeft > 0)
                {
                    int bytesRead = _responseStream.Read(buffer, 0, buffer.Length);

                    if (bytesRead == 0) break;

                    totalBytesRead = totalBytesRead + bytesRead;
                    realTotalBytesRead = realTotalBytesRead + bytesRead;
                    bytesLeft = bytesLeft - bytesRead;
                    _saveStream.Write(buffer, 0, bytesRead);             

                    #region netDrive2_0                    
                    if(userStop)
                    {
                        OnReportMessage(1,"使用者停止");
                        downloadProgressTimer.Stop();
                        _responseStream.Close();
                        _httpWebResponse.Close();
                        _saveStream.Close();                        
                        return false;
                    }                    
                    #endregion
                }
                downloadProgressTimer.Stop();            
                // The report after closing shows the final totals; the completeness check compares
                // the bytes counted, not the file length.
                Double saveSize = _saveStream.Length;
                _saveStream.Flush();
                _saveStream.Close();
                OnReportDownloadProgress();
                if (fileSize != totalBytesRead)
                {
                    OnReportMessage(1, "文件不完整, 视为失败(" + saveSize + " : " + fileSize + ")");
                    return false;
                }
                // The rename happens only after the full byte count arrived; File.Move fails if
                // the final name exists, which the earlier checks rule out at the time they run.
                File.Move(tagFilePath, filePath);
            }            
            catch (WebException ex)
            {
                // As in GetHtmlContent, an error body is kept in _htmlContent and a stop is logged
                // as such; the progress timer is also stopped here.
                if (ex.Response != null)
                {
                    /*回应不为空时，获取返回错误信息*/
                    Stream myResponseStream = ex.Response.GetResponseStream();
                    if (myResponseStream != null)
                    {
                        if (myResponseStream.CanRead)
                        {
                            StreamReader errorReader = new StreamReader(myResponseStream);
                            _htmlContent = errorReader.ReadToEnd();

                            _htmlContent = _htmlContent.Replace("\0", "");
                            DataUpdate(2, _htmlContent);
                        }
                    }
                }

                errorMessages = "WebException: " + ex.Message + "\r\n" + ex.StackTrace;
                if(!userStop)
                {
                    OnReportMessage(1, errorMessages);
                }
                else
                {
                    OnReportMessage(1, "使用者停止");
                }

                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (_responseStream != null)
                {
                    _responseStream.Close();
                }
                if (_saveStream != null)
                {
                    _saveStream.Close();
                }
                if (downloadProgressTimer.Enabled)
                {
                    downloadProgressTimer.Stop();
                }
                return false;
            }
            catch (Exception ex)
            {
                errorMessages = "Exception: " + ex.Message + "\r\n" + ex.StackTrace;
                OnReportMessage(1, errorMessages);
                
                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (_responseStream != null)
                {
                    _responseStream.Close();
                }
                if (_saveStream != null)
                {
                    _saveStream.Close();
                }
                if (downloadProgressTimer.Enabled)
                {
                    downloadProgressTimer.Stop();
                }
                return false;
            }
            finally
            {
                // Also runs after the early returns above that leave the response open, such as
                // the already-existing-file case.
                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (_responseStream != null)
                {
                    _responseStream.Close();
                }
                if (_saveStream != null)
                {
                    _saveStream.Close();
                }
                if (downloadProgressTimer.Enabled)
                {
                    downloadProgressTimer.Stop();
                }
                //释放内存
                GC.Collect();
            }
            return true; //if super success
        }

        #endregion

        /// <summary>
        /// Both must be assigned before MyGetFile or MyUploadFile runs, since those start and stop
        /// them, and their finally blocks read Enabled, without null checks.
        /// </summary>
        public System.Timers.Timer downloadProgressTimer;
        public System.Timers.Timer uploadProgressTimer;

        /// <summary>
        /// Same calculation as the download report, over bytesTotal and realBytesTotal, which count
        /// only file bytes written to the request stream, not the multipart header or trailer. The
        /// callback arguments come in a different order from the download one: id, bytes done,
        /// seconds left, rate, then the speed text.
        /// </summary>
        public void OnReportUploadProgress()
        {
            endTime = DateTime.Now;
            TimeSpan ts = endTime.Subtract(startTime);
            bytesPerSecond = (bytesTotal) / ts.TotalSeconds;
            realBytesPerSecond = (realBytesTotal) / ts.TotalSeconds;
            //--------------------------------------

            String speedStr;
            double unitRate;
            double dTotal = bytesTotal;
            double dRate = realBytesPerSecond;
            if (dRate > (1024 * 1024))
            {
                unitRate = Math.Round((dRate / 1024.0) / 1024.0, 2);
                speedStr = unitRate.ToString() + "MB/s";
            }
            else
            {
                unitRate = Math.Round(dRate / 1024.0, 2);
                speedStr = unitRate.ToString() + "KB/s";
            }

            //calc eltime
            double remainBytes = mUploadInstance.TotalSize - dTotal;
            double secondsLeft = 0;
            if (bytesPerSecond != 0)
            {
                secondsLeft = remainBytes / ((long)Math.Round(dRate, 0));
            }
            else
            {
                secondsLeft = 362439;
            }
            //calc eltime

            sender.BeginInvoke(
                uploadProgress,
                new object[]{mUploadInstance.InstanceID,
                            dTotal,
                            secondsLeft,
                            dRate,
                            speedStr});
        }

        /// <summary>
        /// Any exception from building or queueing the call, such as a null mAccountInstance or a
        /// control whose handle is gone, is swallowed so a finishing upload cannot throw from here.
        /// </summary>
        public void OnUploadCompleted(bool success)
        {
            try
            {
                sender.BeginInvoke(uploadCompleted,
                new object[]{mUploadInstance.InstanceID,
                            mAccountInstance.InstanceID,
                            success,
                            userStop});
            }
            catch
            {
            }
        }

        /// <summary>
        /// Retry wrapper for MyUploadFile with the same attempt count and delay rules as GetHtml;
        /// here the caller's cookie string is reused unchanged on every attempt.
        /// </summary>
        public bool UploadFile(String uploadfile, String url, String fileFormName, String contenttype, String cookie)
        {
            for (int mTries = 0; mTries <= maxRetry; mTries++)
            {
                OnReportMessage(0, "#" + mTries + " : " + uploadfile);
                if (MyUploadFile(uploadfile, url, fileFormName, contenttype, cookie))
                {
                    return true;
                }
                else
                {
                    #region netDrive2_0
                    if (this.userStop)
                    {
                        return false;
                    }
                    #endregion
                    if (mTries < maxRetry)
                    {
                        OnReportMessage(1,"错误 #" + mTries);
                        delay(maxDelay);
                    }
                }
            }
            OnReportMessage(1,"已达重试最大次数");
            return false;
        }

        /// <summary>
        /// Multipart boundary; it must be set before setFormField and MyUploadFile, which both
        /// embed it, and it must not occur inside the fields or file data.
        /// </summary>
        public String boundary;

        public void uploadProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            OnReportUploadProgress();
        }

        /// <summary>
        /// Text parts of the multipart body, placed before the file part; nothing here clears it,
        /// so it grows across calls until the caller resets it.
        /// </summary>
        public String formField;

        /// <summary>
        /// Appends one text part: for name 'a', value '1' and boundary 'B' it adds '--B', the
        /// form-data disposition line naming a, an empty line and '1', each ended by CRLF.
        /// </summary>
        public void setFormField(String name, String value)
        {
            formField = formField + "--" + boundary + "\r\n";
            formField = formField + "Content-Disposition: form-data; name=\"" + name + "\"\r\n\r\n";
            formField = formField + value + "\r\n";
        }

        //----------upload service-----------
        public bool MyUploadFile(String uploadfile, String url, String fileFormName, String contenttype, String cookie)
        {
            //----------debug message---------
            OnReportMessage(0, "上传 : " + uploadfile);
            OnReportMessage(0, "联机 : POST " + url);
            //------------------------------
            if ((fileFormName == null) ||
                (fileFormName.Length == 0))
            {
                // An empty form field name falls back to 'file' and an empty content type to
                // application/octet-stream.
                fileFormName = "file";
            }
            if ((contenttype == null) ||
                (contenttype.Length == 0))
            {
                contenttype = "application/octet-stream";
            }

            // Sends one multipart POST: the formField parts, a file part header with fileFormName
            // and the file's bare name, the raw file bytes, and the closing boundary, with
            // ContentLength computed up front. The response body is read into _htmlContent for the
            // caller to parse; a stop, an error or any exception returns false.
            try
            {
                _httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                _httpWebRequest.UserAgent = userAgent;
                _httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, application/x-silverlight, application/x-silverlight-2-b2, */*";
                _httpWebRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
                _httpWebRequest.Headers.Add(HttpRequestHeader.Pragma, "no-cache");
                _httpWebRequest.Method = "POST";
                _httpWebRequest.KeepAlive = false; 
                // -1 is Timeout.Infinite, so no timeout ends a stalled upload; requestStop's Abort
                // does.
                _httpWebRequest.Timeout = -1;
                _httpWebRequest.ReadWriteTimeout = -1; 
                
                // Without write buffering the body streams straight out, which needs an exact
                // ContentLength before GetRequestStream; writing more or fewer bytes than declared
                // fails the request.
                _httpWebRequest.AllowWriteStreamBuffering = false;

                _httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;

                _httpWebRequest.Proxy = GetProxy();//set Proxy

                if (!String.IsNullOrEmpty(referer))
                {
                    _httpWebRequest.Referer = referer;
                }

                if (!string.IsNullOrEmpty(cookie))
                {
                    _httpWebRequest.Headers.Add("Cookie", cookie);
                }
                
                StringBuilder sb = new StringBuilder();
                sb.Append(formField);
                sb.Append("--");
                sb.Append(boundary);
                sb.Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"");
                sb.Append(fileFormName);
                sb.Append("\"; filename=\"");

                string fileOnly = Path.GetFileName(uploadfile);
                sb.Append(fileOnly);
                sb.Append("\"");
                sb.Append("\r\n");
                sb.Append("Content-Type: ");
                sb.Append(contenttype);
                sb.Append("\r\n");
                sb.Append("\r\n");

                string postHeader = sb.ToString();
                // The header is UTF-8, so a non-ASCII file name becomes several bytes per
                // character, and the byte length, not the character count, goes into
                // ContentLength.
                byte[] postHeaderBytes = Encoding.UTF8.GetBytes(postHeader);

                // Build the trailing boundary string as a byte array
                byte[] boundaryBytes =
                    System.Text.Encoding.ASCII.GetBytes(string.Format("\r\n--{0}--\r\n",boundary));
                // FileShare.Read lets other readers keep the file open during the upload.
                uploadFileStream = new FileStream(uploadfile, FileMode.Open,
    FileAccess.Read, FileShare.Read, 1024 * 1024 + 3 * 1024);

                // Exact body size: header bytes plus file bytes plus trailer, the trailer being
                // the boundary plus 8 bytes of dashes and CRLFs; a 200-byte header, 1000-byte file
                // and 20-character boundary give 1228.
                long length = postHeaderBytes.Length + uploadFileStream.Length +
                                                      boundaryBytes.Length;

                _httpWebRequest.ContentLength = length;

                _httpWebRequest.ServicePoint.Expect100Continue = false;
                _httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                _httpWebRequest.ServicePoint.ConnectionLimit = int.MaxValue;

                requestStream = _httpWebRequest.GetRequestStream();
                // Write out our post header
                requestStream.Write(postHeaderBytes, 0, postHeaderBytes.Length);

                // The chunk is uploadBufferSize or the whole file if smaller; an empty file gives
                // a zero-length buffer, Read returns 0 at once and only the header and trailer are
                // sent.
                Byte[] buffer = new Byte[checked((uint)Math.Min(uploadBufferSize, (int)uploadFileStream.Length))];
                int bytesRead = 0;
                startTime = DateTime.Now;

                bytesTotal = 0;
                bytesPerSecond = 0;

                realBytesTotal = 0;
                realBytesPerSecond = 0;
                uploadProgressTimer.Start();

                while ((bytesRead = uploadFileStream.Read(buffer, 0, buffer.Length)) != 0)
                {      
                    requestStream.Write(buffer, 0, bytesRead);
                    // Each chunk is flushed before the counters advance, so the progress timer
                    // only counts bytes already written.
                    requestStream.Flush();

                    bytesTotal = bytesTotal + bytesRead;
                    realBytesTotal = realBytesTotal + bytesRead;

                    #region  netDrive2_0
                    // On stop the half-sent request is abandoned; finally aborts it.
                    if (userStop)
                    {
                        OnReportMessage(1, "使用者停止");
                        uploadProgressTimer.Stop();
                        requestStream.Close();
                        uploadFileStream.Close();
                        return false;
                    }
                    #endregion
                }

                uploadProgressTimer.Stop();
                uploadFileStream.Close();
                // The trailer completes the body to the declared length; only after that is the
                // response requested.
                requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                OnReportUploadProgress();
                requestStream.Flush();
                requestStream.Close();

                _httpWebResponse = (HttpWebResponse)_httpWebRequest.GetResponse();

                _compressStream = _httpWebResponse.GetResponseStream();
                if (_httpWebResponse.ContentEncoding.ToLower().Contains("gzip"))
                    _compressStream = new GZipStream(_compressStream, CompressionMode.Decompress);
                else if (_httpWebResponse.ContentEncoding.ToLower().Contains("deflate"))
                    _compressStream = new DeflateStream(_compressStream, CompressionMode.Decompress);

                _streamReader = new StreamReader(_compressStream, Encoding.GetEncoding(hostEncoding));
                _htmlContent = _streamReader.ReadToEnd();
                _htmlContent = _htmlContent.Replace("\0", "");
                DataUpdate(2, _htmlContent);
                _compressStream.Close();
                _httpWebResponse.Close();
                _streamReader.Close();

            }            
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    /*回应不为空时，获取返回错误信息*/
                    Stream myResponseStream = ex.Response.GetResponseStream();
                    if (myResponseStream != null)
                    {
                        if (myResponseStream.CanRead)
                        {
                            StreamReader errorReader = new StreamReader(myResponseStream);
                            _htmlContent = errorReader.ReadToEnd();

                            _htmlContent = _htmlContent.Replace("\0", "");
                            DataUpdate(2, _htmlContent);
                        }
                    }
                }

                errorMessages = "WebException: " + ex.Message + "\r\n" + ex.StackTrace;
                if (!userStop)
                {
                    OnReportMessage(1, errorMessages);
                }
                else
                {
                    OnReportMessage(1, "使用者停止");
                }

                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (uploadFileStream != null)
                {
                    uploadFileStream.Close();
                }
                if (_streamReader != null)
                {
                    _streamReader.Close();
                }
                if (_compressStream != null)
                {
                    _compressStream.Close();
                }
                if (uploadProgressTimer.Enabled)
                {
                    uploadProgressTimer.Stop();
                }
                return false;
            }
            catch (Exception ex)
            {
                errorMessages = "Exception: " + ex.Message + "\r\n" + ex.StackTrace;
                OnReportMessage(1, errorMessages);
                
                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (uploadFileStream != null)
                {
                    uploadFileStream.Close();
                }
                if (_streamReader != null)
                {
                    _streamReader.Close();
                }
                if (_compressStream != null)
                {
                    _compressStream.Close();
                }
                if (uploadProgressTimer.Enabled)
                {
                    uploadProgressTimer.Stop();
                }
                return false;
            }
            finally
            {
                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (uploadFileStream != null)
                {
                    uploadFileStream.Close();
                }
                if (_streamReader != null)
                    _streamReader.Close();
                if (_compressStream != null)
                {
                    _compressStream.Close();
                }
                if (uploadProgressTimer.Enabled)
                {
                    uploadProgressTimer.Stop();
                }
                //释放内存
                GC.Collect();
            }
            return true; //if super success
        }
        //------------------------------
        private void AsyncWriteCallBack(IAsyncResult result)
        {

            // Completes an asynchronous write on requestStream; a failure is logged unless stopped
            // and the request, streams and timer are released. asyncWriteInProgress is cleared in
            // finally whether or not EndWrite throws.
            try
            {
                requestStream.EndWrite(result);
            }
            catch (Exception ex)
            {
                errorMessages = "Exception: " + ex.Message + "\r\n" + ex.StackTrace;
                #region netDrive2_0
                if (!userStop)
                {
                    OnReportMessage(1, errorMessages);
                }
                #endregion

                if (_httpWebRequest != null)
                {
                    _httpWebRequest.Abort();
                }
                if (_httpWebResponse != null)
                {
                    _httpWebResponse.Close();
                }
                if (uploadFileStream != null)
                {
                    uploadFileStream.Close();
                }
                if (_streamReader != null)
                {
                    _streamReader.Close();
                }
                if (_compressStream != null)
                {
                    _compressStream.Close();
                }
                if (uploadProgressTimer.Enabled)
                {
                    uploadProgressTimer.Stop();
                }
            }
            finally
            {
                asyncWriteInProgress = false;
            }
        }
        #region util
        #region netDrive2.0
        /// <summary>
        /// ProxyMode 1 takes the system proxy settings, 2 a fixed ProxyAddress, and any other value
        /// returns null, which sends requests direct. Credentials with a domain are attached only
        /// when domain, user name and password are all non-empty; without a domain, both user name
        /// and password must be set, else no credentials are attached.
        /// </summary>
        public IWebProxy GetProxy()
        {
            IWebProxy proxy=null;
            if (Config.ProxyMode == 1)
            {
                proxy = WebRequest.GetSystemWebProxy();
            }
            else if (Config.ProxyMode == 2)
            {
                proxy = new WebProxy(Config.ProxyAddress);
                OnReportMessage(0, "使用 Proxy : " + Config.ProxyAddress);
                if (!String.IsNullOrEmpty(Config.ProxyDomain) && !String.IsNullOrEmpty(Config.ProxyUserName) && !String.IsNullOrEmpty(Config.ProxyPassword))
                {
                    proxy.Credentials = new NetworkCredential(Config.ProxyUserName, Config.ProxyPassword, Config.ProxyDomain);
                }
                else if (!String.IsNullOrEmpty(Config.ProxyUserName) && !String.IsNullOrEmpty(Config.ProxyPassword))
                {
                    proxy.Credentials = new NetworkCredential(Config.ProxyUserName, Config.ProxyPassword);
                }
            }
            return proxy;
        }
        #endregion
        /// <summary>
        /// Sleeps in 100 ms steps and checks userStop after each, so the wait is msec rounded up to
        /// a multiple of 100: 250 gives three steps, 300 ms. A stop ends it within about 100 ms,
        /// and zero or negative msec returns at once.
        /// </summary>
        public void delay(int msec)
        {
            if (msec > 0)
            {
                int i = 0;
                OnReportMessage(0, "等候 " + msec + " msec");

                while (i < msec)
                {
                    System.Threading.Thread.Sleep(100);
                    i = i + 100;

                    if (userStop)
                    {
                        OnReportMessage(1,"使用者停止");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Default wait of five seconds.
        /// </summary>
        public void delay()
        {
            delay(5000);
        }

        /// <summary>
        /// Builds a Cookie header from every stored cookie whose Domain occurs in the URL string,
        /// plus those with an empty domain, joined by '; ' with the trailing separator trimmed:
        /// cookies a=1 and b=2 give 'a=1; b=2'. An empty list or no match gives an empty string,
        /// which the request methods then skip.
        /// </summary>
        public String formCookie(String url)
        {
            String formCook = "";
            if (mCookieList.Count == 0)
            {
                return "";
            }
            foreach (myCookie cook in mCookieList)
            {
                // A plain substring test on the whole URL, so a domain also matches when it
                // appears in the path or query, and same-named cookies from two matching domains
                // are both sent.
                if (url.Contains(cook.Domain))
                {
                    formCook = formCook + cook.Name + "=" + cook.Value + "; ";
                }
                else if (String.IsNullOrEmpty(cook.Domain))
                {
                    formCook = formCook + cook.Name + "=" + cook.Value + "; ";
                }
            }
            if (formCook.Length >= 2)
            {
                formCook = formCook.Substring(0, formCook.Length - 2);
            }
            return formCook;
        }

        /// <summary>
        /// Removes only the first cookie with that name, whatever its domain.
        /// </summary>
        public void removeCookie(string name)
        {
            for (int i = 0; i < mCookieList.Count; i++)
            {
                if (mCookieList[i].Name == name)
                {
                    mCookieList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// A value of 'deleted' is ignored: the cookie is neither added nor removed, so an existing
        /// entry keeps its old value. Otherwise name plus domain identifies an entry, which has its
        /// value replaced, or a new cookie is appended.
        /// </summary>
        public void addOrUpdateCookie(String name, String value, String domain)
        {
            if (value == "deleted")
            {
            }
            else
            {                
                for (int i = 0; i < mCookieList.Count; ++i)
                {
                    if (mCookieList[i].Name == name && mCookieList[i].Domain == domain)
                    {
                        mCookieList[i].Value = value;
                        return;
                    }
                }

                myCookie cook = new myCookie(name, value, domain);
                mCookieList.Add(cook);
            }
        }

        /// <summary>
        /// Splits a raw Set-Cookie header, where several cookies are joined by commas, into name,
        /// value and domain for addOrUpdateCookie; a comma followed by a space, as inside an
        /// Expires date, does not split.
        /// </summary>
        public void setCookieList(String cookie)
        {
            // The ',end' sentinel gives the last cookie a comma plus a non-space character after
            // it so the pattern matches it too; the sentinel itself is never parsed as a cookie.
            cookie = cookie + ",end";
            // Each lazy match runs to the first comma followed by a non-space character and
            // includes that character. That character is the first letter of the next cookie's
            // name, so it is carried forward in nameStart.
            Regex r = new Regex(@".+?,[^\s]");
            MatchCollection mc = r.Matches(cookie);
            String nameStart = "";
            foreach (System.Text.RegularExpressions.Match m in mc)
            {
                string segment = m.ToString();
                // The letter swallowed by the previous match is put back in front of the name. For
                // "a=1; path=/,b=2; path=/,end" the first match is "a=1; path=/,b", giving a=1.
                // The second match is "=2; path=/,e", whose own name part is empty, so nameStart "b"
                // plus "" gives b=2.
                string cookieName = nameStart + segment.Substring(0, segment.IndexOf("="));
                // The value runs from the first '=' to the first ';', so each cookie needs an
                // attribute after its value; for 'a=1; path=/' it is '1'.
                string cookieValue = segment.Substring(segment.IndexOf("=") + 1, segment.IndexOf(";") - segment.IndexOf("=") - 1);
                string cookieDomain = "";
                // The domain is cut at the next ',' or ';', and the test is case-sensitive, so a
                // 'Domain=' attribute is not found and that cookie is stored with an empty domain,
                // which formCookie sends to every URL.
                if (segment.IndexOf("domain=") != -1)
                {
                    cookieDomain = segment;
                    cookieDomain = cookieDomain.Substring(cookieDomain.IndexOf("domain="));
                    cookieDomain = cookieDomain.Substring(cookieDomain.IndexOf("=") + 1);
                    if (cookieDomain.IndexOf(",") != -1)
                    {
                        cookieDomain = cookieDomain.Substring(0, cookieDomain.IndexOf(","));
                    }
                    if (cookieDomain.IndexOf(";") != -1)
                    {
                        cookieDomain = cookieDomain.Substring(0, cookieDomain.IndexOf(";"));
                    }
                }
                addOrUpdateCookie(cookieName.Trim(), cookieValue.Trim(), cookieDomain);
                nameStart = segment.Substring(segment.Length - 1);
            }
        }

        /// <summary>
        /// Tests by name only; a cookie from any domain counts.
        /// </summary>
        public bool verifyCookie(String cookieName)
        {
            foreach (myCookie cook in mCookieList)
            {
                if (cook.Name == cookieName)
                {
                    return true;
                }
            }
            return false;
        }

        public String getString(String exp)
        {
            return getString(exp, false);
        }

        /// <summary>
        /// Returns capture group 1 of the first match, or an empty string, after turning
        /// '&amp;amp;' into '&amp;': the pattern href="([^"]+)" over href="/a?b&amp;amp;c" returns
        /// /a?b&amp;c. ECMAScript mode limits \d and \w to ASCII.
        /// </summary>
        public String getString(String exp, bool multiLine)
        {
            Regex r = new Regex(exp, RegexOptions.ECMAScript);
            String tempHtmlContent = _htmlContent.Replace("&amp;", "&");
            Match m = r.Match(tempHtmlContent);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Despite the name the result is in milliseconds: 1970-01-01 00:00:01 UTC gives 1000. The
        /// input is converted with ToUniversalTime first, so a local time is shifted by its offset.
        /// </summary>
        public long getUnixTimeStamp(DateTime dateTime)
        {
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return (long)(dateTime.ToUniversalTime() - unixEpoch).TotalMilliseconds;
        }
        #endregion
        #region encode & decode
        /// <summary>
        /// Replaces each decimal character reference with its character, so 'A&amp;#66;C' becomes
        /// 'ABC'; the digits are those between '&amp;#' and ';'. Replace swaps every copy of a
        /// reference at once, so repeats are handled on their first match.
        /// </summary>
        public String decodeString(String replaceString)
        {
            //&#12450; to \u30a2
            Regex r = new Regex(@"\&\#\d*\;");
            MatchCollection mc = r.Matches(replaceString);
            foreach (System.Text.RegularExpressions.Match m in mc)
            {
                string reference = m.ToString();
                UInt32 charCode = Convert.ToUInt32(reference.Substring(2, reference.IndexOf(";") - 2));
                replaceString = replaceString.Replace(reference, ((char)charCode).ToString());
            }
            return replaceString;
        }

        /// <summary>
        /// Reverse of decodeString: keeps ASCII letters, digits, '-', '.' and '_' and writes every
        /// other character as a decimal reference, so 'a b/c' becomes 'a&amp;#32;b&amp;#47;c'.
        /// </summary>
        public String encodeString(String replaceString)
        {
            char[] chars = replaceString.ToCharArray();
            System.Text.StringBuilder re = new System.Text.StringBuilder();
            foreach (char c in chars)
            {
                int n = c;
                bool needEncode;
                switch (n)
                {
                    case 45:
                    case 46:
                        needEncode = false;
                        break;
                    default:
                        if ((n >= 48 && n <= 57)
                                || (n >= 65 && n <= 90) || n == 95
                                || (n >= 97 && n <= 122))
                        {
                            needEncode = false;

                        }
                        else
                        {
                            needEncode = true;
                        }
                        break;
                }
                if (!needEncode)
                {
                    re = re.Append(c);
                }
                else
                {
                    re = re.Append("&#").Append((int)c).Append(";");
                }
            }
            return re.ToString();
        }
        #endregion
        #region data processing
        /// <summary>
        /// Returns the first 41 minus lengthOfPasswd characters of a fixed 41-character string, so
        /// a 10-character encoded password gets 31 characters of padding; a length above 41 makes
        /// Substring throw.
        /// </summary>
        public String padPasswd(int lengthOfPasswd)
        {
            String padding = "IfYouAreReadingThisYouHaveTooMuchFreeTime";
            return padding.Substring(0, padding.Length - lengthOfPasswd);
        }       	

        /// <summary>
        /// Filled by getSize: usedSize in MB after unit conversion, totalSize a fixed value.
        /// </summary>
        public double usedSize = 0;
        public double totalSize = 0;

        /// <summary>
        /// Reads the used space from the quota image's alt text, number and unit separated by the
        /// '&amp;#32;' reference; the number needs digits on both sides of one character, as in
        /// 1.5. KB is divided and GB multiplied by 1000, leaving MB, so '1.5&amp;#32;GB' gives
        /// 1500. Returns false with usedSize unchanged when the image is missing.
        /// </summary>
        public bool getSize()
        {
            totalSize = 25000;

            Regex r = new Regex("<img id=\"fillingImg\" class=\"filling\".+?alt=\".*?(\\d+.\\d+)&#32;(KB|MB|GB)");
            Match m = r.Match(_htmlContent);

            if (!m.Success)
            {
                OnReportMessage(1,"找不到已使用容量卷标");
                return false;
            }

            usedSize = Convert.ToDouble(m.Groups[1].Value);
            String unit = m.Groups[2].Value;

            if (unit == "KB")
            {
                usedSize = usedSize / 1000;
            }
            else if (unit == "GB")
            {
                usedSize = usedSize * 1000;
            }
            return true;
        }

        /// <summary>
        /// Parallel lists filled by the parsers below; entries at the same index belong together,
        /// and they accumulate across calls.
        /// </summary>
        public List<string> folderNameList = new List<string>();
        public List<string> folderLinkList = new List<string>();
        public List<int> folderLevelList = new List<int>();

        public List<string> fileLinkList = new List<string>();
        public List<string> fileNameList = new List<string>();

        /// <summary>
        /// Appends folder names and links from tree-view anchors, then one level per tree row from
        /// its pixel offset: top 0 is level 0, -16 level 2, anything else level 1. The two patterns
        /// run separately, so folderLevelList lines up with the name list only when both match the
        /// same rows in the same order.
        /// </summary>
        public void getFolderList()
        {
            Regex r =new Regex("class=\"tvLink\" title=\".+?\"\r?\n?.+?href=\"(.+?/browse.aspx/.+?)\"><span class=\"tvItemText\">(.+?)</span>");
            MatchCollection mc = r.Matches(_htmlContent);
            if (mc.Count > 0)
            {
                for (int i = 0; i < mc.Count; i++)
                {
                    folderNameList.Add(decodeString(mc[i].Groups[2].Value));
                    folderLinkList.Add(mc[i].Groups[1].Value);
                }
            }

            Regex r2 = new Regex("<span class=\"tvItemSecIcon\">.+?style=\"top: (.+?)px\"");
            MatchCollection mc2 = r2.Matches(_htmlContent);
            if (mc2.Count > 0)
            {
                for (int i = 0; i < mc2.Count; i++)
                {
                    if (mc2[i].Groups[1].Value == "0")// 1st
                    {
                        folderLevelList.Add(0);
                    }
                    else if (mc2[i].Groups[1].Value == "-16")// 3rd
                    {
                        folderLevelList.Add(2);
                    }
                    else// 2nd
                    {
                        folderLevelList.Add(1);
                    }
                }
            }
        }

        /// <summary>
        /// Takes each href between the fixed head and tail markers, URL-decodes its last path
        /// segment, and keeps it only if it contains '.' and does not start with a dot:
        /// '.../docs/my%20a.txt' stores 'my a.txt' with the full href, while '.../.cfg' is skipped.
        /// Returns true when any anchor matched, even if every one was filtered out.
        /// </summary>
        public bool getFileList()
        {
            String optMatch = "'hidden';\" href=\".*?\"><span class=\"tvItemText\">";
            Regex r = new Regex(optMatch);
            MatchCollection mc = r.Matches(_htmlContent);

            String headMatch = "'hidden';\" href=\"";
            String tailMatch = "\"><span class=\"tvItemText\">";

            if (mc.Count > 0)
            {
                for (int i = 0; i < mc.Count; i++)
                {
                    string oriStr = mc[i].Value.Replace(headMatch, "").Replace(tailMatch, "");
                    String fileName = HttpUtility.UrlDecode(oriStr.Substring(oriStr.LastIndexOf("/"), oriStr.Length - oriStr.LastIndexOf("/")));
                    if (fileName.IndexOf(".") > -1 && fileName.Substring(0, 2) != "/.")
                    {                        
                        fileNameList.Add(fileName.Replace("/", ""));                        
                        fileLinkList.Add(oriStr);
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Directory names and links from getDirectoryList, at matching indexes and accumulated
        /// across calls.
        /// </summary>
        public List<string> directoryName = new List<string>();
        public List<string> directoryLink = new List<string>();

        //----------------------parse directory data----------------------
        public bool getDirectoryList()
        {
            // Matches move/copy links whose URL is still written with character references in the
            // page; group 2 is the optional 'home' suffix, so the name is group 3. decodeString
            // turns the references in link and name back into characters. Appends without clearing
            // and returns false when nothing matched.
            Regex r = new Regex("<a href=\"(https?&#58;&#47;&#47;cid-.+?skydrive\\.live\\.com.+?movecopy(home)?\\.aspx.+?)\">(.+?)</a>");
            MatchCollection mc = r.Matches(_htmlContent);
            if (mc.Count > 0)
            {
                for (int i = 0; i < mc.Count; i++)
                {
                    directoryLink.Add(decodeString(mc[i].Groups[1].Value));
                    directoryName.Add(decodeString(mc[i].Groups[3].Value));
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        //---------------------------------------------------------------
        public List<string> moveFolderNames = new List<string>();
        public List<string> moveFolderLinks = new List<string>();
        /// <summary>
        /// Appends move-target links and their decoded ids to moveFolderLinks and moveFolderNames without
        /// clearing earlier results.
        /// </summary>
        public bool getMoveFolderList()
        {
            // Group 1 is the href and group 2 the id attribute, which may sit on the following
            // line of the markup.
            Regex r = new Regex("overflowEllipsis\" href=\"(.+?)\".*\r?\n?.+?id=\"([^\"]+)\">");
            MatchCollection mc = r.Matches(_htmlContent);
            if (mc.Count > 0)
            {
                for (int i = 0; i < mc.Count; i++)
                {
                    moveFolderLinks.Add(mc[i].Groups[1].Value);
                    moveFolderNames.Add(decodeString(mc[i].Groups[2].Value));
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The On* methods below only queue their delegate on sender's UI thread with the given
        /// arguments; the ones that pass userStop let the receiver tell a cancelled action from a
        /// failed one.
        /// </summary>
        public void OnReturnFolderList(int _treeNodeID, List<folderInstance> _folderInstance)
        {
            sender.BeginInvoke(returnFolderList, new object[]{_treeNodeID,_folderInstance});
        }

        public void OnReturnFileList(List<fileInstance> _fileInstance)
        {
            sender.BeginInvoke(returnFileList, new object[]{_fileInstance});
        }

        public void OnProcessComplete(bool success)
        {
            sender.BeginInvoke(processComplete, new object[]{success,userStop});
        }

        public void OnRenameFolder(int _treeNodeID, string _newName, string _newUrl)
        {
            sender.BeginInvoke(renameFolder, new object[]{_treeNodeID, _newName, _newUrl});
        }

        public void OnDeleteFolder(int _treeNodeID)
        {
            sender.BeginInvoke(deleteFolder, new object[]{_treeNodeID});
        }

        public void OnDeleteFile(String _url)
        {
            sender.BeginInvoke(deleteFile, new object[]{_url});
        }

        public void OnRenameFile(String _oldUrl, String _newName, String _newUrl)
        {
            sender.BeginInvoke(renameFile, new object[]{_oldUrl, _newName, _newUrl});
        }

        public void OnAddFolderItem(List<string> folderName, List<string> folderUrl)
        {
            sender.BeginInvoke(addFolderItem, new object[]{folderName, folderUrl});
        }
        
        public void OnAddTopItem(String currentMoveUrl)
        {
            sender.BeginInvoke(addTopItem, new object[]{currentMoveUrl});
        }

        public void OnAddDirectoryList(List<string>directoryName,List<string>directoryLink)
        {
            sender.BeginInvoke(addDirectoryList, new object[]{directoryName, directoryLink});
        }

        public void OnActionComplete(bool success, bool moveSuccess)
        {
            sender.BeginInvoke(actionCompleted, new object[]{success, userStop, moveSuccess});
        }

        public void OnReceiveRealLink(String url, String realUrl)
        {
            sender.BeginInvoke(receiveRealLink, new object[]{url, realUrl});
        }
        #endregion
        #region auto-relogin function
        /// <summary>
        /// Replays the sign-in sequence on a fresh cookie list: home page, the ctag image, the
        /// sign-in page, a credentials POST, the redirect it returns, a hidden-form POST, then the
        /// final redirect. Each step reads the next URL or form value from _htmlContent with
        /// getString, so the steps must run in this order; any failed step returns false at once
        /// and leaves isLoginMode set.
        /// </summary>
        private bool ReLogin()
        {
            isLoginMode = true;
            mCookieList = new List<myCookie>();

            OnReportMessage(0, "开始登入");
            String firstUrl = "http://skydrive.live.com/";
            if (GetHtml(firstUrl, "GET"))
            {
                #region cookie Inject
                // These two cookies set by the home page are dropped before the next request.
                removeCookie("PreScript");
                removeCookie("mcid");
                #endregion

                // The ctag response overwrites _htmlContent, so the home page is saved here and
                // put back before the sign-in link is read from it.
                String homeHtml = _htmlContent;
                String ctagUrl = getString("id=\"ctag\" alt=\"\" src=\"([^\"]+)\"");
                ctagUrl = HttpUtility.HtmlDecode(ctagUrl);
                if (GetHtml(ctagUrl, "GET"))
                {
                    _htmlContent = homeHtml;
                    referer = firstUrl;
                    String signInUrl = getString("id=\"c_signin\" href=\"([^\"]+)\"");
                    signInUrl = HttpUtility.HtmlDecode(signInUrl);
                    if (GetHtml(signInUrl, "GET"))
                    {
                        // Literal cookies are added under the domain given in each call before the
                        // credentials are posted.
                        addOrUpdateCookie("CkTst", "G1228800870958", ".live.com");
                        addOrUpdateCookie("wlidperf", "wlidperf=throughput=2&latency=1703&FR=L&ST=1228800907193", ".live.com");
                        String verifyUrl = getString("srf_uPost='([^']+)'");

                        addOrUpdateCookie("MSPQFEVer", "6.0.2.1", ".live.com");
                        addOrUpdateCookie("WLOpt", "RDCache=@livemail.tw:4", ".live.com");

                        String PPFT = getString("name=\"PPFT\" id=\".+?\" value=\"([^\"]+)\"");
                        String username = mAccountInstance.UserAccount;
                        username = HttpUtility.UrlEncode(username, Encoding.GetEncoding(hostEncoding));
                        String password = mAccountInstance.UserPassword;
                        // The password is cut to 16 characters before URL-encoding, and the
                        // padding is sized from the encoded length.
                        if (password.Length > 16)
                        {
                            password = password.Substring(0, 16);
                        }
                        password = HttpUtility.UrlEncode(password, Encoding.GetEncoding(hostEncoding));
                        // Form body for the next POST: user name and password URL-encoded with
                        // hostEncoding, the other fields fixed or taken from the sign-in page.
                        postData = "idsbho=1&PwdPad=" + padPasswd(password.Length) + "&LoginOptions=2&CS=" + "&FedState=" + "&type=11&login=" + username + "&passwd=" + password + "&remMe=1&NewUser=1&PPFT=" + PPFT + "&i1=0&i2=2";

                        if (GetHtml(verifyUrl, "POST"))
                        {
                            // skipReLogin is set during this step so that a redirect to the sign-in
                            // page is followed instead of starting ReLogin again recursively.
                            skipReLogin = true;
                            String redirectUrl = getString("URL=([^\"]+)");

                            if (GetHtml(redirectUrl, "GET"))
                            {
                                skipReLogin = false;

                                // The hidden fields of the returned form are URL-encoded and
                                // posted to its action URL.
                                String fmHFUrl = getString("name=\"fmHF\" id=\"fmHF\" action=\"([^\"]+)\"");
                                String NAPExp = HttpUtility.UrlEncode(getString("name=\"NAPExp\" id=\"NAPExp\" value=\"([^\"]+)\""));
                                String NAP = HttpUtility.UrlEncode(getString("name=\"NAP\" id=\"NAP\" value=\"([^\"]+)\""));
                                String ANON = HttpUtility.UrlEncode(getString("name=\"ANON\" id=\"ANON\" value=\"([^\"]+)\""));
                                String ANONExp = HttpUtility.UrlEncode(getString("name=\"ANONExp\" id=\"ANONExp\" value=\"([^\"]+)\""));
                                String t = HttpUtility.UrlEncode(getString("name=\"t\" id=\"t\" value=\"([^\"]+)\""));

                                postData = "NAPExp=" + NAPExp + "&NAP=" + NAP + "&ANON=" + ANON + "&ANONExp=" + ANONExp + "&t=" + t + "";

                                if (GetHtml(fmHFUrl, "POST"))
                                {
                                    String finalRedirectUrl = getString("URL=([^\"]+)");//for unicode skydrive share link
                                    finalRedirectUrl = HttpUtility.HtmlDecode(finalRedirectUrl);
                                    if (GetHtml(finalRedirectUrl, "GET"))
                                    {
                                        // On success the rebuilt cookies go to the UI and
                                        // isLoginMode is cleared; GetHtmlContent then repeats its
                                        // request with them.
                                        OnReturnCookieSession(mCookieList);
                                        isLoginMode = false;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
        #region delete complte event
        /// <summary>
        /// Tags the result with the delete instance's id and passes userStop so a cancelled delete
        /// is told apart from a failed one.
        /// </summary>
        public void OnDeleteCompleted(bool success)
        {
            sender.BeginInvoke(deleteCompleted, new object[]{mDeleteInstance.InstanceID, success, userStop});
        }
        #endregion
    }
}
