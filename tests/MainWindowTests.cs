/*
 * Exercises Form1's startup and download paths: title and icon, the version check, the polled
 * btn_video download and a download cut off midway. Two tests run their own HttpListener on a free
 * port and repoint TotalConfig at it, relying on the StubService.Reset in the constructor to
 * restore the shared service for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace sphDown.Tests
{
    [Collection("stub")]
    public class MainWindowTests
    {
        readonly StubService stub;

        public MainWindowTests(StubService stub)
        {
            this.stub = stub;
            stub.Reset();
        }

        [Fact]
        public void MainWindowOpensWithItsResourcesAndTitle()
        {
            using (var form = new Form1())
            {
                form.Show();
                Assert.Equal("小V视频号下载 v5.2", form.Text);
                Assert.Equal(16, form.Icon.Width);
                Assert.NotNull(Ui.Get<PictureBox>(form, "pictureBox1").Image);
            }
        }

        [Fact]
        public void VersionCheckAtStartAppliesTheServiceAnswer()
        {
            using (var form = new Form1())
            {
                // The version check has already run before the window is shown; with matching
                // versions the download button stays enabled.
                Assert.True(Ui.Get<Button>(form, "btn_video").Enabled);
            }

            // A version older than the service's newest disables downloading and puts the newest
            // version number in txb_info.
            TotalConfig.thisversion = "5.1";
            using (var form = new Form1())
            {
                Assert.False(Ui.Get<Button>(form, "btn_video").Enabled);
                Assert.Equal("软件有新版，可更新" + stub.Data["newest"], Ui.Get<TextBox>(form, "txb_info").Text);
            }

            // A reply without a comma leaves the download button disabled.
            int port = StubService.FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // This handler answers a single request with the body "ok" and then stops
                // accepting.
                Task.Run(() =>
                {
                    var context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("ok");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                TotalConfig.thisversion = "5.2";
                // Only Reporturl is redirected, so the version check reads this listener while
                // mainHost still points at the shared service.
                TotalConfig.Reporturl = $"http://127.0.0.1:{port}/r/ReportSph/";
                using (var form = new Form1())
                {
                    Assert.False(Ui.Get<Button>(form, "btn_video").Enabled);
                }
            }
        }

        [Fact]
        public void LoopCheckShowsDownloadButtonWhoseClickSavesTheVideo()
        {
            // Picks the last resolved video within the free limit; with freelimit 3 and resolved
            // videos A, B, C, D it picks C, whose file and report the test checks.
            var ready = stub.Data["videos"][stub.Wxid].Where(v => (bool)v["resolved"]).Take((int)stub.Data["freelimit"]).Last();
            string savePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ready["id"] + ".mp4");
            File.Delete(savePath);
            using (Form1 form = stub.WithSavedWxid())
            {
                Ui.Get<Button>(form, "button1").PerformClick();
                Button video = Ui.Get<Button>(form, "btn_video");
                Ui.Pump(() => video.Visible);

                video.PerformClick();
                Label progress = Ui.Get<Label>(form, "lbl_info");
                Ui.Pump(() => progress.Text == "100%");
                Assert.Equal((long)ready["size"], new FileInfo(savePath).Length);
                string id = CommonHelper.EneryptHtml((string)ready["id"]);
                Ui.Pump(() => stub.Lines.Any(l => l.Contains("\"finishdown2\"") && l.Contains(id)));

                // A second click on the same video is refused with a message instead of
                // downloading again.
                Assert.StartsWith("此视频已经下载过了", Ui.MessageFrom(() => video.PerformClick()));
            }
        }

        [Fact]
        public void DownloadCutOffPartwayLeavesNoFileAndNoFullProgress()
        {
            string savePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cut.mp4");
            File.Delete(savePath);
            int port = StubService.FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // Serves every request while the listener runs: loop checks get a reply naming a
                // video on this listener, any other request gets a truncated body.
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        if (context.Request.Url.AbsolutePath == "/sphloopCheck/")
                        {
                            // The fields are ^-separated; the third is the download URL on this
                            // listener and the last, cut, matches the id the report and file name
                            // are checked for.
                            byte[] body = Encoding.UTF8.GetBytes($"新视频^98^http://127.0.0.1:{port}/video/cut.mp4^98^cut");
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                            continue;
                        }
                        // The connection drops after a tenth of the announced length.
                        context.Response.ContentLength64 = 100000;
                        context.Response.OutputStream.Write(new byte[10000], 0, 10000);
                        // Abort resets the connection instead of closing it, so the client
                        // receives fewer bytes than ContentLength64 announced.
                        context.Response.Abort();
                    }
                });
                using (Form1 form = stub.WithSavedWxid())
                {
                    Ui.Get<Button>(form, "button1").PerformClick();
                    // mainHost is switched after the refresh, so the list comes from the shared
                    // service while later loop checks reach this listener.
                    TotalConfig.mainHost = $"http://127.0.0.1:{port}";
                    Button video = Ui.Get<Button>(form, "btn_video");
                    Ui.Pump(() => video.Visible);
                    video.PerformClick();
                    string id = CommonHelper.EneryptHtml("cut");
                    // Even the cut download is reported as finishdown2 with the encoded id.
                    Ui.Pump(() => stub.Lines.Any(l => l.Contains("\"finishdown2\"") && l.Contains(id)));
                    // The assertions wait until backgroundWorker1 is idle, so the work after the
                    // failed transfer has finished.
                    Ui.Pump(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").IsBusy);

                    // A cut download must leave no file and show 下载失败 rather than 100%.
                    Assert.False(File.Exists(savePath));
                    Assert.Equal("下载失败", Ui.Get<Label>(form, "lbl_info").Text);
                }
            }
        }
    }
}
