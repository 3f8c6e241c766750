/*
 * Drives mainGUI through the Window helper against the shared StandIn fixture to check account
 * sign-in. Each test wraps its work in Window.Clean calls, opens the form, adds an account and
 * signs it in. The first test then reopens the form and checks that the account list, home URL and
 * session values come back. The second restarts the fixture so that an upload must sign in again.
 * The third expects a wrong password to end in status 3.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SkyDriveManager;
using Xunit;

namespace mySkyDrive.Tests
{
    /// <summary>
    /// xUnit builds one StandIn for the whole class and passes it to each test's constructor, so
    /// every test here shares that one instance.
    /// </summary>
    public class AccountTests : IClassFixture<StandIn>
    {
        readonly StandIn standIn;
        public AccountTests(StandIn s) { standIn = s; }

        [Fact]
        public void AccountSignsInAndComesBackWithItsSessionAfterARestart()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            accountInstance alice = Window.AddAccount(gui, "alice", "secret");
            Assert.True(Window.SignIn(gui, alice));
            Assert.Contains("/home.aspx?sa=", alice.HomeUrl);
            Assert.NotEmpty(alice.MySession);
            Assert.Equal(25000, alice.TotalSize);
            Assert.Contains(alice.EventLog, l => l.SubItems[1].Text == "登入成功");
            gui.Close();

            gui = Window.Open(standIn);
            // Single fails unless the reopened window loaded exactly the one account added before
            // closing, with no duplicate and no missing entry.
            accountInstance back = Window.Get<List<accountInstance>>(gui, "accountInstanceList").Single();
            Assert.Equal(0, back.Status);
            Assert.Equal(alice.HomeUrl, back.HomeUrl);
            Assert.Equal(alice.MySession.Select(c => c.Value), back.MySession.Select(c => c.Value));
            // Selecting row 0 before clicking the button makes the click act on the reloaded
            // account, which is then expected to be in status 2.
            Window.Get<System.Windows.Forms.ListView>(gui, "myListView1").SelectedIndices.Add(0);
            Window.Get<System.Windows.Forms.ToolStripButton>(gui, "useSessionToolStripButton").PerformClick();
            Assert.Equal(2, back.Status);
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void AJobSignsInAgainByItselfWhenTheSiteForgotTheSession()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            accountInstance alice = Window.AddAccount(gui, "alice", "secret");
            Assert.True(Window.SignIn(gui, alice));
            string oldSession = string.Join(";", alice.MySession.Select(c => c.Value));
            // Restarting after sign-in makes the saved session stale. The upload can then only
            // succeed by signing in again, and the changed session values checked at the end show
            // that it did.
            standIn.Restart();

            string file = Path.GetTempFileName();
            File.WriteAllText(file, "after a restart");
            // The last argument, 15, is the byte length of "after a restart" as written above, in
            // the same way other tests pass 40000 for a 40000-byte file.
            uploadInstance job = new uploadInstance(file, Path.GetFileName(file), "", "alice", 1, 15);
            Window.Get<List<uploadInstance>>(gui, "virtualUploadItemList").Add(job);
            Window.Get<System.Windows.Forms.ListView>(gui, "myListView3").VirtualListSize = 1;
            // Waiting for either end state, 3 or 4, and then requiring 3 makes a failed upload
            // show up as an assert instead of a timeout.
            Assert.True(Window.WaitFor(() => job.Status == 3 || job.Status == 4));
            Assert.Equal(3, job.Status);
            Assert.Equal("after a restart", File.ReadAllText(Path.Combine(standIn.UserDir("alice"), "public", Path.GetFileName(file))));
            Assert.NotEqual(oldSession, string.Join(";", alice.MySession.Select(c => c.Value)));
            gui.Close();
            Window.Clean();
        }

        [Fact]
        public void WrongPasswordEndsInAFailedSignIn()
        {
            Window.Clean();
            mainGUI gui = Window.Open(standIn);
            accountInstance bob = Window.AddAccount(gui, "bob", "wrong");
            Assert.False(Window.SignIn(gui, bob));
            Assert.Equal(3, bob.Status);
            Assert.Contains(bob.EventLog, l => l.SubItems[1].Text == "登入失敗");
            gui.Close();
            Window.Clean();
        }
    }
}
