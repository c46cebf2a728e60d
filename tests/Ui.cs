using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace sphDown.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: their controls, their events, their message boxes.
    /// </summary>
    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object owner, string name)
        {
            var field = owner.GetType().GetField(name, Any);
            if (field != null)
            {
                return (T)field.GetValue(owner);
            }
            return (T)owner.GetType().GetProperty(name, Any).GetValue(owner);
        }

        /// <summary>
        /// Raises a control's event through its protected On... method, as a click by the user does.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs args)
        {
            control.GetType().GetMethod(onMethod, Any).Invoke(control, new object[] { args });
        }

        public static void Pump(Func<bool> until, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!until())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs act, waits for the message box that it shows, closes it and returns its text.
        /// </summary>
        public static string MessageFrom(Action act)
        {
            string text = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    text = Get<string>(box, "msgbox_text");
                    box.Close();
                }
            };
            timer.Start();
            act();
            Pump(() => text != null, 10);
            timer.Dispose();
            return text;
        }

        /// <summary>
        /// Opens the main window and logs in through 点此登录 with the given account.
        /// </summary>
        public static Form1 LoggedIn(string account, string password)
        {
            var form = new Form1();
            form.Show();
            Get<Button>(form, "btn_login").PerformClick();
            LoginForm login = Get<LoginForm>(form, "loginform");
            Get<TextBox>(login, "txb_account").Text = account;
            Get<TextBox>(login, "txb_password").Text = password;
            Get<Button>(login, "btn_login").PerformClick();
            return form;
        }
    }
}
