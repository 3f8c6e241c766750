/*
 * Checks the worker's string rules and two row classes without any network: how cookies merge and
 * which host gets them, used space read from a page's filling image, round-trip name encoding, the
 * kept sa value and the text a queue row shows. Each test builds its own objects, so no state is
 * shared.
 */
using System.Collections.Generic;
using SkyDriveManager;
using Xunit;

namespace mySkyDrive.Tests
{
    /// <summary>
    /// Rules the workers and rows rest on: cookies, the used space read from a page, sizes and times.
    /// </summary>
    public class RuleTests
    {
        static SkyDriveManageWorker Worker()
        {
            return new SkyDriveManageWorker(null, null, null, null, null, null, null, null, null, null, null);
        }

        [Fact]
        public void SetCookieHeadersAreSplitAndSentOnlyToTheirDomain()
        {
            SkyDriveManageWorker w = Worker();
            // One header holds two cookies split at the comma: A is bound to .live.com, and B has
            // no domain, which the checks below show is sent to every host.
            w.setCookieList("A=1; domain=.live.com; path=/,B=x; path=/");
            w.setCookieList("A=2; domain=.live.com; path=/");
            Assert.Equal("A=2; B=x", w.formCookie("http://cid-1.skydrive.live.com/home.aspx"));
            Assert.Equal("B=x", w.formCookie("http://public-1.livefilestore.com/p/a.txt"));
            // Per the next assertion, the value deleted leaves the stored A=2 in place.
            w.addOrUpdateCookie("A", "deleted", ".live.com");
            Assert.Equal("A=2; B=x", w.formCookie("http://login.live.com/"));
        }

        [Fact]
        public void UsedSpaceIsReadInMegabytesFromTheFillingImage()
        {
            SkyDriveManageWorker w = Worker();
            // &#32; is the HTML entity for a space. 1.50 GB gives 1500, so the result is in MB at
            // 1000 per GB, and 512.00 KB gives 0.512.
            w._htmlContent = "<img id=\"fillingImg\" class=\"filling\" src=\"x\" alt=\"Used 1.50&#32;GB\"/>";
            Assert.True(w.getSize());
            Assert.Equal(1500, w.usedSize);
            w._htmlContent = "<img id=\"fillingImg\" class=\"filling\" src=\"x\" alt=\"Used 512.00&#32;KB\"/>";
            Assert.True(w.getSize());
            Assert.Equal(0.512, w.usedSize, 6);
        }

        [Fact]
        public void EncodedNamesAreDecodedBackAndTheHomeUrlGivesTheSaValue()
        {
            SkyDriveManageWorker w = Worker();
            Assert.Equal("新 a.txt", w.decodeString(w.encodeString("新 a.txt")));
            accountInstance a = new accountInstance(0, "alice", "secret", "");
            a.HomeUrl = "http://cid-1.skydrive.live.com/home.aspx?sa=42";
            Assert.Equal("42", a.SaValue);
            a.HomeUrl = "http://cid-1.skydrive.live.com/home.aspx";
            Assert.Equal("42", a.SaValue);
        }

        [Fact]
        public void QueueRowsShowSizesAboveOneMegabyteInMegabytesAndTimeLeftAsClock()
        {
            // 1048576 bytes, exactly one megabyte, still shows as 1024.00 KB, while 3145728, three
            // times that, shows as 3.00 MB.
            uploadInstance up = new uploadInstance(1, "/tmp/a", "a", "", "alice", 2, 1048576);
            up.TotalCompleted = 3145728;
            // 3725.9 seconds is 3600 + 120 + 5 plus a fraction, so it reads 01:02:05 with the
            // fraction dropped.
            up.TimeEstimate = 3725.9;
            List<string> cells = new List<string>();
            foreach (System.Windows.Forms.ListViewItem.ListViewSubItem s in up.getInItemFormat().SubItems) cells.Add(s.Text);
            Assert.Equal("1024.00 KB", cells[5]);
            Assert.Equal("3.00 MB", cells[6]);
            Assert.Equal("01:02:05", cells[8]);
            Assert.Equal(2, up.getInItemFormat().ImageIndex);
        }
    }
}
