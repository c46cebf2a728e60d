/*
 * Runs a download window. It checks the version at startup, logs in through a separate form, and
 * registers a WeChat id with the server. After that, a 10-second timer polls for one pending video
 * link while the refresh button lists submitted videos in a grid. Both the download button and the
 * grid's link build a DownArgs and hand it to backgroundWorker1, which saves the file as id.mp4 in
 * the application folder, reports progress to the bar and then reports the outcome to the server.
 * wxid, videoDownUrl and videoSaveId are filled by the refresh and polling handlers and read by
 * the download handlers, and each handler first checks the length of TotalConfig.jwt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace sphDown
{
    public partial class Form1 : Form
    {
        //定义一个委托，用于修改窗体上控件的值
        Action<string , bool> updateDownUIHandler;
        /// <summary>
        /// Shared by GetUrlRemote, GetDownInfoRemote and button1_Click_1, so a call to any one of
        /// them also throttles the others: with last=100 and now=102 the gap of 2 is under 3 and
        /// the request is skipped.
        /// </summary>
        public int lastrefreshStamp = 0; //上次刷新下载链接的时间 防止刷新太快
        /// <summary>
        /// Kept so that a second click shows the same open window; btn_login_Click replaces it only
        /// when it is null or already disposed.
        /// </summary>
        LoginForm loginform { get; set; }
        buyForm buyform { get; set; }
        /// <summary>
        /// Set by GetUrlRemote when the server offers a link longer than 10 characters and emptied
        /// otherwise; btn_get_Click acts only when it is longer than 20.
        /// </summary>
        string videoDownUrl { get; set; } = "";
        /// <summary>
        /// Names the saved file, &lt;id&gt;.mp4, and travels as videoItem.id into the completion
        /// report.
        /// </summary>
        string videoSaveId { get; set; } = "";
        /// <summary>
        /// Set only by button1_Click_1 from txb_wxid; the polling request and the finish report
        /// send this value, not the text box.
        /// </summary>
        string wxid { get; set; } = "";
        public Form1()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it touches btn_video and txb_info; a
            // forceupdate reply ends the process before the window is shown.
            CheckVersion();
        }
         

        /// <summary>
        /// 若直接不执行操作，则会导致个别点击无响应的情况
        /// </summary>
        private void JustForWait(int miseconds)
        {
            // Blocks the calling thread, so btn_get_Click runs it on a pool thread through
            // Task.Run and the UI thread stays free during the wait.
            Thread.Sleep(miseconds);
        }

        /// <summary>
        /// Handles btn_video, which stays hidden until GetUrlRemote has received a usable link.
        /// </summary>
        private async void btn_get_Click(object sender, EventArgs e)
        {
            if (TotalConfig.jwt.Length < 5)
            {
                MessageBox.Show("请先点击登录");
                return;
            }
            if (this.wxid.Length < 2)
            {
                MessageBox.Show("请先填写微信id");
                return;
            }
            // The button is disabled for about 600 ms while the await returns control to the UI
            // thread, so repeated clicks in that window are dropped.
            btn_video.Enabled = false;
            await Task.Run(() => { JustForWait(600); return; });
            btn_video.Enabled = true;

            if(this.videoDownUrl.Length > 20)
            {
                string savePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.videoSaveId+".mp4");
                // A file already named after this id counts as done and is not fetched again.
                if (System.IO.File.Exists(savePath))
                {
                    MessageBox.Show("此视频已经下载过了，保存在" + savePath);
                    return;
                }
                lbl_info.Text = "";
                DownArgs downarg = new DownArgs();
                downarg.mediatype = "video";
                downarg.url = this.videoDownUrl;
                // This type string only reaches the server report at the end of DoWork, marking
                // which path started the download.
                downarg.videodowntype = "pc2";
                // DoWork needs a videoItem; here it carries only the id, so its title is empty in
                // the progress text.
                downarg.videoItem = new VideolistItem() { id = this.videoSaveId };
                backgroundWorker1.RunWorkerAsync(downarg);
                return;
            }
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.download-helper.example/p/sphdown.html");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CommonHelper.ReadTxt(@"C:\Users\devuser\source\repos\sphDown\htmltxt.txt");
        }

        /// <summary>
        /// Regex.Split with a capturing group keeps the captured text, so exactly one &lt;video&gt;
        /// block yields three parts (before, inner text, after); no block or several blocks return
        /// "". E.g. a&lt;video src="x"&gt;&lt;/video&gt;b gives sp[1] = ` src="x"&gt;`, whose split
        /// on src yields [" ", "x", "&gt;"], so the result is "x".
        /// </summary>
        public string getvideourlNative(string s)
        {
            string result = ""; 
            var sp = Regex.Split(s, "<video(.+?)</video>", RegexOptions.IgnoreCase); // 用HTML标记分割网页内容
            if (sp.Length == 3)
            {
                var res = Regex.Split(sp[1], "src=\"(.+?)\"", RegexOptions.IgnoreCase); 
                if (res.Length > 2)
                {
                    result = res[1];
                    // The src attribute comes HTML-encoded, so "&amp;" is turned back into "&".
                    result = result.Replace("&amp;", "&");
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same three-part split on the &lt;mpvoice&gt; block and builds the voice URL
        /// from the voice_encode_fileid value; without exactly one block the result is "".
        /// </summary>
        public string getaudiourl(string s)
        {
            string result = "";
            var sp = Regex.Split(s, "<mpvoice(.+?)</mpvoice>", RegexOptions.IgnoreCase); // 用HTML标记分割网页内容
            if (sp.Length == 3)
            {
                var res = Regex.Split(sp[1], "voice_encode_fileid=\"(.+?)\"", RegexOptions.IgnoreCase);
                if (res.Length > 2)
                {
                    string fileid = res[1];
                    result = "https://res.wx.qq.com/voice/getvoice?mediaid="+fileid;
                    result = result.Replace("&amp;", "&");
                }
            }
            return result;
        }
        
        /// <summary>
        /// Replaces, rather than appends to, the text box, and can be called from any thread
        /// because UpdateDownUI marshals it.
        /// </summary>
        public void ShowInfo(string s)
        {
            UpdateDownUI(s, true);
        }
        /// <summary>
        /// 检查更新
        /// </summary>
        /// <returns></returns>
        public bool CheckVersion()
        {
            // Disabled first so that only an "ok" reply leaves the button enabled; every other
            // path returns false.
            btn_video.Enabled = false;
            string result = "fail";
            try
            {
                result = CommonHelper.GetWXUrlTxt(TotalConfig.Reporturl + "?arg=checkversion&v=" + TotalConfig.thisversion, "", "", "", "");
                // The reply is expected as "action,text"; a reply without a comma throws on res[1]
                // and the catch says so and leaves the method returning false with the button disabled.
                var res = result.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string action = res[0];
                string txt = res[1];
                if (action == "ok" )
                {
                    btn_video.Enabled = true;
                    return true;
                }
                if(action == "update")
                {
                    ShowInfo("软件有新版，可更新"+ txt);
                }
                else if(action == "forceupdate")
                {
                    btn_video.Enabled = false;
                    ShowInfo(txt);
                    System.Diagnostics.Process.Start("https://www.download-helper.example/p/sphdown.html");
                    Environment.Exit(0);
                }else
                {
                    ShowInfo("出错了，本软件不可用。");
                }
            }
            catch 
            {
                ShowInfo("出错了，本软件不可用。");
            }
            return false;
        }
        /// <summary>
        /// DoWork calls this from the worker thread; Invoke waits until the UI thread has applied
        /// the text. The default here is overwrite, while updateDownui_bg defaults to appending.
        /// </summary>
        public void UpdateDownUI(string info , bool overWrite = true)
        {
            //判断有没有指向Form1对象的控件其实是创建在和Form1不同的线程上
            if (this.InvokeRequired)
            {
                this.updateDownUIHandler = new Action<string , bool>(updateDownui_bg);
                this.Invoke(this.updateDownUIHandler, new object[] { info , overWrite });
            }
            else
            {
                updateDownui_bg(info , overWrite);
            }
        }
        /// <summary>
        /// Must run on the UI thread; appending adds a line break and a leading space before the
        /// new text.
        /// </summary>
        public void updateDownui_bg(string info, bool overWrite = false)
        {
            if (overWrite)
            {
                this.txb_info.Text = info;
            }
            else
                this.txb_info.Text += "\r\n " + info;
        }

        /// <summary>
        /// The argument must carry videoItem, because its id names the file and the report; both
        /// btn_get_Click and the list's 下载 link hand one in.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so every screen update goes through UpdateDownUI.
            DownArgs a = (DownArgs)e.Argument;
            string url = a.url; string videodowntype = a.videodowntype;
            VideolistItem item = a.videoItem;
            string id = item.id;
            UpdateDownUI("下载中，请稍侯..." + item.title, true);
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string savePath = Path.Combine(baseDir, id + ".mp4");
            // An id containing ".." or a rooted path would resolve outside the application folder;
            // the method then returns without setting e.Result, and RunWorkerCompleted shows 下载失败
            // because null is not "ok".
            if (!IsInsideFolder(baseDir, savePath))
            {
                UpdateDownUI("自动下载失败，请重试或将链接复制到浏览器中打开并下载 " + url, true);
                return;
            }
            int startstamp = CommonHelper.GetNowStamp();
            // The worker is handed over so the download can raise ProgressChanged; "ok" and
            // "wrong" get their own messages below, and any other result leaves the 下载中 text in
            // place.
            string resultstatus = CommonHelper.DownFileFromServer(url, savePath,backgroundWorker1);
            e.Result = resultstatus;
            if (resultstatus=="ok")
            {
                UpdateDownUI("下载成功，保存在 " + savePath, true);
            }else
            if (resultstatus == "wrong")
            {
                UpdateDownUI("自动下载失败，请重试或将链接复制到浏览器中打开并下载 " + url, true);
            }
            string infostr = "";
            // Size and time are measured whenever the file exists, even after a failed result, and
            // infostr stays empty if there is no file.
            if (System.IO.File.Exists(savePath))
            {
                FileInfo fi = new FileInfo(savePath);
                infostr = "size=" + CommonHelper.ConvertFileSize( fi.Length);
                // Difference of two GetNowStamp values, e.g. start 1000 and end 1012 give
                // "time=12s".
                int costTime = CommonHelper.GetNowStamp() - startstamp;
                infostr += ",time=" + costTime.ToString()+"s";
            }
             
            // Sent whatever the result was, together with the path's download type.
            CommonHelper.commonReport("finishdown2", this.wxid, item.id, infostr, resultstatus, videodowntype);
        }

        /// <summary>
        /// Adding the trailing separator stops a sibling folder from matching: for a base of
        /// C:\app, C:\app\x.mp4 passes, while C:\app2\x.mp4 and C:\app\..\x.mp4 (which normalises
        /// to C:\x.mp4) fail. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string fullPath)
        {
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Raised on the UI thread; ProgressBar.Value throws outside its default 0 to 100 range, so
        /// reported percentages must stay within it.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lbl_info.Text = e.ProgressPercentage.ToString() + "%";
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception in DoWork, or a download that did not end "ok", is not shown as 100%.
            if (e.Error != null || (string)e.Result != "ok")
            {
                lbl_info.Text = "下载失败";
                return;
            }
            // Forced to 100 on success, whatever percentage was reported last.
            lbl_info.Text = "100%";
            progressBar1.Value = 100;
        }
        
        /// <summary>
        /// The reply is split on "^98^" into info, url and saveid; fewer than three non-empty
        /// pieces throw, which timer1_Tick swallows. It writes controls directly, so it must run on
        /// the UI thread, as the Forms timer's Tick does. It returns "wait,wait" when throttled and
        /// "" otherwise.
        /// </summary>
        public string GetUrlRemote(string wxid)
        {
            int nowstamp = TimeHelper.GetNowStampInt();
            if(nowstamp - this.lastrefreshStamp < 3)
            {
                return "wait,wait";
            }
            this.lastrefreshStamp = nowstamp;
            string result = CommonHelper.GetSelfUrlTxt(TotalConfig.mainHost+"/sphloopCheck/?wxid=" + wxid,true);
            var res = result.Split(new string[] { "^98^" }, StringSplitOptions.RemoveEmptyEntries);
            string info = res[0];
            string url = res[1];
            string saveid = res[2];
            this.txb_info.Text = info;
            if (url.Length > 10)
            {
                this.videoDownUrl = url;
                this.videoSaveId = saveid;
                this.btn_video.Visible = true;
            }else
            {
                this.videoDownUrl = "";
                this.videoSaveId = "";
                this.btn_video.Visible = false;
            }
            return "";
        }
        /// <summary>
        /// Same throttle and request as GetUrlRemote, but it returns the raw reply without parsing
        /// it or touching controls.
        /// </summary>
        public string GetDownInfoRemote(string wxid)
        {
            int nowstamp = TimeHelper.GetNowStampInt();
            if (nowstamp - this.lastrefreshStamp < 3)
            {
                return "wait,wait";
            }
            this.lastrefreshStamp = nowstamp;
            return CommonHelper.GetSelfUrlTxt(TotalConfig.mainHost + "/sphloopCheck/?wxid=" + wxid, true); 
        }
        /// <summary>
        /// Called back by LoginForm; any string other than "loginsuccess" is ignored. On success
        /// the form is closed and disposed, the login button is locked, and the bot details are
        /// fetched.
        /// </summary>
        public void loginResult(string resultstr)
        {
            if(resultstr == "loginsuccess")
            {
                this.loginform.Close();
                this.loginform.Dispose();
                this.btn_login.Enabled = false;
                this.btn_login.Text = "已登录";
                GetImgInfo();
            }
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            if(this.loginform==null || this.loginform.IsDisposed)
            {
                this.loginform = new LoginForm();
                this.loginform.callback = this.loginResult;
                this.loginform.Show();
            }else
            {
                this.loginform.Show();
            }
        }
        /// <summary>
        /// 获取机器人微信二维码
        /// </summary>
        /// <returns></returns>
        public void GetImgInfo()
        {
            try
            {
                string url = TotalConfig.mainHost + "/SphArg/";
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic["type"] = "getimginfo";
                string result = CommonHelper.POSTSelfUrlJSON(url, dic, true);
                var ags = result.Split(new String[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
                string botwxid = ags[0];
                string wxnick = ags[1];
                string imgurl = ags[2];
                this.txb_wxid.Text = botwxid;
                this.lbl_imginfo.Text = wxnick;
                WebClient mywebclient = new WebClient();
                pictureBox1.Image = Image.FromStream(mywebclient.OpenRead(imgurl)); //远程获取图像
                if (botwxid.Length > 0)
                {
                    this.panel1.Visible = true;
                }
            }
            catch 
            {
            }

        }

        /// <summary>
        /// Same reuse rule as the login form: a new window is made only when none exists or the old
        /// one was disposed.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if(this.buyform == null || this.buyform.IsDisposed)
            {
                this.buyform = new buyForm();
            }
            this.buyform.Show();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // wxid is stored before the checks, and the polling timer starts even when the later
            // login check fails.
            this.wxid = this.txb_wxid.Text;
            if(this.wxid.Length < 3)
            {
                MessageBox.Show("请先填写微信id");
                return;
            }
            this.timer1.Start();
            if (TotalConfig.jwt.Length < 10)
            {
                MessageBox.Show("请先登录");
                return;
            }
            // Skipped silently when the previous refresh was less than 3 stamp units ago.
            int nowstamp = TimeHelper.GetNowStampInt();
            if (nowstamp - this.lastrefreshStamp < 3)
            {
                return;
            }
            try
            {
                this.lastrefreshStamp = nowstamp; //避免刷新太快
                // Any exception from the request or parsing in BindUI ends up in the catch below.
                BindUI();
            }
            catch (Exception)
            {
                MessageBox.Show("网络出错了，请重试刷新");
                 
            }
        }
        /// <summary>
        /// 获取下载列表
        /// </summary>
        private void BindUI()
        {
            // The whole list is rebuilt from the server's JSON on each call, and the old rows are
            // cleared first.
            string result = CommonHelper.GetSelfUrlTxt(TotalConfig.mainHost + "/sphgetdowninfo/", true);
            UserAllInfo model = JsonConvert.DeserializeObject<UserAllInfo>(result);
            this.lbl_userinfo.Text = model.userinfo.showinfo;
            DataGridView dg = this.dataGridView1;
            dg.Rows.Clear();
             
            int rowj = 0;
            foreach (VideolistItem item in model.videolist)
            {
                rowj++;
                DataGridViewRow row = new DataGridViewRow();
                foreach (DataGridViewColumn column1 in dataGridView1.Columns)
                {
                    // Cells are cloned from each column's template in column order, so index 2 is
                    // a link cell matching the status column.
                    row.Cells.Add(column1.CellTemplate.Clone() as DataGridViewCell);
                }
                row.Cells[0].Value = item.title;
                row.Cells[1].Value = item.addtime;
                string itemstatus = item.status;
                string showstr = "";
                // Only "fillurl" shows 下载, which is the one status dataGridView1_CellContentClick
                // acts on; unknown statuses show 出错了.
                if (itemstatus == "fillurl")
                    showstr = "下载";
                else if (itemstatus == "tolimit")
                    showstr = "达到上限";
                else if (itemstatus == "wait")
                    showstr = "等待";
                else
                    showstr = "出错了";
                row.Cells[2].Value = showstr;
                // Read back by dataGridView1_CellContentClick to find the item behind a clicked
                // link.
                row.Tag = item;
                dg.Rows.Add(row);
            }
        }

        /// <summary>
        /// 定时检查是否有可下载的视频，失败的检查直接忽略
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs every 10000 ms once button1_Click_1 has started the timer, and the shared
                // throttle can still turn a tick into a no-op.
                GetUrlRemote(this.wxid);
            }
            catch
            {
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string result = CommonHelper.ConvertFileSize(27145270);
            txb_info.Text = result;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the status column of data rows counts; the header row has index -1.
            if (e.ColumnIndex != 2 || e.RowIndex < 0)
            {
                return;
            }
            // Clicks during a running download are dropped rather than queued.
            if (backgroundWorker1.IsBusy)
            {
                return;
            }
            if(e.ColumnIndex == 2)
            {
                VideolistItem item = dataGridView1.Rows[e.RowIndex].Tag as VideolistItem;
                if (item == null || item.status != "fillurl")
                {
                    return;
                }
                // The grid path downloads from the item's own address, not from videoDownUrl.
                string downUrl = item.DownloadAddress;
                DownArgs ag = new DownArgs();
                ag.mediatype = "video";
                ag.url = downUrl;
                ag.videodowntype = "newsph";
                ag.savename = item.id;
                ag.videoItem = item;
                backgroundWorker1.RunWorkerAsync(ag);
            }
        }

        private void btn_savewxid_Click(object sender, EventArgs e)
        {
            // The trimmed id is checked and sent; this.wxid is not updated here, only by
            // button1_Click_1.
            if(this.txb_wxid.Text.Trim().Length < 3)
            {
                MessageBox.Show("微信id不正确");
                return;
            }

            if(TotalConfig.jwt.Length < 3)
            {
                MessageBox.Show("登录信息不正确，请重新登录");
                return;
            }
            string url = TotalConfig.mainHost + "/sphpostdata/";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["type"] = "setwxid";
            dic["jwt"] = TotalConfig.jwt;
            dic["wxid"] = this.txb_wxid.Text.Trim();
            string result = CommonHelper.POSTSelfUrlJSON(url, dic, true);
            // Only the exact reply "ok" counts as saved, and it also reveals the bot panel.
            if (result=="ok")
            {
                this.lbl_savewxid.Text = "保存成功";
                this.panel1.Visible = true;
            }else
                this.lbl_savewxid.Text = "保存失败";
        }
    }


}
