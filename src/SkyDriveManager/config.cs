/*
 * Serializable holder for the manager's settings: each private field carries a default and is
 * exposed through a plain get/set property. Only the three thread-count setters change what they
 * receive, capping it at 20; every other value is stored as given.
 */
using System;

namespace SkyDriveManager
{
    /// <summary>
    /// The attribute lets the runtime serializers persist this object's private fields, so renaming
    /// or retyping a field can affect reading previously saved settings.
    /// </summary>
    [Serializable()]
    public class config
    {

        /// <summary>
        /// The separator is inserted on both sides, so on Windows this yields "C:\skydrive
        /// downloads\" with a trailing separator that callers can append file names to.
        /// </summary>
        private string defaultDownloadDirectory = @"C:" + System.IO.Path.DirectorySeparatorChar + "skydrive downloads" + System.IO.Path.DirectorySeparatorChar;
        private int downloadMode = 0;

        private bool autoStart = false;
        private bool autoSave = false;
        private int autoSaveInterval = 10;
        private bool autoLogin=false;

            

        /// <summary>
        /// Timeout, retry count and retry delay are stored unchecked; with maxRetry at 0 by
        /// default, the retry delay only matters once a positive retry count is set.
        /// </summary>
        private int maxTimeout = 30; 
        private int maxRetry = 0;
        private int retryDelay = 5;
        private int maxDownloadBufferSize = 1024;
        private int maxDownloadThread = 1;
        private int maxUploadBufferSize = 64;
        private int maxUploadThread = 1;
        private bool eachAccount = false;
        private int totalMaxUploadThread = 1;
        private int maxLoginThread = 1;
        private int maxDeleteThread = 1;

        //proxy
        private int proxyMode = 0;
        /// <summary>
        /// The four proxy strings have no initializer and start as null until assigned.
        /// </summary>
        private string proxyAddress;
        private string proxyUserName;
        private string proxyPassword;
        private string proxyDomain;
        private bool autoMoveCompleteUpload=false;


        public string DefaultDownloadDirectory 
        {
            get { return defaultDownloadDirectory; }
            set { defaultDownloadDirectory = value; }
        }

        public int DownloadMode
        {
            get { return downloadMode; }
            set { downloadMode = value; }
        }

        public bool AutoStart
        {
            get { return autoStart; }
            set { autoStart = value; }
        }

        public bool AutoSave
        {
            get { return autoSave; }
            set { autoSave = value; }
        }

        public int AutoSaveInterval
        {
            get { return autoSaveInterval; }
            set { autoSaveInterval = value; }
        }

        public bool AutoLogin
        {
            get { return autoLogin; }
            set { autoLogin = value; }
        }


        public int MaxTimeout
        {
            get {return maxTimeout;}
            set {maxTimeout = value;}
        }
        public int MaxRetry
        {
            get {return maxRetry;}
            set {maxRetry = value;}
        }
        public int RetryDelay
        {
            get {return retryDelay;}
            set { retryDelay = value; }
        }
        public int MaxDownloadBufferSize
        {
            get {return maxDownloadBufferSize;}
            set { maxDownloadBufferSize = value; }
        }
        public int MaxDownloadThread
        {
            get {return maxDownloadThread;}
            // Values above 20 become 20, for example 35 is stored as 20, while there is no lower
            // bound, so 0 or negative counts pass through unchanged.
            set { maxDownloadThread = value > 20 ? 20 : value; }
        }
        public int MaxUploadBufferSize
        {
            get {return maxUploadBufferSize;}
            set { maxUploadBufferSize = value; }
        }   
        public int MaxUploadThread
        {
            get {return maxUploadThread;}
            // Uses the same cap of 20 as the download thread count and likewise accepts 0 or
            // negatives.
            set { maxUploadThread = value > 20 ? 20 : value; }
        }
        public bool EachAccount
        {
            get {return eachAccount;}
            set {eachAccount = value;}
        }
        public int TotalMaxUploadThread
        {
            get {return totalMaxUploadThread;}
            // Also capped at 20, but this setter is not compared against MaxUploadThread, so the
            // per-thread value may exceed the total.
            set {totalMaxUploadThread = value > 20 ? 20 : value;}
        }
        public int MaxLoginThread
        {
            get {return maxLoginThread ;}
            // Unlike the download and upload thread counts, login and delete thread counts have no
            // upper cap.
            set {maxLoginThread = value;}
        }
        public int MaxDeleteThread
        {
            get {return maxDeleteThread ;}
            set {maxDeleteThread = value;}
        }

        public int ProxyMode
        {
            get {return proxyMode ;}
            // Any integer is accepted here; the meaning of each mode value is decided by the code
            // that reads it.
            set {proxyMode = value;}
        }
        public string ProxyAddress
        {
            get { return proxyAddress;}
            set { proxyAddress = value;}
        }
        public string ProxyUserName
        {
            get { return proxyUserName; }
            set { proxyUserName = value; }
        }
        public string ProxyPassword
        {
            get { return proxyPassword; }
            set { proxyPassword = value; }
        }
        public string ProxyDomain
        {
            get { return proxyDomain; }
            set { proxyDomain = value; }
        }
        public bool AutoMoveCompleteUpload
        {
            get { return autoMoveCompleteUpload; }
            set { autoMoveCompleteUpload = value; }
        }
    }
}
