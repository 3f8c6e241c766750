/*
 * Holds one file entry: an ID, a name, a URL, a second URL, an integer status and a check flag. It
 * renders these as a ListView row whose first cell shows the ID, followed by a status label in
 * parentheses whenever status is nonzero.
 */
using System.Windows.Forms;

namespace SkyDriveManager
{
    class fileInstance
    {
        int instanceID;
        public int InstanceID
        {
            get { return instanceID; }
            set { instanceID = value; }
        }
        string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        string url;
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        string realUrl;
        public string RealUrl
        {
            get { return realUrl; }
            set { realUrl = value; }
        }
        int status;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Only the values 1, 2 and 3 map to fixed labels; every other value, including 0, returns
        /// an empty string.
        /// </summary>
        public string getStatus()
        {
            string reValue = "";
            if (status == 1) reValue = "獲取載點中";
            else if (status == 2) reValue = "等候中";
            else if (status == 3) reValue = "失敗";
            return reValue;
        }

        bool check = false;
        public bool Check
        {
            get { return check; }
            set { check = value; }
        }
        public fileInstance(int _instanceID, string _fileName, string _url)
        {
            instanceID = _instanceID;
            fileName = _fileName;
            url = _url;
        }

        public ListViewItem GetFileItem()
        {
            string instanceIDStr = instanceID.ToString();
            // For example, ID 7 with status 2 shows as "7(等候中)". A nonzero status outside 1 to 3
            // shows as "7()".
            if (status != 0) instanceIDStr += "(" + getStatus() + ")";
            // The subitems follow the ID cell in the order FileName, Url, RealUrl.
            return new ListViewItem(instanceIDStr)
            {
                SubItems = { FileName, Url, RealUrl }
            };
        }
    }
}
