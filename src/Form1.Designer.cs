namespace sphDown
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btn_video = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.txb_info = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lbl_info = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lbl_imginfo = new System.Windows.Forms.Label();
            this.btn_login = new System.Windows.Forms.Button();
            this.lbl_login = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_downinfo = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.txb_wxid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewLinkColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_savewxid = new System.Windows.Forms.Button();
            this.lbl_savewxid = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl_userinfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_video
            // 
            this.btn_video.Location = new System.Drawing.Point(395, 136);
            this.btn_video.Name = "btn_video";
            this.btn_video.Size = new System.Drawing.Size(75, 23);
            this.btn_video.TabIndex = 0;
            this.btn_video.Text = "下载视频";
            this.btn_video.UseVisualStyleBackColor = true;
            this.btn_video.Visible = false;
            this.btn_video.Click += new System.EventHandler(this.btn_get_Click);
            // 
            // btn_help
            // 
            this.btn_help.Location = new System.Drawing.Point(64, 20);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(75, 23);
            this.btn_help.TabIndex = 1;
            this.btn_help.Text = "使用帮助";
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // txb_info
            // 
            this.txb_info.Location = new System.Drawing.Point(67, 437);
            this.txb_info.Multiline = true;
            this.txb_info.Name = "txb_info";
            this.txb_info.Size = new System.Drawing.Size(335, 67);
            this.txb_info.TabIndex = 3;
            this.txb_info.Text = "务必先仔细看使用帮助";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(128, 610);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = " 仅供学习研究使用 请勿用于非法用途";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lbl_info
            // 
            this.lbl_info.AutoSize = true;
            this.lbl_info.Location = new System.Drawing.Point(366, 523);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new System.Drawing.Size(0, 12);
            this.lbl_info.TabIndex = 5;
            // 
            // lbl_imginfo
            // 
            this.lbl_imginfo.AutoSize = true;
            this.lbl_imginfo.Location = new System.Drawing.Point(19, 11);
            this.lbl_imginfo.Name = "lbl_imginfo";
            this.lbl_imginfo.Size = new System.Drawing.Size(107, 12);
            this.lbl_imginfo.TabIndex = 8;
            this.lbl_imginfo.Text = "   扫码添加机器人";
            // 
            // btn_login
            // 
            this.btn_login.BackColor = System.Drawing.Color.SkyBlue;
            this.btn_login.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_login.Location = new System.Drawing.Point(67, 53);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(75, 23);
            this.btn_login.TabIndex = 13;
            this.btn_login.Text = "点此登录";
            this.btn_login.UseVisualStyleBackColor = false;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // lbl_login
            // 
            this.lbl_login.AutoSize = true;
            this.lbl_login.Location = new System.Drawing.Point(145, 25);
            this.lbl_login.Name = "lbl_login";
            this.lbl_login.Size = new System.Drawing.Size(149, 12);
            this.lbl_login.TabIndex = 14;
            this.lbl_login.Text = "一定先看帮助(随时会更新)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_imginfo);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(52, 125);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(146, 149);
            this.panel1.TabIndex = 15;
            this.panel1.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(17, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(115, 117);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_downinfo
            // 
            this.lbl_downinfo.AutoSize = true;
            this.lbl_downinfo.Location = new System.Drawing.Point(160, 541);
            this.lbl_downinfo.Name = "lbl_downinfo";
            this.lbl_downinfo.Size = new System.Drawing.Size(11, 12);
            this.lbl_downinfo.TabIndex = 16;
            this.lbl_downinfo.Text = " ";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(423, 25);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(47, 12);
            this.linkLabel1.TabIndex = 18;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "开通vip";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // txb_wxid
            // 
            this.txb_wxid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_wxid.Location = new System.Drawing.Point(162, 99);
            this.txb_wxid.Name = "txb_wxid";
            this.txb_wxid.Size = new System.Drawing.Size(107, 21);
            this.txb_wxid.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(67, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "输入你的微信id";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(219, 245);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "刷新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.title,
            this.addtime,
            this.status});
            this.dataGridView1.Location = new System.Drawing.Point(42, 280);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(444, 150);
            this.dataGridView1.TabIndex = 22;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // title
            // 
            this.title.HeaderText = "标题";
            this.title.Name = "title";
            this.title.Width = 200;
            // 
            // addtime
            // 
            this.addtime.HeaderText = "提交时间";
            this.addtime.Name = "addtime";
            this.addtime.Width = 120;
            // 
            // status
            // 
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.Width = 80;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(148, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(257, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "使用本软件的所有环节请保持用同一个微信操作";
            // 
            // btn_savewxid
            // 
            this.btn_savewxid.Location = new System.Drawing.Point(275, 99);
            this.btn_savewxid.Name = "btn_savewxid";
            this.btn_savewxid.Size = new System.Drawing.Size(75, 23);
            this.btn_savewxid.TabIndex = 25;
            this.btn_savewxid.Text = "保存";
            this.btn_savewxid.UseVisualStyleBackColor = true;
            this.btn_savewxid.Click += new System.EventHandler(this.btn_savewxid_Click);
            // 
            // lbl_savewxid
            // 
            this.lbl_savewxid.AutoSize = true;
            this.lbl_savewxid.Location = new System.Drawing.Point(357, 107);
            this.lbl_savewxid.Name = "lbl_savewxid";
            this.lbl_savewxid.Size = new System.Drawing.Size(11, 12);
            this.lbl_savewxid.TabIndex = 26;
            this.lbl_savewxid.Text = " ";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(67, 523);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(288, 10);
            this.progressBar1.TabIndex = 27;
            // 
            // lbl_userinfo
            // 
            this.lbl_userinfo.AutoSize = true;
            this.lbl_userinfo.ForeColor = System.Drawing.Color.Blue;
            this.lbl_userinfo.Location = new System.Drawing.Point(217, 210);
            this.lbl_userinfo.Name = "lbl_userinfo";
            this.lbl_userinfo.Size = new System.Drawing.Size(0, 12);
            this.lbl_userinfo.TabIndex = 28;
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 631);
            this.Controls.Add(this.lbl_userinfo);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lbl_savewxid);
            this.Controls.Add(this.btn_savewxid);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txb_wxid);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lbl_downinfo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_login);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.lbl_info);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txb_info);
            this.Controls.Add(this.btn_help);
            this.Controls.Add(this.btn_video);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "小V视频号下载 v5.2";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_video;
        private System.Windows.Forms.Button btn_help;
        private System.Windows.Forms.TextBox txb_info;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label lbl_info;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label lbl_imginfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btn_login;
        private System.Windows.Forms.Label lbl_login;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_downinfo;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TextBox txb_wxid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_savewxid;
        private System.Windows.Forms.Label lbl_savewxid;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.DataGridViewTextBoxColumn title;
        private System.Windows.Forms.DataGridViewTextBoxColumn addtime;
        private System.Windows.Forms.DataGridViewLinkColumn status;
        private System.Windows.Forms.Label lbl_userinfo;
        private System.Windows.Forms.Timer timer1;
    }
}
