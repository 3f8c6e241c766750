/*
 * Checks the main window's start and close behaviour through its private state. The tests cover
 * queue files read at start and written at close, hiding to the tray, and auto-login and
 * auto-start applied to saved accounts and jobs. Each test writes its input files at the paths
 * Window.Beside gives before the window is created, because the window reads them while opening.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SkyDriveManager;
using Xunit;

namespace mySkyDrive.Tests
{
    public class WindowTests
    {
        [Fact]
        public void SavedQueueIsReadBackAndClosingSavesItWithRunningJobsStopped()
        {
            Window.Clean();
            // The one saved upload job has JobState 2, and its JobLink becomes the item's Url.
            File.WriteAllText(Window.Beside("uploadQueue.xml"),
                "<UploadQueue><Job><JobLocation>/tmp/a.txt</JobLocation><FileName>a.txt</FileName><JobLabel>l</JobLabel>" +
                "<FileSize>5</FileSize><JobAccount>alice</JobAccount><JobLink>http://x/self.aspx/public/a.txt</JobLink>" +
                "<JobState>2</JobState><UploadLink></UploadLink></Job></UploadQueue>");

            mainGUI gui = Window.Open(null);
            List<uploadInstance> queue = Window.Get<List<uploadInstance>>(gui, "virtualUploadItemList");
            Assert.Single(queue);
            Assert.Equal("http://x/self.aspx/public/a.txt", queue[0].Url);
            Assert.Equal(1, Window.Get<ListView>(gui, "myListView3").VirtualListSize);
            gui.Close();

            // Closing writes the download queue file even though no download job was ever loaded.
            Assert.True(File.Exists(Window.Beside("downloadQueue.xml")));
            gui = Window.Open(null);
            queue = Window.Get<List<uploadInstance>>(gui, "virtualUploadItemList");
            Assert.Equal("a.txt", queue[0].FileName);
            // The job saved with state 2 reads back as 0, so closing stores running jobs as
            // stopped.
            Assert.Equal(0, queue[0].Status);
            gui.Close();
        }

        [Fact]
        public void HideTakesTheWindowToTheTrayAndShowBringsItBack()
        {
            Window.Clean();
            mainGUI gui = Window.Open(null);
            // The private toggle is called twice, so the window must hide and then show again.
            Window.Call(gui, "hideOrShow");
            Assert.False(gui.Visible);
            Window.Call(gui, "hideOrShow");
            Assert.True(gui.Visible);
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void AutoLoginAndAutoStartQueueTheSavedAccountsAndStoppedJobsAtStart()
        {
            Window.Clean();
            config c = new config();
            c.AutoLogin = true;
            c.AutoStart = true;
            // The config is written with BinaryFormatter before the window starts, so that
            // AutoLogin and AutoStart are on when the constructor reads it.
            using (FileStream fs = new FileStream(Window.Beside("config.dat"), FileMode.Create))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, c);
            }
            File.WriteAllText(Window.Beside("account.xml"),
                "<AccountList><Account><ID>3</ID><UserAccount>alice</UserAccount><UserPassword>secret</UserPassword><Description/>" +
                "<AutoLogin>True</AutoLogin><HomeUrl/><UsedSize>0</UsedSize><TotalSize>0</TotalSize><Session/></Account>" +
                "<Account><ID>4</ID><UserAccount>bob</UserAccount><UserPassword>x</UserPassword><Description/>" +
                "<AutoLogin>False</AutoLogin><HomeUrl/><UsedSize>0</UsedSize><TotalSize>0</TotalSize><Session/></Account></AccountList>");
            File.WriteAllText(Window.Beside("downloadQueue.xml"),
                "<DownloadQueue><Job><JobLink>http://x/self.aspx/a.txt</JobLink><FileName/><JobLabel/><SaveDirectrory>/tmp/</SaveDirectrory><JobState>0</JobState></Job>" +
                "<Job><JobLink>http://x/self.aspx/b.txt</JobLink><FileName/><JobLabel/><SaveDirectrory>/tmp/</SaveDirectrory><JobState>3</JobState></Job></DownloadQueue>");

            // The constructor alone must queue the accounts and jobs, so no Open or Show call is
            // needed.
            mainGUI gui = new mainGUI();
            List<accountInstance> accounts = Window.Get<List<accountInstance>>(gui, "accountInstanceList");
            // Only alice has AutoLogin True, so only her status changes, to 4, and bob stays 0.
            Assert.Equal(4, accounts[0].Status);
            Assert.Equal(0, accounts[1].Status);
            List<downloadInstance> queue = Window.Get<List<downloadInstance>>(gui, "virtualDownloadItemList");
            // With AutoStart on, the job in state 0 moves to 1, and the job in state 3 keeps its
            // state.
            Assert.Equal(1, queue[0].Status);
            Assert.Equal(3, queue[1].Status);
            gui.Dispose();
            Window.Clean();
        }
    }
}
