/*
 * Tests the client program as a whole: startup through the login form, login checks and remembered
 * accounts, falling back across three server addresses, calls through a configured HTTP proxy,
 * moving between areas, and the program-wide error message. Tests start the program through Ui, or
 * through its real entry point on a separate STA thread, and answer its forms and message boxes
 * through queued expectations. Server addresses, Main.ProxyDictionaryInfo and PATH are
 * process-wide, so each test that changes them puts them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Thesis.Client;
using Thesis.Client.Menu;
using Thesis.Client.Unit;
using Thesis.Client.Win;
using Xunit;

namespace Thesis.Tests
{
    [Collection("client")]
    public class ClientTests
    {
        readonly ServerFixture _server;

        /// <summary>
        /// Ui.Reset clears expectations left over from the previous test in the collection.
        /// </summary>
        public ClientTests(ServerFixture server)
        {
            _server = server;
            Ui.Reset();
        }

        [Fact]
        public void Start_ShowsTheLoginFirstAndExitEndsTheProgram()
        {
            // Records whether the login form was already visible when the handler ran, that is,
            // shown before the main form.
            bool loginShown = false;
            Ui.Expect<Login>(login =>
            {
                loginShown = login.Visible;
                Ui.Click(Ui.Field<Button>(login, "buttonExit"));
            });
            // Exit on the login form must close the program, so the main form returned here is
            // already disposed.
            Main main = Ui.Start();
            Assert.True(loginShown);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void Login_OpensTheCheckAreaWithTheUsersPrices()
        {
            Main main = Ui.StartAndLogin("lisi", "654321");
            try
            {
                Assert.Equal("1002", Main.Nick_id);
                Assert.Equal("- 中期检测 -", main.contentCtrl.labelForControlName.Text);
                CheckManualMiddle middle = Ui.Page<CheckManualMiddle>(main);
                Assert.Equal("(价格:每千字0.7元)", Ui.Field<Label>(middle, "labPP").Text);
                Assert.Equal("(价格:每千字4元)", Ui.Field<Label>(middle, "labTURUK").Text);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void Login_RefusesAnEmptyOrWrongAccountAndStaysOpen()
        {
            var login = new Login();
            login.Show();
            var account = Ui.Field<ComboBox>(login, "comboBoxADAccount");
            var password = Ui.Field<TextBox>(login, "textBoxPassword");
            var button = Ui.Field<Button>(login, "buttonLogin");
            // An empty account is refused first, even though a password is filled in.
            Ui.Type(account, "");
            password.Text = "x";
            Ui.ExpectMessage();
            Ui.Click(button);
            Ui.Type(account, "lisi");
            password.Text = "";
            Ui.ExpectMessage();
            Ui.Click(button);
            // An account and password that are filled in but wrong reach the server and get the
            // failure message.
            password.Text = "wrong";
            Ui.ExpectMessage();
            Ui.Click(button);
            // All three refusals show one message each, in this order, and none of them closes the
            // form or leaves the button disabled.
            Assert.Equal(new[] { "请输入正确的登录账号！", "请输入正确的登录密码！", "登录失败，请确认账号或密码是否正确。" }, Ui.TakeMessages());
            Assert.False(login.IsDisposed);
            Assert.Equal(DialogResult.None, login.DialogResult);
            Assert.True(button.Enabled);
            login.Close();
        }

        [Fact]
        public void Login_RemembersTheAccountAndPasswordForTheNextStart()
        {
            // Two logins in turn: the last one becomes the default and the first stays in the
            // account list.
            Ui.StartAndLogin("wangwu", "111111").Close();
            Ui.StartAndLogin("lisi", "654321").Close();

            var login = new Login();
            login.Show();
            var account = Ui.Field<ComboBox>(login, "comboBoxADAccount");
            Assert.Equal("lisi", account.Text);
            Assert.Equal("654321", Ui.Field<TextBox>(login, "textBoxPassword").Text);
            Assert.Contains("wangwu", account.Items.Cast<string>());
            // Choosing a saved account in the list fills in the password stored for it.
            account.SelectedItem = "wangwu";
            Assert.Equal("111111", Ui.Field<TextBox>(login, "textBoxPassword").Text);
            login.Close();
        }

        [Fact]
        public void Login_FallsBackToSecondDomainThenDirectIp()
        {
            // A free port with nothing listening on it makes an address that refuses connections.
            string dead = "127.0.0.1:" + ServerFixture.FreePort();
            ServerFixture.SetAddresses(dead, dead, _server.Address);
            try
            {
                Ui.StartAndLogin("lisi", "654321").Close();
                // Both domain addresses fail, so the login succeeds only through the third, direct
                // address, and the flag records that.
                Assert.Equal(ProxyFactory.ServerIpFlag.DirectIp, ProxyFactory.ServerFlag);
                Assert.Equal("1002", Main.Nick_id);

                // With all three addresses dead the login fails with a single message and the form
                // stays open.
                ServerFixture.SetAddresses(dead, dead, dead);
                var login = new Login();
                login.Show();
                Ui.Type(Ui.Field<ComboBox>(login, "comboBoxADAccount"), "lisi");
                Ui.Field<TextBox>(login, "textBoxPassword").Text = "654321";
                Ui.ExpectMessage();
                Ui.Click(Ui.Field<Button>(login, "buttonLogin"));
                Assert.Single(Ui.TakeMessages());
                Assert.False(login.IsDisposed);
                login.Close();
            }
            finally
            {
                // Puts the live address back in all three places for the tests that follow.
                ServerFixture.SetAddresses(_server.Address, _server.Address, _server.Address);
            }
        }

        [Fact]
        public void Proxy_CallsGoThroughTheConfiguredHttpProxy()
        {
            // The proxy gets its own free port and a directory named after it, so its config, log
            // and pid files do not clash.
            int port = ServerFixture.FreePort();
            string dir = Path.Combine(Path.GetTempPath(), "thesis-proxy-" + port);
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "tinyproxy.log");
            File.WriteAllText(Path.Combine(dir, "tinyproxy.conf"), string.Format(
                "Port {0}\nListen 127.0.0.1\nTimeout 60\nLogFile \"{1}\"\nLogLevel Info\nPidFile \"{2}\"\nMaxClients 10\nAllow 127.0.0.1\n",
                port, log, Path.Combine(dir, "tinyproxy.pid")));
            Process proxy = Process.Start(new ProcessStartInfo("tinyproxy", "-d -c " + Path.Combine(dir, "tinyproxy.conf")) { UseShellExecute = false });
            // A copy of the proxy settings, written back in the finally block because
            // Main.ProxyDictionaryInfo is shared static state.
            var saved = new Dictionary<string, string>(Main.ProxyDictionaryInfo);
            try
            {
                // Gives the proxy process a second to start listening before the client connects.
                Thread.Sleep(1000);
                Main.ProxyDictionaryInfo["IsProxy"] = "1";
                Main.ProxyDictionaryInfo["ProxyIp"] = "127.0.0.1";
                Main.ProxyDictionaryInfo["ProxyPort"] = port.ToString();
                // A WebProxy never carries requests for 127.0.0.1 or localhost: another loopback name of the server's.
                string host = ThesisServer.Host.LoopbackNames().First(name => name != "localhost");
                // Only the first address goes through a host name the proxy will carry; the other
                // two stay on the direct address.
                ServerFixture.SetAddresses(host + ":" + _server.Port, _server.Address, _server.Address);
                Ui.StartAndLogin("lisi", "654321").Close();
                Assert.Equal("1002", Main.Nick_id);
                // The log holding the service path shows the login request went through the proxy.
                Assert.Contains("/Ajax/WebServiceForThesis.asmx", File.ReadAllText(log));
            }
            finally
            {
                foreach (var item in saved) Main.ProxyDictionaryInfo[item.Key] = item.Value;
                ServerFixture.SetAddresses(_server.Address, _server.Address, _server.Address);
                // Kill ends the proxy process started for this test.
                proxy.Kill();
            }
        }

        [Fact]
        public void Navigation_OpensEachAreaAndItsPageOpensTheSite()
        {
            Main main = Ui.StartAndLogin("lisi", "654321");
            try
            {
                foreach (string screen in new[] { "CheckManualMiddle", "CheckManualOthers" })
                {
                    Ui.ClickLink(main.Controls.Find(screen, true).OfType<LinkLabel>().Single());
                    // The area's page is always the first control in the content panel.
                    Control page = main.contentCtrl.panelContent.Controls[0];
                    Assert.Equal(screen, page.GetType().Name);

                    // button1 on each check screen leads to the charge area, whose page opens the
                    // charge site with the account's nick_id.
                    Ui.Click(Ui.Field<Button>(page, "button1"));
                    Assert.Equal("- 充值加款 -", main.contentCtrl.labelForControlName.Text);
                    Assert.Single(main.Controls.Find("FundManagerCharge", true).OfType<LinkLabel>());
                    Ui.Click(Ui.Field<Button>(Ui.Page<FundManagerCharge>(main), "buttonOpen"));
                    Assert.Equal(new[] { "http://" + _server.Address + "/User/Charge.aspx?nick_id=1002" }, _server.BrowserUrls());

                    // buttonCheck returns to the check area so the screen's link can be found
                    // again.
                    Ui.Click(main.Controls.Find("buttonCheck", true).Single());
                    Ui.ClickLink(main.Controls.Find(screen, true).OfType<LinkLabel>().Single());
                    Ui.Click(Ui.Field<Button>(main.contentCtrl.panelContent.Controls[0], "button5"));
                    Assert.Equal("- 服务专区 -", main.contentCtrl.labelForControlName.Text);
                    Assert.Single(main.Controls.Find("ServicePlatformModify", true).OfType<LinkLabel>());
                    Ui.Click(Ui.Field<Button>(Ui.Page<ServicePlatformModify>(main), "buttonOpen"));
                    Assert.Equal(new[] { "http://" + _server.Address + "/User/ThesisModify.aspx?nick_id=1002" }, _server.BrowserUrls());
                    Ui.Click(main.Controls.Find("buttonCheck", true).Single());
                }
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void Errors_AHandlersExceptionShowsProgramsMessageRetryGoesOnCancelEnds()
        {
            // PATH is saved because the UI thread narrows it to stop the browser from starting.
            string path = Environment.GetEnvironmentVariable("PATH");
            int shown = 0;
            // Each click is put off by a 100 ms one-shot timer, so it runs inside the program's
            // own message loop once the form is up; shown counts how many fired.
            Action<Action<CheckManualMiddle>> clickLater = click =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    shown++;
                    click(Ui.Page<CheckManualMiddle>(Program()));
                };
                timer.Start();
            };
            Action clickTheGuideWithoutABrowser = () => clickLater(middle =>
            {
                // Only /usr/bin and /bin stay on PATH, so opening the guide fails and raises the
                // program's error message.
                Environment.SetEnvironmentVariable("PATH", "/usr/bin:/bin");
                Ui.ClickWithTheMouse(Ui.Field<Button>(middle, "button2"));
            });
            // The orders are searched while the server is still reachable; only then are the
            // addresses made dead, so the refresh of the ticked order fails.
            Action refreshWithoutTheServer = () => clickLater(middle =>
            {
                CheckScreenTests.Search(middle, "所有系统");
                string dead = "127.0.0.1:" + ServerFixture.FreePort();
                ServerFixture.SetAddresses(dead, dead, dead);
                CheckScreenTests.Tick(middle, "PR10021");
                Ui.ClickWithTheMouse(Ui.Field<Button>(middle, "buttonRefresh"));
            });
            // The program runs through its real entry point on its own thread, with every dialog
            // and message queued beforehand in the order it appears.
            var thread = new Thread(() =>
            {
                Ui.Expect<Login>(login =>
                {
                    Ui.Type(Ui.Field<ComboBox>(login, "comboBoxADAccount"), "wangwu");
                    Ui.Field<TextBox>(login, "textBoxPassword").Text = "111111";
                    Ui.Click(Ui.Field<Button>(login, "buttonLogin"));
                });
                Ui.Expect<Main>(main => clickTheGuideWithoutABrowser());
                // Retry keeps the program going, which lets the second Main expectation be met.
                Ui.ExpectMessage(DialogResult.Retry);
                Ui.Expect<Main>(main => refreshWithoutTheServer());
                // Cancel ends the program, so the entry point returns and the thread finishes.
                Ui.ExpectMessage(DialogResult.Cancel);
                typeof(Main).Assembly.EntryPoint.Invoke(null, null);
            });
            // Windows Forms needs a single-threaded apartment on the thread that runs its message
            // loop.
            thread.SetApartmentState(ApartmentState.STA);
            try
            {
                thread.Start();
                // One minute is allowed for the whole run; a program that never exits fails here.
                Assert.True(thread.Join(60000));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                ServerFixture.SetAddresses(_server.Address, _server.Address, _server.Address);
            }
            // Two firings show that both Main expectations were met and both clicks ran.
            Assert.Equal(2, shown);
            // The first message has no detail; the second includes the text of the network failure
            // between its two sentences.
            Assert.Equal(new[] { "对不起，应用程序无法连接网络服务，请稍后重试！！\r\n如果点击【取消】将退出系统\n\n",
                "对不起，应用程序无法连接网络服务，通过可插接协议访问网络期间出错时引发异常。请稍后重试！！\r\n如果点击【取消】将退出系统\n\n" }, Ui.TakeMessages());
            Assert.True(Program().IsDisposed);
        }

        static Main Program()
        {
            // Reads the static PMain property of Thesis.Client.Program through reflection to get
            // the main form the entry point created.
            return (Main)typeof(Main).Assembly.GetType("Thesis.Client.Program").GetProperty("PMain").GetValue(null);
        }
    }
}
