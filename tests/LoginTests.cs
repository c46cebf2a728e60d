using System.Windows.Forms;
using Xunit;

namespace sphDown.Tests
{
    /// <summary>
    /// Checks the login window and the VIP window against the test service: a good login, refusals
    /// for an empty field and a wrong password, and the offer shown once logged in.
    /// </summary>
    [Collection("stub")]
    public class LoginTests
    {
        readonly StubService stub;

        public LoginTests(StubService stub)
        {
            this.stub = stub;
            stub.Reset();
        }

        [Fact]
        public void LoginWithTheDataAccountClosesTheWindowAndShowsTheBot()
        {
            using (Form1 form = Ui.LoggedIn(stub.Account, stub.Password))
            {
                // A successful login leaves the service's 32-character token in TotalConfig.jwt.
                Assert.Equal(32, TotalConfig.jwt.Length);
                Assert.True(Ui.Get<LoginForm>(form, "loginform").IsDisposed);
                Assert.Equal("已登录", Ui.Get<Button>(form, "btn_login").Text);
                Assert.True(Ui.Get<Panel>(form, "panel1").Visible);
                Assert.Equal((string)stub.Data["bot"]["nick"], Ui.Get<Label>(form, "lbl_imginfo").Text);
            }
        }

        [Fact]
        public void LoginIsRefusedForAnEmptyFieldAndForAWrongPassword()
        {
            Form1 form = null;
            // form is assigned inside the lambda so the window from the empty-password attempt can
            // still be inspected after its message box closes.
            Assert.Equal("请填写账号和密码", Ui.MessageFrom(() => form = Ui.LoggedIn(stub.Account, "")));
            // A wrong password shows the raw reply, fail^ prefix included, because LoginForm only
            // splits the reply to look for ok.
            Assert.Equal("fail^账号或密码不正确", Ui.MessageFrom(() => Ui.LoggedIn(stub.Account, stub.Password + "x").Dispose()));
            Assert.Equal("", TotalConfig.jwt);
            Assert.Equal("点此登录", Ui.Get<Button>(form, "btn_login").Text);
            // A refused login leaves the login window open, unlike the success case where it is
            // disposed.
            Assert.False(Ui.Get<LoginForm>(form, "loginform").IsDisposed);
            form.Dispose();
        }

        [Fact]
        public void VipWindowShowsTheOfferOnceLoggedIn()
        {
            using (var loggedOut = new buyForm())
            {
                loggedOut.Show();
                // Logged out, the label carries the first ^ piece of the service's reply.
                Assert.Equal("请先登录", Ui.Get<Label>(loggedOut, "lbl_buyinfo").Text);
            }
            using (Form1 form = Ui.LoggedIn(stub.Account, stub.Password))
            {
                Ui.Raise(Ui.Get<LinkLabel>(form, "linkLabel1"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                buyForm buy = Ui.Get<buyForm>(form, "buyform");
                Assert.Equal((string)stub.Data["offer"], Ui.Get<Label>(buy, "lbl_buyinfo").Text);
                Assert.NotNull(Ui.Get<PictureBox>(buy, "pictureBox1").Image);
            }
        }
    }
}
