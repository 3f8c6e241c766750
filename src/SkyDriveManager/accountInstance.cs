/*
 * Holds one storage account's credentials, login status, quota figures and an event log, and
 * renders them as ListView rows for a Windows Forms list. Changing the account name or password
 * discards the cookie session and resets status to 0, so the next login starts fresh. Status codes
 * 0 to 4 drive both the status text and the row colour in getInItemFormat. CompareTo and the
 * static comparison delegates let callers sort account lists by ID, account name or used size.
 */
using System;
using System.Collections.Generic;
using generalComponents;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Web;
namespace SkyDriveManager
{
  public class accountInstance : IComparable<accountInstance>
  {
    private string homeUrl;
    /// <summary>
    /// Stays empty until HomeUrl is set to a value containing ?sa=, and it is not cleared when a
    /// later value lacks that marker.
    /// </summary>
    private string saValue = "";
    private int instanceID;
    private int status;
    private string userAccount;
    private string userPassword;
    private double usedSize = 0;//MB
    private double totalSize = 0;//MB

    private int uploadCount = 0; //幾個檔案要上傳
    private bool delete = false;
    private bool check = false;
    private bool autoLogin = false;
    private string description;
    /// <summary>
    /// Filled by addEvent; EventLog returns this same list, so clearLogMessages empties whatever
    /// callers already hold.
    /// </summary>
    List<ListViewItem> eventLog = new List<ListViewItem>();
    private List<myCookie> mySession = new List<myCookie>();
    public List<myCookie> MySession
    {
      get { return mySession; }
      set { mySession = value; }
    }
    public string HomeUrl
    {
      get { return homeUrl; }
      set
      {
        homeUrl = value;
        //取得sa值
        if (homeUrl.IndexOf("?sa=") != -1)
        {
          // Takes everything after the four characters of ?sa=, so home?sa=abc&x=1 yields abc&x=1.
          saValue = homeUrl.Substring(homeUrl.IndexOf("?sa=") + 4);
        }
      }
    }
    public string SaValue
    {
      get { return saValue; }
    }
    public int InstanceID
    {
      get { return instanceID; }
    }
    public int Status
    {
      get { return status; }
      set { status = value;}
    }
    public string UserAccount
    {
      get { return userAccount; }
      set
      {
        userAccount = value;
        // New credentials make the old cookies useless, so the session is dropped and status goes
        // back to 0 (not logged in).
        mySession = new List<myCookie>();
        status = 0;
      }
    }
    public string UserPassword
    {
      get { return userPassword; }
      set
      {
        userPassword = value;
        // Same reset as UserAccount: a password change also forces a fresh login.
        mySession = new List<myCookie>();
        status = 0;
      }
    }
    public double UsedSize
    {
      get { return usedSize; }
      set { usedSize = value; }
    }
    public double TotalSize
    {
      get { return totalSize; }
      set { totalSize = value; }
    }
    public string Description
    {
      get { return description; }
      set { description = value; }
    }
    public int UploadCount
    {
      get { return uploadCount; }
      set { uploadCount = value; }
    }
    public bool Delete
    {
      get { return delete; }
      set { delete = value; }
    }
    public bool Check
    {
      get { return check; }
      set { check = value; }
    }
    public bool AutoLogin
    {
      get { return autoLogin; }
      set { autoLogin = value; }

    }
    
    /// <summary>
    /// Assigns the fields directly rather than through the property setters, so homeUrl starts null
    /// and the session list stays empty.
    /// </summary>
    public accountInstance(int InstanceID,string UserAccount, string UserPassword,string Description)
    {
      instanceID = InstanceID;
      userAccount = UserAccount;
      userPassword = UserPassword;
      description = Description;
      status = 0;
      usedSize = 0;
      totalSize = 0;
    }


    /// <summary>
    /// Column order is a blank first cell, ID, auto-login yes/no, account, status text, used MB,
    /// total MB, description, then home URL.
    /// </summary>
    public ListViewItem getInItemFormat()
    {
      ListViewItem l1 = new ListViewItem("");
      l1.SubItems.Add(instanceID.ToString());
      l1.SubItems.Add(autoLogin ? "是" : "否" );
      l1.SubItems.Add(userAccount);
      l1.SubItems.Add(getStatus());
      l1.SubItems.Add(usedSize.ToString());
      l1.SubItems.Add(totalSize.ToString());
      l1.SubItems.Add(description);
      l1.SubItems.Add(homeUrl);

      // Logged-in rows (2) turn green and failed ones (3) turn red; every other status keeps the
      // default colour.
      if (status == 2)
        l1.ForeColor = Color.Green;
      else
       if (status == 3)
        l1.ForeColor = Color.Red;
      return l1;

    }
    /// <summary>
    /// Maps 1 to logging in, 2 to logged in, 3 to login failed and 4 to waiting; 0 and any other
    /// value read as not logged in.
    /// </summary>
    private string getStatus()
    {
      string stat = "未登入";
      if (status == 1)
        stat = "登入中";
      else
        if (status == 2)
          stat = "已登入";
        else
          if (status == 3)
            stat = "登入失敗";
          else
            if (status == 4)
              stat = "等候登入中";
      return stat;
    }
    public void addEvent(int messageType,string message)
    {
      System.DateTime t = System.DateTime.Now;
      string format = "yyyy-MM-dd HH:mm:ss";
      ListViewItem l1 = new ListViewItem(t.ToString(format));
      l1.SubItems.Add(message);
      // Type 0 gets a light blue background and type 1 a light pink one; any other type keeps the
      // default.
      if(messageType==0)
        l1.BackColor =Color.AliceBlue;
      else if (messageType == 1)
        l1.BackColor = Color.LavenderBlush;
      eventLog.Add(l1);
    }
    public List<ListViewItem> EventLog
    {
      get { return eventLog; }
    }
    public void clearLogMessages()
    {
      eventLog.Clear();
    }

    #region "比較函數"
    /// <summary>
    /// Orders by instanceID alone, the same order as numComparisonAscending, so a plain List.Sort()
    /// sorts accounts by ID.
    /// </summary>
    public int CompareTo(accountInstance other)
    {
      return instanceID.CompareTo(other.instanceID);
    }
    public static Comparison<accountInstance> numComparisonAscending = (a1, a2) => a1.instanceID.CompareTo(a2.instanceID);
    /// <summary>
    /// Each descending variant swaps the operands instead of negating the ascending result.
    /// </summary>
    public static Comparison<accountInstance> numComparisonDescending = (a1, a2) => a2.instanceID.CompareTo(a1.instanceID);


    public static Comparison<accountInstance> accountNameComparisonAscending = (accountInstance a1, accountInstance a2) => a1.UserAccount.CompareTo(a2.UserAccount);
    public static Comparison<accountInstance> accountNameComparisonDescending = (accountInstance a1, accountInstance a2) => a2.UserAccount.CompareTo(a1.UserAccount);

    public static Comparison<accountInstance> usedSizeComparisonAscending = (accountInstance a1, accountInstance a2) => a1.UsedSize.CompareTo(a2.UsedSize);
    public static Comparison<accountInstance> usedSizeComparisonDescending = (accountInstance a1, accountInstance a2) => a2.UsedSize.CompareTo(a1.UsedSize);
    #endregion
  }
}
