/*
 * Holds the data of one upload job (file, account, byte sizes, speed, remaining time, URLs, status
 * code, times and its own event log) and turns it into one ListViewItem row for a Windows Forms
 * list. The constructors set the job's identity and total size with progress and speed at zero,
 * and everything else is filled in later through the properties. getInItemFormat builds the row by
 * calling private formatters that turn bytes and seconds into text, each returning an empty cell
 * while its value is zero. The static Comparison delegates and CompareTo let callers sort job
 * lists by id, file name, account or URL in either direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace SkyDriveManager
{
    /// <summary>
    /// The job status codes that the code also writes as plain numbers.
    /// </summary>
    public enum UploadStatus { 停止, 等待中, 進行中, 成功, 失敗 }

    /// <summary>
    /// The natural order of jobs is by instanceID alone, so two jobs with the same id compare as
    /// equal whatever else differs.
    /// </summary>
    public class uploadInstance : IComparable<uploadInstance>
    {
        public enum STATE { FORBIDDEN, WAITING_FOR_START, WORKING, COMPLETED, ERROR }

        int instanceID;
        string filePath;
        string fileName;
        string label;
        string uploadAccount;
        /// <summary>
        /// Counted in bytes: the formatters divide it by 1024 to show KB or MB.
        /// </summary>
        double totalSize;
        double totalCompleted;
        /// <summary>
        /// The numeric speed, kept apart from uploadSpeed, which is the text shown as-is in the
        /// row.
        /// </summary>
        double _uploadSpeed;
        string uploadSpeed;
        /// <summary>
        /// Remaining time in seconds, which getTimeEstimate splits into hours, minutes and seconds.
        /// </summary>
        double timeEstimate;
        string url;
        string realUrl;
        string uploadUrl;
        /// <summary>
        /// Written as a plain number and used directly as the row's image index, so its value picks
        /// the icon.
        /// </summary>
        int status;
        private bool delete = false;
        /// <summary>
        /// Each job keeps its own log, already in ListViewItem form so it can be added to a list
        /// view without conversion.
        /// </summary>
        List<ListViewItem> eventLog = new List<ListViewItem>();
        string description;
        string startTime;
        string endTime;

        #region Getter and Setters
        public int InstanceID
        {
            get { return instanceID; }
            set { instanceID = value; }
        }
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public string UploadAccount
        {
            get { return uploadAccount; }
            set { uploadAccount = value; }
        }
        public double TotalSize
        {
            get { return totalSize; }
            set { totalSize = value; }
        }
        public double TotalCompleted
        {
            get { return totalCompleted; }
            set { totalCompleted = value; }
        }
        public double _UploadSpeed
        {
            get { return _uploadSpeed; }
            set { _uploadSpeed = value; }
        }
        public string UploadSpeed
        {
            get { return uploadSpeed; }
            set { uploadSpeed = value; }
        }
        public double TimeEstimate
        {
            get { return timeEstimate; }
            set { timeEstimate = value; }
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        public string RealUrl
        {
            get { return realUrl; }
            set { realUrl = value; }
        }
        public string UploadUrl
        {
            get { return uploadUrl; }
            set { uploadUrl = value; }
        }
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        public bool Delete
        {
            get { return delete; }
            set { delete = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        public uploadInstance(int _instanceID, string _filePath, string _fileName, string _label, string _uploadAccount, int _status, double _totalSize)
        {
            this.instanceID = _instanceID;
            this.filePath = _filePath;
            this.fileName = _fileName;
            this.label = _label;
            this.totalSize = _totalSize;
            this.totalCompleted = 0;
            this._uploadSpeed = 0;
            this.uploadAccount = _uploadAccount;
            this.status = _status;
        }
        public uploadInstance(string _filePath, string _fileName, string _label, string _uploadAccount, int _status, double _totalSize)
        {
            // A job made without an id gets -1, so CompareTo places it before any job with an id
            // of zero or more.
            this.instanceID = -1;
            this.filePath = _filePath;
            this.fileName = _fileName;
            this.label = _label;
            this.totalSize = _totalSize;
            this.totalCompleted = 0;
            this._uploadSpeed = 0;
            this.uploadAccount = _uploadAccount;
            this.status = _status;
        }

        /// <summary>
        /// The row's first column is the id and the subitems follow in a fixed order, so the list
        /// view's columns must be declared in the same order. A status of 3 shows image 3 as both
        /// the state image and the main image.
        /// </summary>
        public ListViewItem getInItemFormat()
        {
            ListViewItem retValue = new ListViewItem(instanceID.ToString())
            {
                SubItems =
                    {
                        filePath,
                        fileName,
                        label,
                        uploadAccount,
                        getTotalSize(),
                        getTotalCompleted(),
                        uploadSpeed,
                        getTimeEstimate(),
                        url,
                        realUrl,
                        uploadUrl,
                        startTime,
                        endTime,
                    },
                    StateImageIndex = status,
                    ImageIndex = status,
            };

            return retValue;
        }

        /// <summary>
        /// Above 1048576 bytes the size is shown in MB, and up to and including that amount it is
        /// shown in KB, so exactly 1048576 shows "1024.00 KB". The ".00" format writes no digit
        /// before the point for values under 1, so 512 bytes becomes ".50 KB".
        /// </summary>
        string getTotalSize()
        {
            if (totalSize == 0.00)
            {
                return "";
            }
            else
            {
                if (totalSize > 1048576)
                {
                    return String.Format("{0:.00} MB", totalSize / 1024 / 1024);
                }
                else
                {
                    return String.Format("{0:.00} KB", totalSize / 1024);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as getTotalSize, so a job with nothing sent yet shows a blank
        /// cell rather than "0 KB".
        /// </summary>
        string getTotalCompleted()
        {
            if (totalCompleted == 0.00)
            {
                return "";
            }
            else
            {
                if (totalCompleted > 1048576)
                {
                    return String.Format("{0:.00} MB", totalCompleted / 1024 / 1024);
                }
                else
                {
                    return String.Format("{0:.00} KB", totalCompleted / 1024);
                }
            }
        }

        /// <summary>
        /// For example, 3725 seconds gives ss = 5 and mm = 62, then hh = 1 and mm = 2, so the text
        /// is "01:02:05". Casting to int drops fractions of a second, and hours are not capped, so
        /// 100 hours shows as "100:00:00".
        /// </summary>
        string getTimeEstimate()
        {
            if (timeEstimate == 0)
            {
                return "";
            }
            else
            {
                int hh, mm, ss;

                ss = (int)(timeEstimate % 60);
                mm = (int)(timeEstimate / 60);
                hh = mm / 60;
                mm = mm % 60;
                return String.Format("{0:00}:{1:00}:{2:00}", hh, mm, ss);
            }
        }

        #region Event Log
        public void addEvent(int messageType, string message)
        {
            // The timestamp is local time to the second and becomes the log row's first column,
            // with the message as the second.
            ListViewItem newEvent = new ListViewItem(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            newEvent.SubItems.Add(message);
            // Type 0 rows are tinted AliceBlue and type 1 rows LavenderBlush, while any other type
            // keeps the default background.
            if (messageType == 0)
                newEvent.BackColor = Color.AliceBlue;
            else if(messageType == 1)
                newEvent.BackColor = Color.LavenderBlush;
            eventLog.Add(newEvent);
        }

        /// <summary>
        /// Returns the job's own list rather than a copy, so a caller that adds or removes items
        /// changes this job's log.
        /// </summary>
        public List<ListViewItem> EventLog
        {
            get { return eventLog; }
        }

        /// <summary>
        /// Only the log is emptied, and the job's other fields are left as they were.
        /// </summary>
        public void clearLogMessages()
        {
            eventLog.Clear();
        }
        #endregion

        public int CompareTo(uploadInstance other)
        {
            return instanceID.CompareTo(other.instanceID);                        
        }

        /// <summary>
        /// Each descending delegate is the ascending one with its two arguments swapped, so a list
        /// sorted with it comes out in exactly the reverse order.
        /// </summary>
        public static Comparison<uploadInstance> idComparisonAscending = (a1, a2) =>
        {
            return a1.InstanceID.CompareTo(a2.InstanceID);
        };
        public static Comparison<uploadInstance> idComparisonDescending = (a1, a2) =>
        {
            return a2.InstanceID.CompareTo(a1.InstanceID);
        };
        /// <summary>
        /// String.CompareTo compares using the current culture, so file names are ordered the way
        /// that culture sorts text rather than by raw character codes.
        /// </summary>
        public static Comparison<uploadInstance> filenameComparisonAscending = (a1, a2) =>
        {
            return a1.FileName.CompareTo(a2.FileName);
        };
        public static Comparison<uploadInstance> filenameComparisonDescending = (a1, a2) =>
        {
            return a2.FileName.CompareTo(a1.FileName);
        };
        public static Comparison<uploadInstance> accountComparisonAscending = (a1, a2) =>
        {
            return a1.UploadAccount.CompareTo(a2.UploadAccount);
        };
        public static Comparison<uploadInstance> accountComparisonDescending = (a1, a2) =>
        {
            return a2.UploadAccount.CompareTo(a1.UploadAccount);
        };
        /// <summary>
        /// These delegates read the url and realUrl fields directly, which gives the same values as
        /// the Url and RealUrl properties.
        /// </summary>
        public static Comparison<uploadInstance> urlComparisonAscending = (a1, a2) =>
        {
            return a1.url.CompareTo(a2.url);
        };
        public static Comparison<uploadInstance> urlComparisonDescending = (a1, a2) =>
        {
            return a2.url.CompareTo(a1.url);
        };
        public static Comparison<uploadInstance> realUrlComparisonAscending = (a1, a2) =>
        {
            return a1.realUrl.CompareTo(a2.realUrl);
        };
        public static Comparison<uploadInstance> realUrlComparisonDescending = (a1, a2) =>
        {
            return a2.realUrl.CompareTo(a1.realUrl);
        };
    }
}
