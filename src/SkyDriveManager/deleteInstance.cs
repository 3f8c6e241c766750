/*
 * Holds one delete job's details and turns them into ListView rows for display. getInItemFormat
 * builds the job's row, and addEvent appends timestamped, colour-coded rows to a per-instance log.
 * EventLog returns that same list object, so callers see later additions and clearLogMessages
 * affects what they hold.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace SkyDriveManager
{
    public class deleteInstance
    {
        private int instanceID;
        private String fileName;
        private String uploadAccount;
        private String url;
        /// <summary>
        /// Used directly as the image index for the row, so it must fit the owning ListView's image
        /// lists.
        /// </summary>
        private int status;
        private Boolean delete = false;
        private List<ListViewItem> eventLog = new List<ListViewItem>();
        public int InstanceID
        {
            get { return instanceID; }
            set { instanceID = value; }
        }

        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public String UploadAccount
        {
            get { return uploadAccount; }
            set { uploadAccount = value; }
        }

        public String Url
        {
            get { return url; }
            set { url = value;}
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public Boolean Delete
        {
            get { return delete; }
            set { delete = value; }
        }
        public deleteInstance(int _instanceID, String _fileName, String _uploadAccount, int _status, String _url)
        {
            instanceID = _instanceID;
            fileName = _fileName;
            uploadAccount = _uploadAccount;
            status = _status;
            url = _url;
        }

        /// <summary>
        /// Used when no id is known yet; the job then shows "-1" in its first column.
        /// </summary>
        public deleteInstance(String _fileName, String _uploadAccount, int _status, String _url)
        {
            instanceID = -1;
            fileName = _fileName;
            uploadAccount = _uploadAccount;
            status = _status;
            url = _url;
        }

        public ListViewItem getInItemFormat(){
            ListViewItem item = new ListViewItem(instanceID + "");
            // Subitem order (file name, account, URL) must match the ListView's column order after
            // the id column.
            item.SubItems.AddRange(new string[] { fileName, uploadAccount, url });
            item.StateImageIndex = status;
            item.ImageIndex = status;
            return item;
        }

        public void addEvent(int messageType, string message)
        {
            DateTime now = DateTime.Now;
            String format = "yyyy-MM-dd HH:mm:ss";
            ListViewItem item = new ListViewItem(now.ToString(format));
            item.SubItems.Add(message);
            // Type 0 gives AliceBlue and 1 gives LavenderBlush; any other value keeps the default
            // background.
            if (messageType == 0)
            {
                item.BackColor = Color.AliceBlue;
            }
            else if (messageType == 1)
            {
                item.BackColor = Color.LavenderBlush;
            }
            eventLog.Add(item);
        }

        public List<ListViewItem> EventLog
        {
            get { return eventLog; }
        }

        public void clearLogMessages()
        {
            eventLog.Clear();
        }
    }
}
