/*
 * Tests the window's job queues by putting uploadInstance, downloadInstance and deleteInstance
 * objects straight into its private lists. After each addition the test grows the matching virtual
 * ListView's VirtualListSize so that the rows exist. It then either waits for the window to run
 * the jobs or calls checkUploadPanel or checkDownloadPanel once to watch a single scheduling pass.
 * The tests treat any Status above 2 as finished, with 3 and 4 as the two outcomes, and they check
 * files under the fixture's per-user directory. Instance ID counters are set to sit past the IDs
 * given to hand-made jobs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SkyDriveManager;
using Xunit;

namespace mySkyDrive.Tests
{
    /// <summary>
    /// The upload, download and delete queues, run by the window against the stand-in.
    /// </summary>
    public class JobTests : IClassFixture<StandIn>
    {
        readonly StandIn standIn;
        public JobTests(StandIn s) { standIn = s; }

        /// <summary>
        /// Seeding Random makes the content repeatable, so expected bytes can be rebuilt instead of
        /// stored. For example, Bytes(40000, 1) written to disk and read back equals a fresh call
        /// to Bytes(40000, 1).
        /// </summary>
        static byte[] Bytes(int n, int seed)
        {
            byte[] b = new byte[n];
            new System.Random(seed).NextBytes(b);
            return b;
        }

        [Fact]
        public void QueuedFilesUploadIntoPublicAndAChosenFolderAndMoveToTheCompletedList()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            // This is set before any job is queued, so that finished uploads leave
            // virtualUploadItemList for completedUploadedList, which the empty-queue and count
            // checks below rely on.
            Window.Get<config>(gui, "_config").AutoMoveCompleteUpload = true;
            accountInstance alice = Window.AddAccount(gui, "alice", "secret");
            Assert.True(Window.SignIn(gui, alice));
            // Taken after sign-in, so the later comparison reflects only what these uploads add.
            double usedBefore = alice.UsedSize;
            // The docs folder has to exist in the store before the second job targets it.
            Directory.CreateDirectory(Path.Combine(standIn.UserDir("alice"), "docs"));

            string dir = Path.Combine(Path.GetTempPath(), "up-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "one.bin"), Bytes(40000, 1));
            File.WriteAllBytes(Path.Combine(dir, "two.bin"), Bytes(3000, 2));
            // The last argument matches each file's real length: 40000 here and 3000 for two.bin.
            uploadInstance one = new uploadInstance(Path.Combine(dir, "one.bin"), "one.bin", "", "alice", 1, 40000);
            uploadInstance two = new uploadInstance(Path.Combine(dir, "two.bin"), "two.bin", "", "alice", 1, 3000);
            // Overriding UploadUrl sends two.bin to docs, while one.bin keeps the default and is
            // expected under public.
            two.UploadUrl = Window.Drive(alice) + "/browse.aspx/docs";
            List<uploadInstance> queue = Window.Get<List<uploadInstance>>(gui, "virtualUploadItemList");
            // The move and clear-log commands on the focused, still empty queue do nothing.
            Window.Get<TabControl>(gui, "tabControl1").SelectedIndex = 1;
            Window.Get<ListView>(gui, "myListView3").Focus();
            Assert.True(Window.Get<ListView>(gui, "myListView3").Focused);
            foreach (string move in new[] { "moveUpItems", "moveTopItems", "moveDownItems", "moveBottomItems" }) Window.Call(gui, move);
            Window.Get<ListView>(gui, "myListView4").Focus();
            Window.Call(gui, "deleteToolStripMenuItem_Click", null, null);
            queue.Add(one);
            queue.Add(two);
            // Using += 2 keeps the virtual size in step with the two items just added. From here
            // the window is expected to start them with no further call.
            Window.Get<ListView>(gui, "myListView3").VirtualListSize += 2;

            List<uploadInstance> completed = Window.Get<List<uploadInstance>>(gui, "completedUploadedList");
            // If the wait times out, the message prints one.bin's event log so that the reason for
            // the failure is visible.
            Assert.True(Window.WaitFor(() => completed.Count == 2), string.Join("\n", one.EventLog.Select(l => l.SubItems[1].Text)));
            Assert.Empty(queue);
            Assert.Equal(Bytes(40000, 1), File.ReadAllBytes(Path.Combine(standIn.UserDir("alice"), "public", "one.bin")));
            Assert.Equal(Bytes(3000, 2), File.ReadAllBytes(Path.Combine(standIn.UserDir("alice"), "docs", "two.bin")));
            Assert.All(completed, j => Assert.Equal(3, j.Status));
            // Url is expected to change from the browse.aspx folder path set above to a self.aspx
            // path that names the file.
            Assert.EndsWith("/self.aspx/docs/two.bin", two.Url);
            Assert.Contains(".livefilestore.com/", two.RealUrl);
            Assert.True(alice.UsedSize > usedBefore);
            gui.Close();

            // Reopening checks that both completed jobs are reloaded rather than lost with the
            // closed window.
            gui = Window.Open(standIn);
            Assert.Equal(2, Window.Get<List<uploadInstance>>(gui, "completedUploadedList").Count);
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void AFullAccountLeavesQueuedUploadsOfOtherAccountsFreeToStart()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            config c = Window.Get<config>(gui, "_config");
            // With EachAccount on, MaxUploadThread 1 caps each account at one running upload, and
            // a total of 5 leaves plenty of room. So only alice's own limit can hold her job back.
            c.EachAccount = true;
            c.MaxUploadThread = 1;
            c.TotalMaxUploadThread = 5;
            accountInstance alice = Window.AddAccount(gui, "alice", "secret");
            accountInstance bob = Window.AddAccount(gui, "bob", "hunter2");
            Assert.True(Window.SignIn(gui, bob));
            // alice is signed in and already runs one upload, her limit.
            alice.Status = 2;
            alice.UploadCount = 1;
            string file = Path.Combine(Path.GetTempPath(), "full-" + System.Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(file, Bytes(2000, 5));
            uploadInstance hers = new uploadInstance(file, "a.bin", "", "alice", 1, 2000);
            uploadInstance his = new uploadInstance(file, "b.bin", "", "bob", 1, 2000);
            // bob's job takes ID 1 and the counter is set to 2, so that the next ID the window
            // gives out is not one these two jobs already use.
            his.InstanceID = 1;
            Window.Set(gui, "uploadObjectCounter", 2);
            Window.Get<List<uploadInstance>>(gui, "virtualUploadItemList").AddRange(new[] { hers, his });
            Window.Get<ListView>(gui, "myListView3").VirtualListSize += 2;

            // This makes one direct scheduling pass. Her job must stay at 1 because alice is at
            // her limit, while his must move on, so a full account is skipped instead of blocking
            // the jobs queued behind it.
            Window.Call(gui, "checkUploadPanel");
            Assert.Equal(1, hers.Status);
            Assert.NotEqual(1, his.Status);
            Assert.True(Window.WaitFor(() => his.Status > 2));
            Assert.Equal(3, his.Status);
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void PageLinkDownloadsTheStoredBytesAndAMissingFileFailsWithItsReason()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            accountInstance alice = Window.AddAccount(gui, "alice", "secret");
            Assert.True(Window.SignIn(gui, alice));
            File.WriteAllBytes(Path.Combine(standIn.UserDir("alice"), "public", "d.bin"), Bytes(70000, 3));
            // The trailing separator matters because the download is read back as save + "d.bin".
            string save = Path.Combine(Path.GetTempPath(), "down-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

            // The empty second argument leaves the file name unset, and the job is expected to
            // fill it in as d.bin from the link.
            downloadInstance found = new downloadInstance(Window.Drive(alice) + "/self.aspx/public/d.bin", "", "", save, 1);
            downloadInstance missing = new downloadInstance(Window.Drive(alice) + "/self.aspx/public/none.bin", "", "", save, 1);
            Window.Set(gui, "downloadObjectCounter", 0);
            found.InstanceID = 0;
            missing.InstanceID = 1;
            Window.Get<List<downloadInstance>>(gui, "virtualDownloadItemList").AddRange(new[] { found, missing });
            Window.Get<ListView>(gui, "myListView5").VirtualListSize = 2;

            Assert.True(Window.WaitFor(() => found.Status > 2 && missing.Status > 2));
            Assert.Equal(3, found.Status);
            Assert.Equal("d.bin", found.FileName);
            Assert.Equal(Bytes(70000, 3), File.ReadAllBytes(save + "d.bin"));
            Assert.Equal(4, missing.Status);
            // The 404 is expected in the failed job's event log. If it is absent, the message
            // shows the whole log.
            Assert.True(missing.EventLog.Any(l => l.SubItems[1].Text.Contains("404")), string.Join("\n", missing.EventLog.Select(l => l.SubItems[1].Text)));
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void DownloadThreadLimitStartsThatManyJobsAtOnce()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            List<downloadInstance> queue = Window.Get<List<downloadInstance>>(gui, "virtualDownloadItemList");
            for (int i = 0; i < 3; i++)
            {
                // Only how many jobs enter status 2 is checked here, not whether these downloads
                // succeed.
                queue.Add(new downloadInstance(i, "http://public-0.livefilestore.com/p/x" + i + ".bin", "", "", Path.GetTempPath(), 1));
            }
            Window.Get<ListView>(gui, "myListView5").VirtualListSize = 3;
            config c = Window.Get<config>(gui, "_config");

            // Each pass should start jobs only up to the limit. With 1 a pass starts exactly one
            // of the three, and raising the limit to 2 lets the next pass start one more, giving 2
            // running at once.
            c.MaxDownloadThread = 1;
            Window.Call(gui, "checkDownloadPanel");
            Assert.Equal(1, queue.Count(d => d.Status == 2));
            c.MaxDownloadThread = 2;
            Window.Call(gui, "checkDownloadPanel");
            Assert.Equal(2, queue.Count(d => d.Status == 2));
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void DeleteJobRemovesTheFileAndAJobOfAnUnknownAccountFails()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            accountInstance alice = Window.AddAccount(gui, "alice", "secret");
            string stored = Path.Combine(standIn.UserDir("alice"), "public", "e.bin");
            Directory.CreateDirectory(Path.GetDirectoryName(stored));
            File.WriteAllBytes(stored, Bytes(50000, 4));
            Assert.True(Window.SignIn(gui, alice));
            double usedBefore = alice.UsedSize;

            // The arguments are ID, file name, account, the status 1 that the other new jobs also
            // start in, and the file's self.aspx URL.
            deleteInstance job = new deleteInstance(0, "e.bin", "alice", 1, Window.Drive(alice) + "/self.aspx/public/e.bin");
            // carol was never added, so this job has no account to act for and is expected to fail
            // with that reason in its log.
            deleteInstance stranger = new deleteInstance(1, "e.bin", "carol", 1, Window.Drive(alice) + "/self.aspx/public/e.bin");
            Window.Set(gui, "deleteObjectCounter", 2);
            Window.Get<List<deleteInstance>>(gui, "virtualDeleteItemList").AddRange(new[] { job, stranger });
            Window.Get<ListView>(gui, "myListView11").VirtualListSize = 2;

            Assert.True(Window.WaitFor(() => job.Status > 2 && stranger.Status > 2));
            Assert.Equal((int)UploadStatus.成功, job.Status);
            // A finished delete no longer counts against the account's upload limit.
            Assert.Equal(0, alice.UploadCount);
            Assert.False(File.Exists(stored));
            // After the delete, alice's used space must be lower than the figure read after
            // sign-in.
            Assert.True(alice.UsedSize < usedBefore);
            Assert.Equal((int)UploadStatus.失敗, stranger.Status);
            Assert.Contains(stranger.EventLog, l => l.SubItems[1].Text.Contains("帳號不存在"));
            gui.Close();
            Window.Clean();
        }
    }
}
