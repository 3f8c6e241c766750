/*
 * Drives the mainGUI manage tab and the moveGUI folder chooser against alice's directory in the
 * fixture. Open signs alice in, switches to tabPage4, picks her in comboBox1 and browses her
 * folders. Every later step waits in Idle until pictureBox3 is hidden, which these tests treat as
 * the sign that the manage thread is done. Commands are strings passed to createManageThread, with
 * the verb first and URLs last, and results are checked both on disk and in treeNodeList and
 * virtualFileInstanceList.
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
    /// The manage panel's commands, run through its manage thread and its move/copy chooser.
    /// </summary>
    public class ManageTests : IClassFixture<StandIn>
    {
        readonly StandIn standIn;
        public ManageTests(StandIn s) { standIn = s; }

        mainGUI gui;
        accountInstance alice;

        /// <summary>
        /// Concat puts alice's directory in front of the given parts so that Path.Combine gets a
        /// single array. For example, Store("docs", "inner") gives UserDir("alice")/docs/inner.
        /// </summary>
        string Store(params string[] path) { return Path.Combine(new[] { standIn.UserDir("alice") }.Concat(path).ToArray()); }

        void Open()
        {
            Window.Clean();
            gui = Window.Open(standIn);
            alice = Window.AddAccount(gui, "alice", "secret");
            Assert.True(Window.SignIn(gui, alice));
            Window.Get<TabControl>(gui, "tabControl1").SelectedTab = Window.Get<TabPage>(gui, "tabPage4");
            ComboBox accounts = Window.Get<ComboBox>(gui, "comboBox1");
            // The DropDown handler runs before "alice" is selected, in the order a user opening
            // the list would follow.
            Window.Call(gui, "comboBox1_DropDown", null, null);
            accounts.SelectedItem = "alice";
            Window.Call(gui, "browseFolder");
            Idle();
        }

        void Idle()
        {
            // Assert.True turns a false result from WaitFor into a test failure instead of moving
            // on while the busy picture is still showing.
            Assert.True(Window.WaitFor(() => !Window.Get<PictureBox>(gui, "pictureBox3").Visible));
        }

        void Run(string job)
        {
            // Running every command through Idle means each step sees the finished result of the
            // one before it.
            Window.Call(gui, "createManageThread", job);
            Idle();
        }

        TreeNode Node(string name)
        {
            // FirstOrDefault gives null when no node has the text, which the folder delete test
            // relies on. If names repeat, only the first match is used.
            return Window.Get<List<TreeNode>>(gui, "treeNodeList").FirstOrDefault(n => n.Text == name);
        }

        void Select(TreeNode node)
        {
            Window.Get<TreeView>(gui, "myTreeView1").SelectedNode = node;
        }

        List<fileInstance> Files { get { return Window.Get<List<fileInstance>>(gui, "virtualFileInstanceList"); } }

        void Check(string name)
        {
            // The same index is used in virtualFileInstanceItemList, so the two lists must stay in
            // the same order. An unknown name gives -1, and the indexer then throws.
            int i = Files.FindIndex(f => f.FileName == name);
            Window.Get<List<ListViewItem>>(gui, "virtualFileInstanceItemList")[i].Checked = true;
        }

        [Fact]
        public void FolderCommandsChangeTheStoreAndTheTree()
        {
            Open();
            Assert.NotNull(Node("public"));
            Run("mkdir docs " + alice.HomeUrl);
            Assert.True(Directory.Exists(Store("docs")));
            TreeNode docs = Node("docs");
            Select(docs);
            // Passing docs' own folder URL makes the new folder land inside docs and not at the
            // top.
            Run("mkdir inner " + ((folderInstance)docs.Tag).Url);
            Assert.True(Directory.Exists(Store("docs", "inner")));
            Assert.Contains(docs.Nodes.Cast<TreeNode>(), n => n.Text == "inner");

            Run("renamefolder papers " + ((folderInstance)docs.Tag).Url);
            Assert.True(Directory.Exists(Store("papers", "inner")));
            // The same TreeNode is checked after the rename, so the rename is expected to update
            // it in place and not replace it.
            Assert.Equal("papers", docs.Text);
            Assert.Contains("/browse.aspx/papers", ((folderInstance)docs.Tag).Url);

            Run("deletefolder " + ((folderInstance)docs.Tag).Url);
            Assert.False(Directory.Exists(Store("papers")));
            Assert.Null(Node("papers"));
            Assert.Null(Node("inner"));
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void FileCommandsRenameFetchRealLinksAndDelete()
        {
            Directory.CreateDirectory(Store("public"));
            File.WriteAllText(Store("public", "a.txt"), "first file");
            File.WriteAllText(Store("public", "b.txt"), "second file");
            Open();
            Select(Node("public"));
            Window.Call(gui, "refreshMainPage");
            Idle();
            Assert.Equal(new[] { "a.txt", "b.txt" }, Files.Select(f => f.FileName).OrderBy(n => n));

            Run("renamefile c.txt " + Files.First(f => f.FileName == "a.txt").Url);
            Assert.Equal("first file", File.ReadAllText(Store("public", "c.txt")));
            Assert.Contains(Files, f => f.FileName == "c.txt" && f.Url.Contains("/self.aspx/public/c.txt"));

            // A name with a colon is expected to be refused: b.txt stays where it is and the
            // warning appears in eventLog.
            Run("renamefile bad:name.txt " + Files.First(f => f.FileName == "b.txt").Url);
            Assert.True(File.Exists(Store("public", "b.txt")));
            Assert.Contains(Window.Get<List<ListViewItem>>(gui, "eventLog"), l => l.SubItems[1].Text.Contains("请输入不包含任何特殊字符"));

            // Every URL is followed by a "|" and all of them are joined into one argument. For two
            // files that gives url1|url2|, and the single-file delete below uses the same form.
            Run("getreallink " + string.Join("", Files.Select(f => f.Url + "|")));
            Assert.All(Files, f => Assert.Contains(".livefilestore.com/", f.RealUrl));

            Run("deletefile " + Files.First(f => f.FileName == "b.txt").Url + "|");
            Assert.False(File.Exists(Store("public", "b.txt")));
            Assert.Equal(new[] { "c.txt" }, Files.Select(f => f.FileName));
            gui.Close();
            Window.Clean();
        }

        moveGUI Chooser(string show, string verb, List<string> files)
        {
            // Only the delete callback reaches the window, through its DeleteFile method. The
            // message, usage and session callbacks do nothing here.
            moveGUI chooser = new moveGUI(alice, Window.Get<config>(gui, "_config"), show, verb, files,
                (messageType, message) => { }, url => Window.Call(gui, "DeleteFile", url),
                (id, used, total) => { }, (id, session) => { });
            chooser.Show();
            // An enabled okButton is the test's sign that the chooser has finished loading a
            // listing.
            Assert.True(Window.WaitFor(() => Window.Get<Button>(chooser, "okButton").Enabled));
            return chooser;
        }

        /// <summary>
        /// Clicks the first step of the way up, the top level.
        /// </summary>
        moveGUI Top(moveGUI chooser)
        {
            Control top = Window.Get<FlowLayoutPanel>(chooser, "directoryPanel").Controls[0];
            Window.Call(chooser, "directoryLink_Click", top, null);
            Assert.True(Window.WaitFor(() => Window.Get<Button>(chooser, "okButton").Enabled));
            return chooser;
        }

        void Choose(moveGUI chooser, string name)
        {
            ListBox list = Window.Get<ListBox>(chooser, "folderListBox");
            // First throws if no listed folder has that name, which fails the test before OK is
            // clicked.
            list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == name);
            Window.Get<Button>(chooser, "okButton").PerformClick();
            Assert.True(Window.WaitFor(() => chooser.DialogResult == DialogResult.OK));
        }

        [Fact]
        public void ChooserMovesAndCopiesFilesAndMovesAFolder()
        {
            Directory.CreateDirectory(Store("public"));
            Directory.CreateDirectory(Store("target"));
            File.WriteAllText(Store("public", "m.txt"), "move me");
            File.WriteAllText(Store("public", "k.txt"), "copy me");
            Open();
            Select(Node("public"));
            Window.Call(gui, "refreshMainPage");
            Idle();

            string m = Files.First(f => f.FileName == "m.txt").Url;
            // The chooser opens at m.txt's folder. Top climbs to the top level so that target is
            // listed, and choosing it moves the file there.
            Choose(Top(Chooser("showmovefile " + m, "movefile", new List<string> { m })), "target");
            Assert.Equal("move me", File.ReadAllText(Store("target", "m.txt")));
            Assert.False(File.Exists(Store("public", "m.txt")));
            Assert.DoesNotContain(Files, f => f.FileName == "m.txt");

            string k = Files.First(f => f.FileName == "k.txt").Url;
            Choose(Top(Chooser("showcopyfile " + k, "copyfile", new List<string> { k })), "target");
            Assert.Equal("copy me", File.ReadAllText(Store("target", "k.txt")));
            Assert.True(File.Exists(Store("public", "k.txt")));

            // A folder move passes no file list, and the chooser opens from target's own URL.
            moveGUI chooser = Chooser("showmove " + ((folderInstance)Node("target").Tag).Url, "movefolder", null);
            ListBox list = Window.Get<ListBox>(chooser, "folderListBox");
            list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == "public");
            list.Focus();
            // The double-click opens public. The wait requires an enabled okButton and a non-empty
            // list, so the new listing is in place before a choice is made.
            Window.Call(chooser, "folderListBox_DoubleClick", null, null);
            Assert.True(Window.WaitFor(() => Window.Get<Button>(chooser, "okButton").Enabled && list.Items.Count > 0));
            // The bracketed entry picks the folder now shown, public, as the destination. So
            // m.txt, moved into target earlier, is expected at public/target/m.txt.
            Choose(chooser, "[目前資料夾]");
            Assert.Equal("move me", File.ReadAllText(Store("public", "target", "m.txt")));
            gui.Close();
            Window.Clean();
        }
    }
}
