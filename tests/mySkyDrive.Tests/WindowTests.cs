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

            Assert.True(File.Exists(Window.Beside("downloadQueue.xml")));
            gui = Window.Open(null);
            queue = Window.Get<List<uploadInstance>>(gui, "virtualUploadItemList");
            Assert.Equal("a.txt", queue[0].FileName);
            Assert.Equal(0, queue[0].Status);
            gui.Close();
        }
    }
}
