/*
 * Drives the login form's proxy settings, registration and forgotten-password dialogs end to end
 * through the Ui helpers. Each Ui.Expect and Ui.ExpectMessage call is made before the click or
 * link that opens the dialog, and its lambda fills and closes that dialog. Ui.TakeMessages then
 * returns the message texts in the order they appeared. The tests share the static proxy settings
 * in Main, so the proxy test saves a blank configuration again in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Thesis.Client;
using Thesis.Client.Unit;
using Thesis.Client.Win;
using Xunit;

namespace Thesis.Tests
{
    /// <summary>Login's dialogs: proxy settings, new user, forgotten password.</summary>
    [Collection("client")]
    public class DialogTests
    {
        readonly ServerFixture _server;

        /// <summary>
        /// xUnit builds a new instance for every test, so Ui.Reset runs before each one and
        /// expectations or messages from an earlier test are not carried over.
        /// </summary>
        public DialogTests(ServerFixture server)
        {
            _server = server;
            Ui.Reset();
        }

        /// <summary>
        /// Show is non-modal, so the test can go on clicking the form's controls; the caller closes
        /// it.
        /// </summary>
        static Login ShowLogin()
        {
            var login = new Login();
            login.Show();
            return login;
        }

        /// <summary>
        /// nameValues alternates control name and text, so ("a","1","b","2") sets two text boxes;
        /// an odd count indexes past the end on the last name.
        /// </summary>
        static void Fill(Form dialog, params string[] nameValues)
        {
            for (int i = 0; i < nameValues.Length; i += 2)
                Ui.Field<TextBox>(dialog, nameValues[i]).Text = nameValues[i + 1];
        }

        [Fact]
        public void SysConfig_SavedProxyIsUsedAndStaysAfterARestart()
        {
            // The settings are copied before anything changes, so the cancelled edit below can be
            // compared against them.
            var saved = new Dictionary<string, string>(Main.ProxyDictionaryInfo);
            Login login = ShowLogin();
            try
            {
                Ui.Expect<SysConfig>(dialog =>
                {
                    Fill(dialog, "textBoxProxyIp", "127.0.0.1", "textBoxProxyPort", "3128", "textBoxProxyUser", "u");
                    // The values are typed but the dialog is cancelled, so the check on the next
                    // lines expects ProxyIp to be unchanged.
                    Ui.Click(Ui.Field<Button>(dialog, "buttonCancel"));
                });
                Ui.Click(Ui.Field<Button>(login, "button1"));
                Assert.Equal(saved["ProxyIp"], Main.ProxyDictionaryInfo["ProxyIp"]);

                Ui.Expect<SysConfig>(dialog =>
                {
                    Ui.Field<CheckBox>(dialog, "checkBoxIsProxy").Checked = true;
                    // The password uses non-ASCII characters to check that it survives both
                    // building the proxy and reloading the settings.
                    Fill(dialog, "textBoxProxyIp", "127.0.0.1", "textBoxProxyPort", "3128", "textBoxProxyUser", "u", "textBoxProxyPassword", "密码");
                    Ui.Click(Ui.Field<Button>(dialog, "buttonSave"));
                });
                Ui.Click(Ui.Field<Button>(login, "button2"));
                // This holds only if both queued SysConfig dialogs were opened and answered.
                Assert.True(Ui.AllAnswered);

                var proxy = (WebProxy)ProxyFactory.GetProxy().Proxy;
                Assert.Equal(new Uri("http://127.0.0.1:3128/"), proxy.Address);
                Assert.Equal("密码", ((NetworkCredential)proxy.Credentials).Password);

                // LoadProxySetting is private and static, so it is called by reflection to read
                // the settings back as a fresh start would, without the in-memory dictionary.
                var restarted = (Dictionary<string, string>)typeof(Main).GetMethod("LoadProxySetting", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Assert.Equal(new Dictionary<string, string>
                {
                    { "IsProxy", "1" }, { "ProxyIp", "127.0.0.1" }, { "ProxyPort", "3128" }, { "ProxyUser", "u" }, { "ProxyPassword", "密码" }
                }, restarted);
            }
            finally
            {
                // This always runs, even after a failed assertion, and saves an unchecked, empty
                // proxy so later tests run without one.
                Ui.Expect<SysConfig>(dialog =>
                {
                    Ui.Field<CheckBox>(dialog, "checkBoxIsProxy").Checked = false;
                    Fill(dialog, "textBoxProxyIp", "", "textBoxProxyPort", "", "textBoxProxyUser", "", "textBoxProxyPassword", "");
                    Ui.Click(Ui.Field<Button>(dialog, "buttonSave"));
                });
                Ui.Click(Ui.Field<Button>(login, "button1"));
                login.Close();
            }
        }

        [Fact]
        public void UserRegister_ANewAccountLogsInAndAnExistingOneIsRefused()
        {
            Login login = ShowLogin();
            // One dialog takes three attempts: mismatched passwords, then an empty password, then
            // matching ones. Each attempt shows one message, which is why three ExpectMessage
            // calls follow.
            Ui.Expect<UserRegister>(dialog =>
            {
                Fill(dialog, "textBoxAccount", "zhaoliu", "textBoxPassword", "abc123", "textBoxPasswordAgain", "abc124", "textBoxEmail", "zl@example.com");
                Ui.Click(Ui.Field<Button>(dialog, "buttonRegister"));
                Fill(dialog, "textBoxPassword", "");
                Ui.Click(Ui.Field<Button>(dialog, "buttonRegister"));
                Fill(dialog, "textBoxPassword", "abc123", "textBoxPasswordAgain", "abc123");
                Ui.Click(Ui.Field<Button>(dialog, "buttonRegister"));
            });
            Ui.ExpectMessage();
            Ui.ExpectMessage();
            Ui.ExpectMessage();
            Ui.ClickLink(Ui.Field<LinkLabel>(login, "linkLabelRegister"));
            Assert.Equal(new[] { "两次输入的密码不一致！", "请填写账号、密码和邮箱！", "注册成功，请使用新账号登录。" }, Ui.TakeMessages());

            // The new account is then used to log in. An OK result and the version text confirm
            // the server accepted it.
            Ui.Type(Ui.Field<ComboBox>(login, "comboBoxADAccount"), "zhaoliu");
            Ui.Field<TextBox>(login, "textBoxPassword").Text = "abc123";
            Ui.Click(Ui.Field<Button>(login, "buttonLogin"));
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal("普通版", Main.LoginInformation.CurrentVersion);

            login = ShowLogin();
            // The account registered here already exists, so after the refusal message a second
            // expectation closes the dialog that is still open.
            Ui.Expect<UserRegister>(dialog =>
            {
                Fill(dialog, "textBoxAccount", "lisi", "textBoxPassword", "x", "textBoxPasswordAgain", "x", "textBoxEmail", "x@example.com");
                Ui.Click(Ui.Field<Button>(dialog, "buttonRegister"));
            });
            Ui.ExpectMessage();
            Ui.Expect<UserRegister>(dialog => dialog.Close());
            Ui.ClickLink(Ui.Field<LinkLabel>(login, "linkLabelRegister"));
            Assert.Equal(new[] { "该账号已被注册，请换一个账号！" }, Ui.TakeMessages());
            login.Close();
        }

        [Fact]
        public void FindPassword_AnswersWhetherTheEmailIsTheAccounts()
        {
            Login login = ShowLogin();
            // The three lookups are a missing email, an email that belongs to another account, and
            // the account's own email. Only the last one succeeds, and its message repeats the
            // address.
            Ui.Expect<FindPasswordForLogin>(dialog =>
            {
                Fill(dialog, "textBoxAccount", "lisi", "textBoxEmail", "");
                Ui.Click(Ui.Field<Button>(dialog, "buttonFind"));
                Fill(dialog, "textBoxEmail", "wangwu@example.com");
                Ui.Click(Ui.Field<Button>(dialog, "buttonFind"));
                Fill(dialog, "textBoxEmail", "lisi@example.com");
                Ui.Click(Ui.Field<Button>(dialog, "buttonFind"));
            });
            Ui.ExpectMessage();
            Ui.ExpectMessage();
            Ui.ExpectMessage();
            Ui.ClickLink(Ui.Field<LinkLabel>(login, "linkLabelFindPassword"));
            Assert.Equal(new[] { "请填写账号和注册邮箱！", "账号与邮箱不匹配，请确认后重试。", "密码已发送到您的邮箱：lisi@example.com" }, Ui.TakeMessages());
            Assert.True(Ui.AllAnswered);
            login.Close();
        }
    }
}
