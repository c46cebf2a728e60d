/*
 * Collects an account and password, posts them as a login request to the service at
 * TotalConfig.mainHost, and on an "ok^token" reply stores the token in TotalConfig.jwt and calls
 * callback with "loginsuccess". The owner must set callback before the button is clicked. Any
 * other reply is shown to the user unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace sphDown
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// 登录成功后回调主窗体
        /// </summary>
        public Action<string> callback;
        public LoginForm()
        {
            InitializeComponent();
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            // The account is checked after trimming, so a field of spaces counts as empty, but the
            // password is checked and sent exactly as typed.
            if (this.txb_account.Text.Trim().Length == 0 || this.txb_password.Text.Length == 0)
            {
                MessageBox.Show("请填写账号和密码");
                return;
            }
            string url = TotalConfig.mainHost + "/sphpostdata/";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["type"] = "login";
            dic["account"] = this.txb_account.Text.Trim();
            dic["password"] = this.txb_password.Text;
            // The reply is "ok^token" on success; anything else is shown as it is.
            string result = CommonHelper.POSTSelfUrlJSON(url, dic, false);
            // RemoveEmptyEntries drops empty pieces, so "ok^" yields one piece and "ok^a^b" yields
            // three, and both are treated as failures.
            var ags = result.Split(new String[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
            if (ags.Length == 2 && ags[0] == "ok")
            {
                TotalConfig.jwt = ags[1];
                this.callback("loginsuccess");
            }
            else
                MessageBox.Show(result);
        }
    }
}
