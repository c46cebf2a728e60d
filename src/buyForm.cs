using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace sphDown
{
    public partial class buyForm : Form
    {
        public buyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取开通vip的说明和付款二维码
        /// </summary>
        private void buyForm_Load(object sender, EventArgs e)
        {
            try
            {
                string url = TotalConfig.mainHost + "/SphArg/";
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic["type"] = "getbuyinfo";
                string result = CommonHelper.POSTSelfUrlJSON(url, dic, true);
                // The reply is expected as "text^imageurl"; a reply without "^" stays in the label
                // as it is and the image is left empty.
                var ags = result.Split(new String[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
                this.lbl_buyinfo.Text = ags[0];
                string imgurl = ags[1];
                WebClient mywebclient = new WebClient();
                pictureBox1.Image = Image.FromStream(mywebclient.OpenRead(imgurl)); //远程获取图像
            }
            catch
            {
            }
        }
    }
}
