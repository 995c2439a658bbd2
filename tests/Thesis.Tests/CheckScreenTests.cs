/*
 * Drives the two order-check screens of the logged-in client through their real controls and
 * checks the grids, dialogs, message boxes and browser URLs that result. Each test logs in through
 * Ui, finds a screen's private controls by field name, and fills, ticks or clicks them. The small
 * static helpers (Search, Tick, Refresh, ClickCell) are the only way the tests touch a grid, and
 * Search and Tick are reused by ClientTests. Expected dialogs and message boxes are queued on Ui
 * before the click that raises them. The fixture's browser log is read after the clicks to see
 * which addresses were opened.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Thesis.Client;
using Thesis.Client.Unit;
using Thesis.Client.Win;
using Thesis.Client.Win.CheckThesis;
using Thesis.Client.WebServiceForThesisClien;
using Xunit;

namespace Thesis.Tests
{
    /// <summary>The two check screens, after a login, against the stand-in server's data (stubs/site/App_Data).</summary>
    [Collection("client")]
    public class CheckScreenTests
    {
        /// <summary>
        /// Shared server fixture from the "client" collection; its address builds the expected
        /// download and guide URLs.
        /// </summary>
        readonly ServerFixture _server;

        public CheckScreenTests(ServerFixture server)
        {
            _server = server;
            // Runs before every test so expectations and messages left by an earlier test are not
            // consumed here.
            Ui.Reset();
        }

        static T Screen<T>(Main main) where T : UserControl
        {
            // The navigation link carries the screen type's name, and Single fails the test unless
            // exactly one such LinkLabel exists anywhere under the main form.
            Ui.ClickLink(main.Controls.Find(typeof(T).Name, true).OfType<LinkLabel>().Single());
            return Ui.Page<T>(main);
        }

        static DataGridView Grid(Control screen)
        {
            // Both check screens name their order grid with this same field, so every grid helper
            // works on either screen.
            return Ui.Field<DataGridView>(screen, "dataGridViewOtherSysOrder");
        }

        internal static void Search(Control screen, string system, int daysBack = 10)
        {
            // Setting SelectedItem only takes effect when the text is one of the combo box's
            // items, so the system names passed in must match them exactly.
            Ui.Field<ComboBox>(screen, "comboBoxOtherSysCheckForSysType").SelectedItem = system;
            // The start date is relative to now, so which orders fall inside the window depends on
            // how old the data's orders are on the day the test runs; the default looks back 10
            // days.
            Ui.Field<DateTimePicker>(screen, "dateTimePickerOtherSysCheckForStart").Value = DateTime.Now.AddDays(-daysBack);
            Ui.Click(Ui.Field<Button>(screen, "buttonOtherSysCheckForSearch"));
        }

        static string[] Column(Control screen, string column)
        {
            // Convert.ToString turns a null cell into an empty string, so the array always has one
            // entry per grid row, in the grid's display order.
            return Grid(screen).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        static DataGridViewRow Row(Control screen, string wf_id)
        {
            // Single fails if the order is missing or listed twice, which makes each lookup also
            // an assertion.
            return Grid(screen).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["wf_id"].Value == wf_id);
        }

        static void ClickCell(Control screen, DataGridViewRow row, string column)
        {
            // Raises the grid's content-click handler directly with the column and row indexes, so
            // no window, layout or mouse is involved.
            Ui.Raise(Grid(screen), "OnCellContentClick", new DataGridViewCellEventArgs(Grid(screen).Columns[column].Index, row.Index));
        }

        /// <summary>A real mouse click (xdotool) on the middle of the cell's content, handled before this returns.</summary>
        static void ClickWithTheMouse(Control screen, DataGridViewRow row, string column)
        {
            // The grid sizes its columns to their content once its window shows: let it, so that the cell is where it will be clicked.
            Settle();
            DataGridView grid = Grid(screen);
            DataGridViewCell cell = row.Cells[column];
            // GetCellDisplayRectangle gives the cell's place in grid client coordinates; the false
            // argument asks for the whole cell, not just its visible part.
            Rectangle bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, row.Index, false);
            // The target is the middle of the cell's content: for a cell at X 100 whose content
            // starts at 5 and is 40 wide, the click lands at 100 + 5 + 20 = 125. WaitForExit waits
            // for the click process, and the next Settle lets the grid handle the click.
            Ui.ClickWithTheMouse(grid, new Point(bounds.X + cell.ContentBounds.X + cell.ContentBounds.Width / 2, bounds.Y + cell.ContentBounds.Y + cell.ContentBounds.Height / 2)).WaitForExit();
            Settle();
        }

        static void Settle()
        {
            // Twenty rounds of pumping messages and sleeping 50 ms give the message loop about one
            // second.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        internal static void Tick(Control screen, params string[] wf_ids)
        {
            // Every row is written, so rows not listed are unticked; with no ids at all, every row
            // ends up unticked.
            foreach (DataGridViewRow row in Grid(screen).Rows)
                row.Cells["CheckColumn"].Value = wf_ids.Contains((string)row.Cells["wf_id"].Value);
        }

        static void Refresh(Control screen, params string[] wf_ids)
        {
            // Called with no ids, this refreshes with nothing ticked, which is how the
            // no-selection message is reached.
            Tick(screen, wf_ids);
            Ui.Click(Ui.Field<Button>(screen, "buttonRefresh"));
        }

        [Fact]
        public void Prices_FollowTheUsersEdition()
        {
            // Each entry is account, password, then the two price fragments expected for that
            // account's edition.
            foreach (var user in new[] { new[] { "zhangsan", "123456", "千字0.6", "千字2.5" }, new[] { "lisi", "654321", "千字0.7", "千字3" }, new[] { "wangwu", "111111", "千字0.8", "千字3.5" } })
            {
                LoginInfo info;
                // Logging in through the web service proxy directly skips the login form; the out
                // LoginInfo is what the screens read their prices from.
                using (WebServiceForThesis proxy = ProxyFactory.GetProxy())
                    Assert.True(proxy.LoginForAll(user[0], user[1], out info));
                Main.LoginInformation = info;
                // The screens are built fresh after LoginInformation is set, so their constructors
                // must pick up the current account's prices.
                Assert.Equal("(价格:每" + user[2] + "元)", Ui.Field<Label>(new CheckManualMiddle(), "labPP").Text);
                Assert.Equal("(价格:每" + user[3] + "元)", Ui.Field<Label>(new CheckManualOthers(), "labTURGJ").Text);
            }
            // Checked once after the loop, so it reflects the last account logged in.
            Assert.Equal("(价格:每万字3元)", Ui.Field<Label>(new CheckManualOthers(), "labWF").Text);
        }

        [Fact]
        public void Search_BySystemByScreenAndByDate()
        {
            Main main = Ui.StartAndLogin("zhangsan", "123456");
            try
            {
                CheckManualMiddle middle = Ui.Page<CheckManualMiddle>(main);
                // The expected arrays are compared in order, so the grid's row order is part of
                // what is checked.
                Search(middle, "所有系统");
                Assert.Equal(new[] { "CQ10003", "PP10001", "WP10002", "PR10006" }, Column(middle, "wf_id"));
                Search(middle, "GoCheck");
                Assert.Equal(new[] { "WP" }, Column(middle, "thesis_type"));
                // Narrowing the window to two days drops the two older orders from the first
                // result.
                Search(middle, "所有系统", 2);
                Assert.Equal(new[] { "CQ10003", "PP10001" }, Column(middle, "wf_id"));
                // A system filter combined with a short window can leave the grid with no rows,
                // and Column then returns an empty array.
                Search(middle, "Paperrater", 3);
                Assert.Empty(Column(middle, "wf_id"));

                CheckManualOthers others = Screen<CheckManualOthers>(main);
                Search(others, "所有系统");
                Assert.Equal(new[] { "TG10004", "WF10005" }, Column(others, "wf_id"));
                Search(others, "万方");
                Assert.Equal(new[] { "WF10005" }, Column(others, "wf_id"));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void Submit_EachSystemsDialogAddsAnOrder()
        {
            // A fresh temp file name keeps runs from reading each other's thesis file.
            string thesis = Path.Combine(Path.GetTempPath(), "thesis-" + Guid.NewGuid().ToString("N") + ".txt");
            // The text is 13 characters plus 1985, 1998 in all; at this account's 0.8 per thousand
            // price, the 1.60 asserted below equals two whole thousands.
            File.WriteAllText(thesis, "论文的正文，共有十五个字。" + new string('字', 1985));
            Main main = Ui.StartAndLogin("wangwu", "111111");
            try
            {
                CheckManualMiddle middle = Ui.Page<CheckManualMiddle>(main);
                // With the default system unticked, the check button has no system to use and
                // shows the message expected next.
                Ui.Field<RadioButton>(middle, "radioButtonPaperpass").Checked = false;
                Ui.ExpectMessage();
                Ui.Click(Ui.Field<Button>(middle, "buttonOtherSysChecForCheck"));
                Assert.Equal(new[] { "未选择要进行论文检测系统类型，请选择检测系统类型！" }, Ui.TakeMessages());

                // The dialog is submitted three times: with only the file it asks for a title,
                // with a title it asks for an author, and with both it adds the order.
                Ui.Expect<PaperPass>(dialog =>
                {
                    Ui.Field<TextBox>(dialog, "textBoxFile").Text = thesis;
                    Ui.Click(Ui.Field<Button>(dialog, "buttonSubmit"));
                    Ui.Field<TextBox>(dialog, "textBoxTitle").Text = "PP 论文";
                    Ui.Click(Ui.Field<Button>(dialog, "buttonSubmit"));
                    Ui.Field<TextBox>(dialog, "textBoxAuthor").Text = "王五";
                    Ui.Click(Ui.Field<Button>(dialog, "buttonSubmit"));
                });
                // These two queued messages are answered by the dialog's title and author prompts,
                // not by the main screen.
                Ui.ExpectMessage();
                Ui.ExpectMessage();
                Ui.Field<RadioButton>(middle, "radioButtonPaperpass").Checked = true;
                Ui.Click(Ui.Field<Button>(middle, "buttonOtherSysChecForCheck"));
                Assert.Equal(new[] { "请输入论文题目！", "请输入作者！" }, Ui.TakeMessages());
                // The order is found by its title, which is shown in the zhanghao_bz column.
                DataGridViewRow order = Grid(middle).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["zhanghao_bz"].Value == "PP 论文");
                Assert.Equal("已提交，正在检测", order.Cells["check_status"].Value);
                Assert.Equal("1.60", order.Cells["money"].Value);

                // Each radio button must open its own dialog class; Submit checks the type, fills
                // the dialog and checks that the new order is listed.
                Submit(middle, "radioButtonWeipu", typeof(WP));
                Submit(middle, "radioButtonPaperrater", typeof(PaperRate));
                Submit(middle, "rbTurnitinUK", typeof(TurnitinUK));
                Submit(middle, "radioButtonCqvip", typeof(CQVIP));
                CheckManualOthers others = Screen<CheckManualOthers>(main);
                Submit(others, "radioButtonWanfang", typeof(WanFang));
                // A WanFang order is listed as finished with a report link right after submitting,
                // unlike the PaperPass order above.
                DataGridViewRow wanfang = Grid(others).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["zhanghao_bz"].Value == "WanFang 论文");
                Assert.Equal(new[] { "检测完成", "报告下载" }, new[] { wanfang.Cells["check_status"].Value, wanfang.Cells["id"].Value });
                Submit(others, "rbNoPick", typeof(ZhongNan));
                Submit(others, "rbTurnitin", typeof(Turnitin));
            }
            finally
            {
                main.Close();
            }
        }

        void Submit(Control screen, string radio, Type dialogType)
        {
            Ui.Expect<CheckThesisDialog>(dialog =>
            {
                // Every system dialog derives from CheckThesisDialog, so this handler catches any
                // of them and then insists on the exact class.
                Assert.Equal(dialogType, dialog.GetType());
                Ui.Field<TextBox>(dialog, "textBoxTitle").Text = dialogType.Name + " 论文";
                Ui.Field<TextBox>(dialog, "textBoxAuthor").Text = "王五";
                // Any existing file will do as the thesis here; the repository README is used.
                Ui.Field<TextBox>(dialog, "textBoxFile").Text = Path.Combine(ServerFixture.Root, "README.md");
                Ui.Click(Ui.Field<Button>(dialog, "buttonSubmit"));
            });
            Ui.Field<RadioButton>(screen, radio).Checked = true;
            Ui.Click(Ui.Field<Button>(screen, "buttonOtherSysChecForCheck"));
            // Fails if a queued dialog or message was never shown, for example when the radio
            // button opened no dialog.
            Assert.True(Ui.AllAnswered);
            Assert.Contains(dialogType.Name + " 论文", Column(screen, "zhanghao_bz"));
        }

        static void EnterValidateCode(string code)
        {
            Ui.Expect<InputTradePass>(dialog =>
            {
                Ui.Field<TextBox>(dialog, "textBoxValidateCode").Text = code;
                Ui.Click(Ui.Field<Button>(dialog, "buttonOK"));
            });
        }

        [Fact]
        public void RefreshStatus_ChecksTickedOrdersAndAsksForTheValidateCode()
        {
            Main main = Ui.StartAndLogin("zhangsan", "123456");
            try
            {
                CheckManualMiddle middle = Ui.Page<CheckManualMiddle>(main);
                Search(middle, "所有系统");
                // Queued before the refresh, because the refresh with nothing ticked shows it.
                Ui.ExpectMessage();
                Refresh(middle);
                Assert.Equal(new[] { "请至少选择一行进行刷新状态" }, Ui.TakeMessages());

                // Cancelling the validate-code dialog still lets the refresh run: the PaperPass
                // order updates while the 维普网 order stays pending.
                Ui.Expect<InputTradePass>(dialog => Ui.Click(Ui.Field<Button>(dialog, "buttonCancel")));
                Ui.ExpectMessage();
                Refresh(middle, "PP10001", "WP10002");
                Assert.Equal(new[] { "尚未登录维普网，请再次刷新状态并输入验证码" }, Ui.TakeMessages());
                Assert.Equal("检测完成", Row(middle, "PP10001").Cells["check_status"].Value);
                Assert.Equal("报告下载", Row(middle, "PP10001").Cells["id"].Value);
                Assert.Equal("已提交，正在检测", Row(middle, "WP10002").Cells["check_status"].Value);

                EnterValidateCode("8a3k");
                // With the code given, the pending order completes, and a failed order gets an
                // empty report cell instead of a link.
                Refresh(middle, "WP10002", "PR10006");
                Assert.Equal(new[] { "检测完成", "报告下载" }, new[] { Row(middle, "WP10002").Cells["check_status"].Value, Row(middle, "WP10002").Cells["id"].Value });
                Assert.Equal(new[] { "检测失败", "" }, new[] { Row(middle, "PR10006").Cells["check_status"].Value, Row(middle, "PR10006").Cells["id"].Value });

                // A CQVIP order alone is checked at 维普网 too, so it asks for the validate code.
                EnterValidateCode("5t7w");
                Refresh(middle, "CQ10003");
                Assert.True(Ui.AllAnswered);
                Assert.Equal(new[] { "检测完成", "报告下载" }, new[] { Row(middle, "CQ10003").Cells["check_status"].Value, Row(middle, "CQ10003").Cells["id"].Value });

                CheckManualOthers others = Screen<CheckManualOthers>(main);
                Search(others, "所有系统");
                // On this screen the status changes at once, but the report link shows up only
                // after the grid is searched again.
                Refresh(others, "TG10004");
                Assert.Equal("检测完成", Row(others, "TG10004").Cells["check_status"].Value);
                Search(others, "所有系统");
                Assert.Equal("报告下载", Row(others, "TG10004").Cells["id"].Value);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void Download_OpensTheReportAndTheOriginalInTheBrowser()
        {
            Main main = Ui.StartAndLogin("lisi", "654321");
            // Report and original-text URLs point at the fixture's host and port.
            string site = "http://" + _server.Address;
            try
            {
                CheckManualMiddle middle = Ui.Page<CheckManualMiddle>(main);
                Search(middle, "所有系统");
                // These two orders need a refresh before their report cells hold download links.
                Refresh(middle, "PP10011", "TU10013");
                ClickCell(middle, Row(middle, "PP10011"), "id");
                // The original-text column is clicked with a real mouse; the other cells are
                // clicked by raising the event.
                ClickWithTheMouse(middle, Row(middle, "PP10011"), "yuanwen_dl");
                ClickCell(middle, Row(middle, "TU10013"), "id");
                // This code is entered in the dialog that the WP10015 report click opens, and it
                // ends up as the ValidateCode parameter of that URL.
                EnterValidateCode("8a3k");
                ClickCell(middle, Row(middle, "WP10015"), "id");
                ClickCell(middle, Row(middle, "PR10012"), "id");
                // Each URL is written by its own browser process, so they may arrive in any order.
                Assert.Equal(new[]
                {
                    site + "/Ajax/PaperRateDownload.ashx?FileName=PR10012",
                    site + "/Ajax/WPDownload.ashx?FileName=WP10015&ValidateCode=8a3k",
                    site + "/yuanwen/100011.txt",
                    site + "/yuanwen/TU10013_report.txt",
                    "http://www.buchaoxi.com/lunwenxt/RarView.aspx?REPORTNAME=PP10011.pdf"
                }, _server.BrowserUrls().OrderBy(url => url, StringComparer.Ordinal));
                // Downloads the opened files to check their content as well as their addresses.
                var web = new WebClient { Encoding = Encoding.UTF8 };
                Assert.Equal("农村电商近年来发展迅速，带动了农产品销售。", web.DownloadString(site + "/yuanwen/100011.txt"));
                Assert.Contains("检测系统: TURNITINUK", web.DownloadString(site + "/yuanwen/TU10013_report.txt"));

                CheckManualOthers others = Screen<CheckManualOthers>(main);
                Search(others, "所有系统");
                Refresh(others, "ZN10014");
                ClickCell(others, Row(others, "ZN10014"), "id");
                ClickCell(others, Row(others, "WF10016"), "id");
                ClickWithTheMouse(others, Row(others, "WF10016"), "yuanwen_dl");
                // Only the three URLs opened since the first check are expected, so each
                // BrowserUrls call lists just the addresses recorded since the previous call.
                Assert.Equal(new[] { site + "/Download.aspx?WF10016&nick_id=1002&tid1=100016", site + "/yuanwen/100016.txt", site + "/yuanwen/ZN10014_report.txt" },
                    _server.BrowserUrls().OrderBy(url => url, StringComparer.Ordinal));
                Assert.Contains("订单号: 100014", web.DownloadString(site + "/yuanwen/ZN10014_report.txt"));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void GuideButton_OpensTheGuideOnBothScreens()
        {
            Main main = Ui.StartAndLogin("wangwu", "111111");
            try
            {
                Ui.Click(Ui.Field<Button>(Ui.Page<CheckManualMiddle>(main), "button2"));
                Ui.Click(Ui.Field<Button>(Screen<CheckManualOthers>(main), "button2"));
                // Both screens' guide buttons must open this same archive on the server, one
                // browser launch each.
                string guide = "http://" + _server.Address + "/Down/cnki/秘籍指导.zip";
                Assert.Equal(new[] { guide, guide }, _server.BrowserUrls());
            }
            finally
            {
                main.Close();
            }
        }
    }
}
