using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SkyDriveManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mySkyDrive.Tests
{
    /// <summary>
    /// Runs the storage-site stand-in from stubs/ with two users on a free port and a fresh data folder.
    /// </summary>
    public class StandIn : IDisposable
    {
        public readonly int Port;
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        Process process;

        public StandIn()
        {
            TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            Port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Start();
        }

        public string ProxyAddress { get { return "http://127.0.0.1:" + Port; } }

        public string UserDir(string user) { return Path.Combine(DataDir, user); }

        public void Start()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3",
                "stubs/skydrive/skydrive_stub.py --port " + Port + " --data " + DataDir + " --user alice:secret --user bob:hunter2")
            { WorkingDirectory = dir, UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("stand-in did not start");
        }

        public void Restart()
        {
            process.Kill();
            process.WaitForExit();
            Start();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(DataDir, true);
        }
    }

    static class Window
    {
        static readonly string[] savedFiles = { "config.dat", "account.xml", "uploadQueue.xml", "completedUploadQueue.xml", "downloadQueue.xml", "deleteQueue.xml" };

        // Under Mono every new control puts its own synchronization context in place of xunit's,
        // and xunit's next step can then wait for a message loop that no longer runs.
        static Window() { WindowsFormsSynchronizationContext.AutoInstall = false; }

        public static string Beside(string name) { return AppDomain.CurrentDomain.BaseDirectory + name; }

        /// <summary>
        /// Removes what an earlier window saved beside the program.
        /// </summary>
        public static void Clean()
        {
            foreach (string f in savedFiles) File.Delete(Beside(f));
        }

        /// <summary>
        /// A window as the program starts it, shown so its timer runs, its settings pointed at the stand-in.
        /// </summary>
        public static mainGUI Open(StandIn standIn)
        {
            mainGUI gui = new mainGUI();
            if (standIn != null)
            {
                config c = Get<config>(gui, "_config");
                c.ProxyMode = 2;
                c.ProxyAddress = standIn.ProxyAddress;
            }
            gui.Show();
            return gui;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds; false after the time-out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>
        /// Adds an account through the accounts tab's text boxes and its add button.
        /// </summary>
        public static accountInstance AddAccount(mainGUI gui, string user, string password)
        {
            Get<TextBox>(gui, "accountTextBox").Text = user;
            Get<TextBox>(gui, "passwordTextBox").Text = password;
            Get<ToolStripButton>(gui, "addAccountToolStripButton").PerformClick();
            return Get<System.Collections.Generic.List<accountInstance>>(gui, "accountInstanceList").Last();
        }

        /// <summary>
        /// The drive's address of a signed-in account, e.g. http://cid-x.skydrive.live.com.
        /// </summary>
        public static string Drive(accountInstance account)
        {
            return account.HomeUrl.Substring(0, account.HomeUrl.IndexOf("/home.aspx"));
        }

        /// <summary>
        /// Signs the account in through the login button, with its row selected.
        /// </summary>
        public static bool SignIn(mainGUI gui, accountInstance account)
        {
            ListView list = Get<ListView>(gui, "myListView1");
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(Get<System.Collections.Generic.List<accountInstance>>(gui, "accountInstanceList").IndexOf(account));
            Get<ToolStripButton>(gui, "loginToolStripButton").PerformClick();
            return WaitFor(() => account.Status == 2 || account.Status == 3) && account.Status == 2;
        }
    }
}
