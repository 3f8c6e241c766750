/*
 * Keeps the state of a single folder entry and a single download, and renders a download as a
 * ListView row. folderInstance holds only a name, a URL and two integers that start at -1.
 * downloadInstance stores the URL, names, byte counts, speed, time estimate, save directory and an
 * integer status. getInItemFormat turns that state into a row, using private helpers to format
 * sizes as KB/MB and the estimate as hh:mm:ss. Each download also keeps its own log of
 * timestamped, colored rows, which addEvent fills and clearLogMessages empties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Drawing;

namespace SkyDriveManager
{
    class folderInstance
    {
        int instanceID;
        public int InstanceID
        {
            get { return instanceID; }
            set { instanceID = value; }
        }
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        string url;
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        /// <summary>
        /// Starts at -1 and is only changed through the setter; the constructor does not touch it.
        /// </summary>
        int folderState = -1;
        public int FolderState
        {
            get { return folderState; }
            set { folderState = value; }
        }
        /// <summary>
        /// instanceID starts at -1 here; callers assign a real ID through the setter.
        /// </summary>
        public folderInstance(string _name,string _url) 
        {
            instanceID = -1;
            name=_name;
            url=_url;
        }
    }

    public class downloadInstance
    {
        public enum STATE { FORBIDDEN, WAITING_FOR_START, WORKING, COMPLETED, ERROR }
        int instanceID;
        public int InstanceID
        {
            get { return instanceID; }
            set { instanceID = value; }
        }
        string url;
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        string label;
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        double totalSize;
        public double TotalSize
        {
            get { return totalSize; }
            set { totalSize = value; }
        }
        double totalCompleted;
        public double TotalCompleted
        {
            get { return totalCompleted; }
            set { totalCompleted = value; }
        }
        /// <summary>
        /// Text speed shown in the row exactly as stored; the numeric _downloadSpeed below is kept
        /// separately and is not used by the row formatting.
        /// </summary>
        string downloadSpeed;
        public string DownloadSpeed
        {
            get { return downloadSpeed; }
            set { downloadSpeed = value; }
        }
        double _downloadSpeed;
        public double _DownloadSpeed
        {
            get { return _downloadSpeed; }
            set { _downloadSpeed = value; }
        }
        /// <summary>
        /// Read by getTimeEstimate as a number of seconds; 0 shows as an empty cell.
        /// </summary>
        double timeEstimate;
        public double TimeEstimate
        {
            get { return timeEstimate; }
            set { timeEstimate = value; }
        }
        string saveDirectory;
        public string SaveDirectory
        {
            get { return saveDirectory; }
            set { saveDirectory = value; }
        }
        /// <summary>
        /// Besides holding the state, this value becomes the row's StateImageIndex, so it selects
        /// the icon shown for the download.
        /// </summary>
        int status;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        bool delete = false;
        public bool Delete
        {
            get { return delete; }
            set { delete = value; }
        }
        string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        string startTime;
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        string endTime;
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        /// <summary>
        /// Holds finished ListViewItem rows; EventLog returns this same list, not a copy.
        /// </summary>
        List<ListViewItem> eventLog = new List<ListViewItem>();
        /// <summary>
        /// Sizes and the numeric speed start at 0, which makes the size, completed and estimate
        /// cells blank until they are set.
        /// </summary>
        public downloadInstance(int _instanceID, string _url, string _fileName, string _label, string _saveLocation, int _status)
        {
            instanceID = _instanceID;
            url = _url;
            fileName = _fileName;
            label = _label;
            totalSize = 0;
            totalCompleted = 0;
            _downloadSpeed = 0;
            saveDirectory = _saveLocation;
            status = _status;
        }

        /// <summary>
        /// Same as the constructor above, but the ID starts at -1 for the caller to assign later.
        /// </summary>
        public downloadInstance(string _url, string _fileName, string _label, string _saveLocation, int _status)
        {
            instanceID = -1;
            url = _url;
            fileName = _fileName;
            label = _label;
            totalSize = 0;
            totalCompleted = 0;
            _downloadSpeed = 0;
            saveDirectory = _saveLocation;
            status = _status;
        }

        /// <summary>
        /// The first column is the ID, then ten subitems in a fixed order from URL to end time; the
        /// ListView's columns must follow that order.
        /// </summary>
        public ListViewItem getInItemFormat()
        {
            ListViewItem itm;
            itm = new ListViewItem(instanceID.ToString());
            // The file name is URL-decoded only for display, so "a%20b.zip" shows as "a b.zip"
            // while FileName keeps the encoded form.
            string[] str = new string[] { url, HttpUtility.UrlDecode(fileName), label, getTotalSize(), getTotalCompleted(), downloadSpeed, getTimeEstimate(), saveDirectory, startTime, endTime };
            foreach (string s in str) itm.SubItems.Add(s);
            itm.StateImageIndex = status;
            return itm;
        }

        private string getTotalSize()
        {
            if (totalSize == 0) return "";
            else
            {
                // Because the test is strictly greater, exactly 1048576 bytes prints "1024.00 KB",
                // while 2097152 prints "2.00 MB". The ".00" format drops the leading zero, so 512
                // bytes prints ".50 KB".
                if (totalSize > 1024 * 1024) return string.Format("{0:.00} MB", totalSize / 1024 / 1024);
                else return string.Format("{0:.00} KB", totalSize / 1024);
            }
        }

        private string getTotalCompleted()
        {
            if (totalCompleted == 0) return "";
            else
            {
                // Uses the same thresholds and format as getTotalSize, applied to the completed
                // byte count.
                if (totalCompleted > 1024 * 1024) return string.Format("{0:.00} MB", totalCompleted / 1024 / 1024);
                else return string.Format("{0:.00} KB", totalCompleted / 1024);
            }
        }

        private string getTimeEstimate()
        {
            if (timeEstimate == 0) return "";
            else
            {
                int hour, minute, ss;
                // Casting truncates fractional seconds. For example, 3725 gives ss 5 and minute
                // 62, which then splits into hour 1 and minute 2, so the result is "01:02:05".
                // Hours are not capped at 24.
                ss = (int)(timeEstimate % 60);
                minute = (int)(timeEstimate / 60);
                hour = minute / 60;
                minute = minute % 60;
                return string.Format("{0:00}:{1:00}:{2:00}", hour, minute, ss);
            }
        }

        /// <summary>
        /// The timestamp uses local time. messageType 0 gives an AliceBlue background, 1 gives
        /// LavenderBlush, and any other value keeps the default color.
        /// </summary>
        public void addEvent(int messageType, string message)
        {
            DateTime dt = DateTime.Now;
            string format = "yyyy-MM-dd HH:mm:ss";
            ListViewItem LI = new ListViewItem(dt.ToString(format));
            LI.SubItems.Add(message);
            if (messageType == 0) LI.BackColor = Color.AliceBlue;
            else if (messageType == 1) LI.BackColor = Color.LavenderBlush;
            eventLog.Add(LI);
        }

        public List<ListViewItem> EventLog
        {
            get { return eventLog; }
        }

        public void clearLogMessages()
        {
            // Empties the same list that EventLog hands out, so any caller holding that reference
            // also sees it empty.
            eventLog.Clear();
        }
    }
}
