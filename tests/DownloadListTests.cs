/*
 * Drives the main window's WeChat id and video list against the shared test service: saving an id,
 * refreshing the grid and downloading a row's video. Each test starts from StubService.Reset and a
 * logged-in window from WithSavedWxid, then reads controls by name through Ui.Get.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace sphDown.Tests
{
    [Collection("stub")]
    public class DownloadListTests
    {
        readonly StubService stub;

        public DownloadListTests(StubService stub)
        {
            this.stub = stub;
            stub.Reset();
        }

        [Fact]
        public void SavingTheWxidNeedsAtLeastThreeCharacters()
        {
            using (Form1 form = stub.WithSavedWxid())
            {
                Label saved = Ui.Get<Label>(form, "lbl_savewxid");
                Assert.Equal("保存成功", saved.Text);

                // Clearing the label first proves that the rejected two-character id does not
                // write 保存成功 again.
                saved.Text = "";
                Ui.Get<TextBox>(form, "txb_wxid").Text = "ab";
                Assert.Equal("微信id不正确", Ui.MessageFrom(() => Ui.Get<Button>(form, "btn_savewxid").PerformClick()));
                Assert.Equal("", saved.Text);
            }
        }

        [Fact]
        public void RefreshListsTheVideosOfTheSavedWxid()
        {
            using (Form1 form = stub.WithSavedWxid())
            {
                Ui.Get<Button>(form, "button1").PerformClick();
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");
                // Column 2 holds each row's action text; the four expected states depend on the
                // videos listed for this wxid in the service's data, and the grid's blank new row
                // is excluded.
                Assert.Equal(new[] { "下载", "下载", "达到上限", "等待" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[2].Value));
                Assert.Equal((string)stub.Data["videos"][stub.Wxid][0]["title"], grid.Rows[0].Cells[0].Value);
                Assert.StartsWith(stub.Account + " 已登录", Ui.Get<Label>(form, "lbl_userinfo").Text);
            }
        }

        [Fact]
        public void DownloadLinkSavesTheVideoAndReportsIt()
        {
            var first = stub.Data["videos"][stub.Wxid][0];
            // The file is deleted first so the length check below reads this run's download, saved
            // in the base directory as the video id plus .mp4.
            string savePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, first["id"] + ".mp4");
            File.Delete(savePath);
            using (Form1 form = stub.WithSavedWxid())
            {
                Ui.Get<Button>(form, "button1").PerformClick();
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");
                // Calls the grid's protected OnCellContentClick for column 2, row 0, as a click on
                // that cell would.
                Ui.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(2, 0));
                ProgressBar bar = Ui.Get<ProgressBar>(form, "progressBar1");
                // The download completes asynchronously, so the message loop is pumped until the
                // progress label reads 100%.
                Ui.Pump(() => Ui.Get<Label>(form, "lbl_info").Text == "100%");
                Assert.Equal(100, bar.Value);
                Assert.Equal((long)first["size"], new FileInfo(savePath).Length);
                // The report carries the id passed through CommonHelper.EneryptHtml, so the
                // service's output is searched for that form next to finishdown2.
                string id = CommonHelper.EneryptHtml((string)first["id"]);
                Ui.Pump(() => stub.Lines.Any(l => l.Contains("\"finishdown2\"") && l.Contains(id)));
            }
        }
    }
}
