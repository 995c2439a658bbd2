/*
 * Lets the user see per-service prices, open a submit dialog for one checking service, list their
 * orders for a date range, refresh the status of ticked orders and open report or original-file
 * downloads in the browser. The constructor builds the designer controls first, and then
 * initPageControl fills the price labels from Main.LoginInformation and hooks the grid's binding
 * event. The search handler binds the service's order table to the grid. The binding handler,
 * RefreshStatus and the cell-click handler then all read and rewrite the same row cells, chiefly
 * check_status, wf_id and the id link text. buttonRefresh_Click clears isNeedInputWPValidateCode,
 * lets GetCheckedRow raise it, and uses it to decide whether to ask for a code before calling
 * RefreshStatus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Diagnostics;
using System.Data;
using Thesis.Client.Properties;
using Thesis.Client.Unit;
using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client.Win
{
    /// <summary>
    /// Order screen for outside checking services. It shows per-service prices, submits theses
    /// through per-service dialogs, lists orders by service and date, refreshes the status of
    /// ticked rows and opens report or original downloads in the browser.
    /// </summary>
    public class CheckManualOthers : UserControl
    {
    
        private static int xt_bz;
        /// <summary>
        /// Set by GetCheckedRow when a ticked WP order still needs a status refresh.
        /// </summary>
        private bool isNeedInputWPValidateCode = false;

        /// <summary>
        /// Designer component container. Dispose releases it when it is not null, but
        /// InitializeComponent as written never assigns it, so it stays null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Top strip docked at the top, 255 pixels high. It holds every button, radio, label,
        /// picker and combo, and the grid fills the space below it.
        /// </summary>
        private Panel panel13;
        /// <summary>
        /// Radio with Tag 5, which makes the submit handler take case 5. The designer creates it
        /// disabled, so it can only be checked from code.
        /// </summary>
        private RadioButton rbNoPick;
        private Button buttonRefresh;
        private DateTimePicker dateTimePickerOtherSysCheckForEnd;
        private Button buttonOtherSysChecForCheck;
        private Label label9;
        private DateTimePicker dateTimePickerOtherSysCheckForStart;
        /// <summary>
        /// Radio with Tag 1 for case 1. It starts checked, so pressing submit without touching the
        /// radios opens the case 1 dialog.
        /// </summary>
        private RadioButton radioButtonWanfang;
        private Label label8;
        private Button buttonOtherSysCheckForSearch;
        private ComboBox comboBoxOtherSysCheckForOrderStatus;
        private Label label7;
        /// <summary>
        /// Service filter for the order search. Its displayed text is mapped to a service code in
        /// buttonOtherSysCheckForSearch_Click, so renaming an item changes what is searched.
        /// </summary>
        private ComboBox comboBoxOtherSysCheckForSysType;
        private Label label6;
        /// <summary>
        /// Hidden order-number box. The user cannot type into it, yet its text is still sent to
        /// GetOrderList as both order parameters.
        /// </summary>
        private TextBox textBoxOtherSysCheckForOrderNumber;
        private Label label5;
        /// <summary>
        /// Order list. Users cannot add, delete or resize rows, and selection is by cell, so
        /// ticking a box is a cell edit; this is why ticks are read through EditedFormattedValue.
        /// </summary>
        private DataGridView dataGridViewOtherSysOrder;
        private UserControlDownloadReport userControlDownloadReport1;
        private GroupBox groupBox1;
        /// <summary>
        /// Radio with Tag 6. It has no Click handler. Because it sits in the same panel as the
        /// other radios, checking it unchecks them automatically.
        /// </summary>
        private RadioButton rbTurnitin;
        private PictureBox pictureBox1;
        private Button button2;
        private Button button1;
        /// <summary>
        /// Price labels for the three services. The designer text is only a placeholder, and
        /// initPageControl replaces it from the price table.
        /// </summary>
        private Label labTURGJ;
        private Label labBCX;
        private Label labWF;
        /// <summary>
        /// Shown as 查询结果 but wired to buttonRefresh_Click, so it refreshes the ticked rows in the
        /// same way as buttonRefresh.
        /// </summary>
        private Button button3;
        /// <summary>
        /// Second submit button, wired to the same handler as buttonOtherSysChecForCheck.
        /// </summary>
        private Button button4;
        private Button button5;
        /// <summary>
        /// Unbound tick column. Its values live only in the grid rows, so every new search rebuilds
        /// the rows and clears all ticks.
        /// </summary>
        private DataGridViewCheckBoxColumn CheckColumn;
        private DataGridViewTextBoxColumn thesis_type;
        /// <summary>
        /// Bound to the data column status, not check_status. The code addresses it by its Name,
        /// check_status, and writes refreshed statuses into it directly.
        /// </summary>
        private DataGridViewTextBoxColumn check_status;
        /// <summary>
        /// Hidden order id from the service. It is the key for every status call and for most
        /// report URLs, and a WP refresh can overwrite it with a new id.
        /// </summary>
        private DataGridViewTextBoxColumn wf_id;
        private DataGridViewTextBoxColumn money;
        private DataGridViewTextBoxColumn zhanghao_bz;
        private DataGridViewTextBoxColumn time;
        /// <summary>
        /// Hidden file name that forms the last part of most original-file URLs.
        /// </summary>
        private DataGridViewTextBoxColumn yuanwen;
        /// <summary>
        /// Link column for the original file. Its designer NullValue is 下载, and the binding handler
        /// also writes that text into every row.
        /// </summary>
        private DataGridViewLinkColumn yuanwen_dl;
        /// <summary>
        /// Unbound link column for the report. Code writes its text: 报告下载 for finished rows and
        /// empty otherwise. The click handler tests for its Name, id.
        /// </summary>
        private DataGridViewLinkColumn id;
        /// <summary>
        /// Visible order number. For WP rows it also names the original file once trailing commas
        /// are cut.
        /// </summary>
        private DataGridViewTextBoxColumn tid;
        /// <summary>
        /// Hidden, bound to xt_bz. It picks between the two PP report calls and URLs, and for
        /// TURNITIN and TURNITINUK rows it is the report file name.
        /// </summary>
        private DataGridViewTextBoxColumn xtbz;
    
        /// <summary>
        /// InitializeComponent must run first, because initPageControl writes to the labels, picker
        /// and grid it creates.
        /// </summary>
        public CheckManualOthers()
        {
            InitializeComponent();
            initPageControl();
        }

        /// <summary>
        /// Sets the start date, hooks the binding handler and fills the three price labels. It
        /// reads row 0 of table 0 of Main.LoginInformation.PriceDs, so an empty price set throws
        /// here and the control cannot be built. Each run adds the handler again, so a second call
        /// would run the binding handler twice per bind.
        /// </summary>
        public void initPageControl()
        {
            //设置默认时间
            dateTimePickerOtherSysCheckForStart.Value = DateTime.Now.AddDays(-10);
            //绑定结果查询表
            dataGridViewOtherSysOrder.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridViewOtherSysOrder_DataBindingComplete);
            //调整行宽
            dataGridViewOtherSysOrder.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Reused for each of the three price columns. Each split result holds the units in [0]
            // and the price in [1].
            string[] price;
            // The price columns are chosen by the login version string. Any value other than 高级版
            // or 专业版 uses the plain *_bili columns.
            if ("高级版" == Main.LoginInformation.CurrentVersion)
            {
                // Each price column holds "units:price". Units of 10000 are shown as 万, anything
                // else as 千. For example "10000:0.3" gives "(价格:每万字0.3元)". A value without ':'
                // makes price[1] throw.
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["wf_gaoji_bili"].ToString().Split(':');
                // Only the exact text 10000 gives 万. For example "1000:3.5" gives "(价格:每千字3.5元)",
                // and "5000:2" also reads 每千字 because 10000 is the only value tested.
                labWF.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["bcx_gaoji_bili"].ToString().Split(':');
                labBCX.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["tur_gj_gaoji_bili"].ToString().Split(':');
                labTURGJ.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
            }
            else if ("专业版" == Main.LoginInformation.CurrentVersion)
            {
                // 专业版 uses the same format with the *_zhuanye_bili columns.
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["wf_zhuanye_bili"].ToString().Split(':');
                labWF.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["bcx_zhuanye_bili"].ToString().Split(':');
                labBCX.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["tur_gj_zhuanye_bili"].ToString().Split(':');
                labTURGJ.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
            }
            else
            {
                // This branch also covers a null or empty version string, since neither equals the
                // two names above.
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["wf_bili"].ToString().Split(':');
                labWF.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["bcx_bili"].ToString().Split(':');
                labBCX.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
                price = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["tur_gj_bili"].ToString().Split(':');
                labTURGJ.Text = string.Format("(价格:每{0}字{1}元)", price[0] == "10000" ? "万" : "千", price[1]);
            }
        }

        /// <summary>
        /// Runs after each bind made by the search. Binding creates new rows, so the texts written
        /// here are lost on every new bind and must be written again each time.
        /// </summary>
        void dataGridViewOtherSysOrder_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewOtherSysOrder.Rows)
            {
                // yuanwen_dl has no DataPropertyName either, and mono draws no NullValue.
                row.Cells["yuanwen_dl"].Value = "下载";
                // The id link column has no DataPropertyName, so its text is set here after every
                // bind. Only rows whose status contains 检测完成 or 检测成功 get 报告下载. A null status would
                // throw on ToString.
                if (row.Cells["check_status"].Value.ToString().IndexOf("检测完成") > -1 || row.Cells["check_status"].Value.ToString().IndexOf("检测成功") > -1)
                {
                    // Other rows keep an empty report cell until RefreshStatus finds a finished
                    // status for them.
                    row.Cells["id"].Value = "报告下载";
                }
            }
        }

        /// <summary>
        /// Refreshes the check status of every ticked row, one service call per row, and rewrites
        /// its report link text. validateCode is sent only with WP requests.
        /// </summary>
        private void RefreshStatus(DataGridView grid, string validateCode)
        {
            // Rows are handled one by one on the UI thread, and each service call waits for its
            // reply. The window stays busy until the last ticked row returns.
            foreach (DataGridViewRow dr in grid.Rows)
            {
                DataGridViewCheckBoxCell chk = dr.Cells["CheckColumn"] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is read instead of Value so that a box the user has just
                // ticked counts even before the cell edit is committed.
                if (chk.EditedFormattedValue != null && Convert.ToBoolean(chk.EditedFormattedValue) == true)
                {
                    //如果已经检测完成就不用刷新了。
                    if (dr.Cells["check_status"].Value == null)
                    {
                        // A null status becomes empty so the ToString calls below work and the row
                        // counts as not final.
                        dr.Cells["check_status"].Value = "";
                    }
                    // Rows already in a final state (成功, 完成 or 失败) make no service call. A row
                    // whose type matches none of the branches below also keeps its status.
                    if (dr.Cells["check_status"].Value.ToString().IndexOf("检测成功") == -1 && dr.Cells["check_status"].Value.ToString().IndexOf("检测完成") == -1 && dr.Cells["check_status"].Value.ToString().IndexOf("检测失败") == -1)
                    {
                        // Types are matched exactly. WF rows, for example, have no branch here and
                        // keep their status, although their link text is still reset below.
                        if (dr.Cells["thesis_type"].Value.ToString() == "PP")
                        {
                            string status = "";

                            // A PP or ZN row with a non-null xtbz other than "0" is asked with
                            // CanDownloadPPReport2. A null or "0" xtbz uses CanDownloadPPReport.
                            if (dr.Cells["xtbz"].Value != null && dr.Cells["xtbz"].Value.ToString() != "0")
                            { 
                               // Each call gets its own proxy, which is disposed as soon as the
                               // reply comes back.
                               using(WebServiceForThesis service = ProxyFactory.GetProxy())
                               {
                                   status = service.CanDownloadPPReport2(dr.Cells["wf_id"].Value.ToString());
                               }
                            }
                            else
                            {
                               using(WebServiceForThesis service = ProxyFactory.GetProxy())
                               {
                                   status = service.CanDownloadPPReport(dr.Cells["wf_id"].Value.ToString());
                               }
                            }
                            // The reply is stored verbatim as the status text. Whether it contains
                            // 检测成功 or 检测完成 decides the link text below.
                            dr.Cells["check_status"].Value = status;
                        }
                        else if (dr.Cells["thesis_type"].Value.ToString() == "ZN")
                        {
                            string status = "";
                            if (dr.Cells["xtbz"].Value != null && dr.Cells["xtbz"].Value.ToString() != "0")
                            {
                                 using(WebServiceForThesis service = ProxyFactory.GetProxy())
                                 {
                                    status = service.CanDownloadPPReport2(dr.Cells["wf_id"].Value.ToString());
                                 }
                            }
                            else
                            {
                                using(WebServiceForThesis service = ProxyFactory.GetProxy())
                                {
                                    status = service.CanDownloadPPReport(dr.Cells["wf_id"].Value.ToString());
                                }
                            }
                            dr.Cells["check_status"].Value = status;
                        }
                        else if (dr.Cells["thesis_type"].Value.ToString() == "PR")
                        {
                            string status = "";

                            using(WebServiceForThesis service = ProxyFactory.GetProxy())
                            {
                                // PR rows have a single status call keyed by wf_id.
                                status = service.CanDownloadPRReport(dr.Cells["wf_id"].Value.ToString());
                            }
                            dr.Cells["check_status"].Value = status;
                        }
                        else if (dr.Cells["thesis_type"].Value.ToString() == "WP")
                        {
                            string status = "";
                            using (WebServiceForThesis service = ProxyFactory.GetProxy())
                            {
                                // validateCode comes from buttonRefresh_Click. It is empty when no
                                // code was asked for or the dialog was cancelled.
                                status = service.CanDownloadWPReport(dr.Cells["wf_id"].Value.ToString(), validateCode);
                            }
                            // The WP service replies "status^id". The first part becomes the
                            // status and the second replaces wf_id, so later refreshes and
                            // downloads use the new id. A reply without '^' sets the status only.
                            string[] ret = status.Split(new char[] { '^' });
                            // On a failed login the loop stops here. Rows after this one are not
                            // refreshed, and grid.Refresh at the end is skipped.
                            if (ret[0] == "登录维普网失败")
                            {
                                // The user is told to refresh again and enter the code. Rows
                                // refreshed earlier in this pass keep their new values.
                                MessageBox.Show("尚未登录维普网，请再次刷新状态并输入验证码");
                                return;
                            }
                            // For example, the reply "检测完成^NEW1" gives the status 检测完成 and the
                            // wf_id NEW1.
                            dr.Cells["check_status"].Value = ret[0];
                            if (ret.Length > 1)
                            {
                                dr.Cells["wf_id"].Value = ret[1];
                            }
                        }
                        else if (dr.Cells["thesis_type"].Value.ToString() == "TURNITIN")
                        {
                            string status = "";

                            using (WebServiceForThesis service = ProxyFactory.GetProxy())
                            {
                                // Both Turnitin status calls pass an empty second argument.
                                status = service.CanDownloadTurnitinReport(dr.Cells["wf_id"].Value.ToString(), "");
                            }

                            dr.Cells["check_status"].Value = status;
                        }
                        else if (dr.Cells["thesis_type"].Value.ToString() == "TURNITINUK")
                        {
                            string status = "";

                            using (WebServiceForThesis service = ProxyFactory.GetProxy())
                            {
                                status = service.CanDownloadTurnitinUKReport(dr.Cells["wf_id"].Value.ToString(), "");
                            }
                            dr.Cells["check_status"].Value = status;
                        }
                    }
                    // The report link text follows the status after the refresh. It reads 报告下载
                    // only when the status contains 检测成功 or 检测完成, and is cleared otherwise.
                    if (dr.Cells["check_status"].Value.ToString().IndexOf("检测成功") == -1 && dr.Cells["check_status"].Value.ToString().IndexOf("检测完成") == -1)
                    {
                        // A row that is still running or has failed loses its report text, so its
                        // report cell shows nothing.
                        dr.Cells["id"].Value = "";
                    }
                    else
                    {
                        dr.Cells["id"].Value = "报告下载";
                    }
                }
            }
            // One repaint after all rows, so the changed cells show together.
            grid.Refresh();
        }

        /// <summary>
        /// Builds the query from the filter controls, calls GetOrderList once and binds table 0 to
        /// the grid. Any exception, such as a failed call, is shown in a message box and leaves the
        /// grid as it was. The submit handler also calls this after each dialog that returns OK.
        /// </summary>
        private void buttonOtherSysCheckForSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string orderNumber = textBoxOtherSysCheckForOrderNumber.Text;
                var type = comboBoxOtherSysCheckForOrderStatus.SelectedText;
                string orderStatus = string.Empty;
                // Only the listed display names are mapped to service codes. Anything else,
                // including 所有系统 or no selection, is sent as "FirstCheck".
                var paperCheckSystem = comboBoxOtherSysCheckForSysType.SelectedItem == null ? "" : comboBoxOtherSysCheckForSysType.SelectedItem.ToString();
                
                if (paperCheckSystem == "万方")
                {
                    // WF, ZN and TURNITIN are the same codes that appear in the thesis_type column
                    // of the returned rows.
                    paperCheckSystem = "WF";
                }
                else if (paperCheckSystem == "New Paperpass")
                {
                    paperCheckSystem = "PP";
                }
                else if (paperCheckSystem == "valsanor")
                {
                    paperCheckSystem = "ZN";
                }
                else if (paperCheckSystem == "Turnitin国际版")
                {
                    paperCheckSystem = "TURNITIN";
                }
                else
                {
                    paperCheckSystem = "FirstCheck";
                }
                // Both values include the time of day. The start picker is set to ten days before
                // creation, and the end picker keeps its own creation-time default. An untouched
                // search therefore covers about the last ten days up to when the control was
                // created.
                DateTime startTime = dateTimePickerOtherSysCheckForStart.Value;
                DateTime endTime = dateTimePickerOtherSysCheckForEnd.Value;

                DataSet ds = null;
                using(WebServiceForThesis service = ProxyFactory.GetProxy())
                {
                    // The same order-number text is passed for both order parameters.
                    ds = service.GetOrderList(Main.Nick_id, startTime, endTime, orderNumber, orderNumber, paperCheckSystem);
                }
                // With AutoGenerateColumns off, only the designer columns show, bound by
                // DataPropertyName. check_status reads the "status" column and xtbz reads "xt_bz".
                dataGridViewOtherSysOrder.AutoGenerateColumns = false;
                // An empty or missing result clears the grid instead of leaving the previous
                // orders visible.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Setting DataSource raises DataBindingComplete, which writes the link texts
                    // for the new rows.
                    dataGridViewOtherSysOrder.DataSource = ds.Tables[0];
                }
                else
                {
                    // Clearing DataSource removes all rows, and all ticks with them.
                    dataGridViewOtherSysOrder.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonOtherSysChecForCheck_Click(object sender, EventArgs e)
        {
            int sysType = 0;
            // The service number is taken from the Tag of the checked radio button. These are
            // checked in order, so a later checked button wins. Tags: 万方 1, valsanor 5, Turnitin国际版
            // 6.
            if (radioButtonWanfang.Checked)
            {
                // The Tag is the designer string "1", and Convert.ToInt32 turns it into the case
                // number used below.
                sysType = Convert.ToInt32(radioButtonWanfang.Tag);
            }
            if (rbNoPick.Checked)
            {
                // rbNoPick is disabled in the designer, so this branch runs only if code checks
                // it.
                sysType = Convert.ToInt32(rbNoPick.Tag);
            }
            if (rbTurnitin.Checked)
            {
                sysType = Convert.ToInt32(rbTurnitin.Tag);
            }

            // No radio checked, or a Tag of 0 or less, stops here with a prompt.
            if (sysType <= 0)
            {
                MessageBox.Show("未选择要进行论文检测系统类型，请选择检测系统类型！");
                return;
            }

            // Each case opens a modal dialog owned by Program.PMain. Only DialogResult.OK reruns
            // the search with the current filters. Any other result leaves the grid as it is.
            switch (sysType)
            {
                case 1:
                    {
                        CheckThesis.WanFang dialog = new CheckThesis.WanFang(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // After a successful submit the order list is searched again so the
                            // new order shows up.
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;
              
                case 2:
                    {
                        CheckThesis.PaperPass dialog = new CheckThesis.PaperPass(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;
                case 3:
                    {
                        CheckThesis.WP dialog = new CheckThesis.WP(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;

                case 4:
                    {
                        CheckThesis.PaperRate dialog = new CheckThesis.PaperRate(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;

                case 5:
                    {
                        CheckThesis.ZhongNan dialog = new CheckThesis.ZhongNan(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;
                case 6:
                    {
                        CheckThesis.Turnitin dialog = new CheckThesis.Turnitin(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;
                case 7:
                    {
                        CheckThesis.TurnitinUK dialog = new CheckThesis.TurnitinUK(Program.PMain);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            buttonOtherSysCheckForSearch_Click(buttonOtherSysCheckForSearch, new EventArgs());
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Wired to the Tag 1 and Tag 5 radios. All radios share panel13 and already exclude each
        /// other, so this handler only sets the Tag 1 radio again from the clicked Tag.
        /// </summary>
        private void radioButtonPaperrater_Click(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb != null)
            {
                object obj = rb.Tag;
                // 万方 is cleared first and set again only when the clicked button's Tag is 1. Tag 5
                // leaves it cleared.
                radioButtonWanfang.Checked = false;
                // Convert.ToInt32 reads the Tag strings, so a non-numeric Tag would throw here.
                switch (Convert.ToInt32(obj))
                {
                    case 1:
                        radioButtonWanfang.Checked = true;
                        break;
                    case 5:
                        break;
                }
            }
        }

        //点击查看文章内容
        private void dataGridViewOtherSysOrder_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception while building the URL or starting the browser is caught at the end
            // and shown in a message box.
            try
            {
                string url = "";
                // Only link columns react, and header clicks (row index -1) are ignored. The URL
                // depends on thesis_type, the API type for that service and whether id or
                // yuanwen_dl was clicked.
                if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewLinkColumn) && e.RowIndex >= 0)
                {
                    string address = ProxyFactory.GetAddress();
                    // For WF rows the API type decides only the report link. The original-file
                    // link is the same in both branches.
                    if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "WF")
                    {
                        if (Main.LoginInformation.ApiTypeWF == "XMLRPC")
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                        else
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                string p = "";
                                // tid is the only extra parameter, so p is never empty at this
                                // point.
                                p += "&tid1=" + dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["tid"].Value.ToString();

                                // wf_id starts the query string and nick_id is URL-encoded. For
                                // example wf_id "abc", nick "a b" and tid "T1" give
                                // "abc&nick_id=a+b&tid1=T1".
                                string parameters = dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString() +
                                    "&nick_id=" + HttpUtility.UrlEncode(Main.Nick_id) + (p != "" ? p : "");
                                url = string.Format("http://{0}/Download.aspx?{1}", address, parameters);
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "PP")
                    {
                        if (Main.LoginInformation.ApiTypePP == "XMLRPC")
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // Under XMLRPC a PP report URL is built only when xtbz is not "0".
                                // Otherwise url stays empty and the service fallback below is
                                // used.
                                if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString() != "0")
                                {
                                    // The report name is wf_id with .pdf appended; for example,
                                    // wf_id R1 gives REPORTNAME=R1.pdf.
                                    url = string.Format("http://www.buchaoxi.com/lunwenxt/RarView.aspx?REPORTNAME={0}.pdf", dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                                }
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                        else
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // An xtbz of "0" picks the first report host. Any other value
                                // picks the RarView address with ".pdf" appended to wf_id.
                                if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString() == "0")
                                {
                                    // Here wf_id is passed unchanged as the file name.
                                    url = string.Format("http://www.paperpass.com/user_down_report.aspx?&filename={0}", dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                                }
                                else
                                {
                                    url = string.Format("http://www.buchaoxi.com/lunwenxt/RarView.aspx?REPORTNAME={0}.pdf", dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                                }
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "PR")
                    {
                        if (Main.LoginInformation.ApiTypePR == "XMLRPC")
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address,dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                        else
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                string address1 = ProxyFactory.GetAddress();
                                url = string.Format("http://{0}/{1}?FileName={2}", address1, "Ajax/PaperRateDownload.ashx", dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}", address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "WP")
                    {
                        if (Main.LoginInformation.ApiTypeWP == "XMLRPC")
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                // For WP the original file is named from tid with trailing commas
                                // removed. For example "123," becomes "123.txt".
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["tid"].Value.ToString().TrimEnd(',') + ".txt");
                            }
                        }
                        else
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                string vali = "";
                                // The code from the dialog goes into the URL. If the dialog is
                                // cancelled, the URL is still built with an empty ValidateCode.
                                using (var f = new InputTradePass("WP_NOTrade"))
                                {
                                    // This is the same WP_NOTrade code dialog that the refresh
                                    // button uses.
                                    if (f.ShowDialog() == DialogResult.OK)
                                    {
                                        vali = f.ValidateCode;
                                    }
                                }
                                string address2 = ProxyFactory.GetAddress();
                                url = string.Format("http://{0}/{1}?FileName={2}&ValidateCode={3}", address2, "Ajax/WPDownload.ashx", dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString(), vali);
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["tid"].Value.ToString().TrimEnd(',') + ".txt");
                            }
                        }

                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "TURNITIN")
                    {
                        if (Main.LoginInformation.ApiTypeTurnitin == "XMLRPC")
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                        else
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                //报告下载地址是不变的。
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString());
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}",address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "TURNITINUK")
                    {
                        if (Main.LoginInformation.ApiTypeTurnitinUK == "XMLRPC")
                        {
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}", address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                        else
                        {
                            // TURNITINUK follows the same rule, with the report named by xtbz.
                            if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                //报告下载地址是不变的。
                                url = string.Format("http://{0}/yuanwen/{1}", address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString());
                            }
                            else if (dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                            {
                                url = string.Format("http://{0}/yuanwen/{1}", address, dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                            }
                        }
                     }

                    // Any case that built no URL, including the empty XMLRPC report branches and
                    // unknown types, asks the service for the report address.
                    if (string.IsNullOrEmpty(url))
                    {
                        using(WebServiceForThesis service = ProxyFactory.GetProxy())
                        {
                            // The returned string is used as the URL itself, and an empty reply
                            // means the browser is not started.
                            url = service.GetDownloadReport(dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString(), "");
                        }
                    }
                }
                // This check sits outside the link-column test, so clicks on other columns or on
                // the header leave url empty and do nothing.
                if (!string.IsNullOrEmpty(url))
                {
                    // The URL is passed as the only argument to IExplore.exe. No process is
                    // started when no URL was produced.
                    ProcessStartInfo process = new ProcessStartInfo("IExplore.exe");
                    process.Arguments = url;
                    // If IExplore.exe cannot be started, the exception reaches the catch below and
                    // its message is shown.
                    Process.Start(process);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns whether any row is ticked. It also raises isNeedInputWPValidateCode when a
        /// ticked WP row is not yet in a final state. A ticked row with a null status throws here.
        /// </summary>
        private bool GetCheckedRow()
        {
            bool hasRow = false;
            // The loop does not stop at the first ticked row, because every ticked row must still
            // be checked for the WP case.
            for (int i = 0; i < dataGridViewOtherSysOrder.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell chk = dataGridViewOtherSysOrder.Rows[i].Cells["CheckColumn"] as DataGridViewCheckBoxCell;
                if (chk.EditedFormattedValue != null && Convert.ToBoolean(chk.EditedFormattedValue) == true)
                {
                    hasRow = true;
                    // The column name here is written Thesis_Type, while the other methods use
                    // thesis_type.
                    if (dataGridViewOtherSysOrder.Rows[i].Cells["Thesis_Type"].Value.ToString() == "WP" && dataGridViewOtherSysOrder.Rows[i].Cells["check_status"].Value.ToString().IndexOf("检测成功") == -1 && dataGridViewOtherSysOrder.Rows[i].Cells["check_status"].Value.ToString().IndexOf("检测完成") == -1 && dataGridViewOtherSysOrder.Rows[i].Cells["check_status"].Value.ToString().IndexOf("检测失败") == -1)
                    {
                        // The flag is only ever set to true here, and buttonRefresh_Click resets
                        // it before each call.
                        isNeedInputWPValidateCode = true;
                    }
                }
            }
            return hasRow;
        }

        /// <summary>
        /// Also wired to button3. Checks that a row is ticked, asks once for a code when one is
        /// needed, and then refreshes all ticked rows with that single code.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Cleared before GetCheckedRow so that a value from an earlier click is not carried
            // over.
            isNeedInputWPValidateCode = false;
            //是否选择了行
            if (!GetCheckedRow())
            {
                MessageBox.Show("请至少选择一行进行刷新状态");
                return;
            }
            // Stays empty unless the code dialog returns OK. RefreshStatus then sends the empty
            // code with each WP request.
            string vali = "";

            // A ticked WP row that is not final needs the validation code when the WP API is
            // XMLRPC; otherwise, or when the dialog is cancelled, the code is empty.
            if (isNeedInputWPValidateCode && Main.LoginInformation.ApiTypeWP == "XMLRPC")
            {
                using (var f = new InputTradePass("WP_NOTrade"))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        vali = f.ValidateCode;
                    }
                }
            }
            // One code is shared by every ticked WP row in this pass.
            RefreshStatus(dataGridViewOtherSysOrder, vali);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Uses the same host as the web service proxy.
            string address = ProxyFactory.GetAddress();
            ProcessStartInfo process = new ProcessStartInfo("IExplore.exe");
            // The guide is fetched as a zip from the same server host the web service uses.
            process.Arguments = string.Format("http://{0}/Down/cnki/秘籍指导.zip", address);
            // Opens the guide in IExplore.exe, with the URL as its only argument.
            Process.Start(process);
        }

        /// <summary>
        /// Switches the main window to the top-up page inside the fund menu.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The menu is shown first, then its title label is set, then the page is opened inside
            // it.
            Program.PMain.ShowContentControl("Thesis.Client.Menu.FundManagerMenu");
            Program.PMain.contentCtrl.labelForControlName.Text = "- 充值加款 -";
            Program.PMain.ShowContentControl("Thesis.Client.Win.FundManagerCharge");
        }

        /// <summary>
        /// Switches the main window to the revision page inside the service menu.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            // Same order as the top-up button: menu, title, then the revision page.
            Program.PMain.ShowContentControl("Thesis.Client.Menu.ServicePlatformMenu");
            Program.PMain.contentCtrl.labelForControlName.Text = "- 服务专区 -";
            Program.PMain.ShowContentControl("Thesis.Client.Win.ServicePlatformModify");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Designer components are disposed only on an explicit Dispose. The base class always
            // runs.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Column Name values are the keys the code passes to
        /// Cells[...], and DataPropertyName values are the data columns they bind to, so renaming
        /// either breaks lookups or bindings. Radio Tag strings give the case numbers read by the
        /// submit handler. The download control is added first, then the grid, then panel13. The
        /// panel, last in that order, docks first at the top, and the grid fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckManualOthers));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.panel13 = new Panel();
            this.button5 = new Button();
            this.button4 = new Button();
            this.button3 = new Button();
            this.labTURGJ = new Label();
            this.labBCX = new Label();
            this.labWF = new Label();
            this.button2 = new Button();
            this.button1 = new Button();
            this.rbTurnitin = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.rbNoPick = new RadioButton();
            this.buttonRefresh = new Button();
            this.dateTimePickerOtherSysCheckForEnd = new DateTimePicker();
            this.buttonOtherSysChecForCheck = new Button();
            this.label9 = new Label();
            this.dateTimePickerOtherSysCheckForStart = new DateTimePicker();
            this.radioButtonWanfang = new RadioButton();
            this.label8 = new Label();
            this.buttonOtherSysCheckForSearch = new Button();
            this.comboBoxOtherSysCheckForOrderStatus = new ComboBox();
            this.label7 = new Label();
            this.comboBoxOtherSysCheckForSysType = new ComboBox();
            this.label6 = new Label();
            this.textBoxOtherSysCheckForOrderNumber = new TextBox();
            this.label5 = new Label();
            this.pictureBox1 = new PictureBox();
            this.dataGridViewOtherSysOrder = new DataGridView();
            this.userControlDownloadReport1 = new UserControlDownloadReport();
            this.CheckColumn = new DataGridViewCheckBoxColumn();
            this.thesis_type = new DataGridViewTextBoxColumn();
            this.check_status = new DataGridViewTextBoxColumn();
            this.wf_id = new DataGridViewTextBoxColumn();
            this.money = new DataGridViewTextBoxColumn();
            this.zhanghao_bz = new DataGridViewTextBoxColumn();
            this.time = new DataGridViewTextBoxColumn();
            this.yuanwen = new DataGridViewTextBoxColumn();
            this.yuanwen_dl = new DataGridViewLinkColumn();
            this.id = new DataGridViewLinkColumn();
            this.tid = new DataGridViewTextBoxColumn();
            this.xtbz = new DataGridViewTextBoxColumn();
            this.panel13.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.dataGridViewOtherSysOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.button5);
            this.panel13.Controls.Add(this.button4);
            this.panel13.Controls.Add(this.button3);
            this.panel13.Controls.Add(this.labTURGJ);
            this.panel13.Controls.Add(this.labBCX);
            this.panel13.Controls.Add(this.labWF);
            this.panel13.Controls.Add(this.button2);
            this.panel13.Controls.Add(this.button1);
            this.panel13.Controls.Add(this.rbTurnitin);
            this.panel13.Controls.Add(this.groupBox1);
            this.panel13.Controls.Add(this.rbNoPick);
            this.panel13.Controls.Add(this.buttonRefresh);
            this.panel13.Controls.Add(this.dateTimePickerOtherSysCheckForEnd);
            this.panel13.Controls.Add(this.buttonOtherSysChecForCheck);
            this.panel13.Controls.Add(this.label9);
            this.panel13.Controls.Add(this.dateTimePickerOtherSysCheckForStart);
            this.panel13.Controls.Add(this.radioButtonWanfang);
            this.panel13.Controls.Add(this.label8);
            this.panel13.Controls.Add(this.buttonOtherSysCheckForSearch);
            this.panel13.Controls.Add(this.comboBoxOtherSysCheckForOrderStatus);
            this.panel13.Controls.Add(this.label7);
            this.panel13.Controls.Add(this.comboBoxOtherSysCheckForSysType);
            this.panel13.Controls.Add(this.label6);
            this.panel13.Controls.Add(this.textBoxOtherSysCheckForOrderNumber);
            this.panel13.Controls.Add(this.label5);
            this.panel13.Controls.Add(this.pictureBox1);
            this.panel13.Dock = DockStyle.Top;
            this.panel13.Location = new Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(703, 255);
            this.panel13.TabIndex = 0;
            // 
            // button5
            // 
            this.button5.BackgroundImage = Resources.按钮背景;
            this.button5.BackgroundImageLayout = ImageLayout.Stretch;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = FlatStyle.Flat;
            this.button5.ForeColor = Color.White;
            this.button5.Location = new Point(580, 76);
            this.button5.Name = "button5";
            this.button5.Size = new Size(89, 27);
            this.button5.TabIndex = 5;
            this.button5.Text = "论文修改服务";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.BackgroundImage = Resources.按钮背景;
            this.button4.BackgroundImageLayout = ImageLayout.Stretch;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = FlatStyle.Flat;
            this.button4.ForeColor = Color.White;
            this.button4.Location = new Point(576, 132);
            this.button4.Name = "button4";
            this.button4.Size = new Size(89, 27);
            this.button4.TabIndex = 9;
            this.button4.Text = "提交论文检测";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.buttonOtherSysChecForCheck_Click);
            // 
            // button3
            // 
            this.button3.BackgroundImage = Resources.按钮背景;
            this.button3.BackgroundImageLayout = ImageLayout.Stretch;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(307, 76);
            this.button3.Name = "button3";
            this.button3.Size = new Size(89, 27);
            this.button3.TabIndex = 3;
            this.button3.Text = "查询结果";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // labTURGJ
            // 
            this.labTURGJ.AutoSize = true;
            this.labTURGJ.ForeColor = Color.FromArgb(255, 128, 4);
            this.labTURGJ.Location = new Point(418, 151);
            this.labTURGJ.Name = "labTURGJ";
            this.labTURGJ.Size = new Size(113, 12);
            this.labTURGJ.TabIndex = 44;
            this.labTURGJ.Text = "(价格:每千字3.5元)";
            // 
            // labBCX
            // 
            this.labBCX.AutoSize = true;
            this.labBCX.ForeColor = Color.FromArgb(255, 128, 4);
            this.labBCX.Location = new Point(242, 151);
            this.labBCX.Name = "labBCX";
            this.labBCX.Size = new Size(119, 12);
            this.labBCX.TabIndex = 43;
            this.labBCX.Text = "(价格:每千字0.55元)";
            // 
            // labWF
            // 
            this.labWF.AutoSize = true;
            this.labWF.ForeColor = Color.FromArgb(255, 128, 4);
            this.labWF.Location = new Point(76, 151);
            this.labWF.Name = "labWF";
            this.labWF.Size = new Size(113, 12);
            this.labWF.TabIndex = 42;
            this.labWF.Text = "(价格:每万字0.3元)";
            // 
            // button2
            // 
            this.button2.BackgroundImage = Resources.按钮背景;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(444, 76);
            this.button2.Name = "button2";
            this.button2.Size = new Size(89, 27);
            this.button2.TabIndex = 4;
            this.button2.Text = "下载修改秘籍";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.BackgroundImage = Resources.按钮背景;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(33, 76);
            this.button1.Name = "button1";
            this.button1.Size = new Size(89, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "余额充值";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // rbTurnitin
            // 
            this.rbTurnitin.AutoSize = true;
            this.rbTurnitin.ForeColor = Color.FromArgb(14, 82, 162);
            this.rbTurnitin.Location = new Point(420, 132);
            this.rbTurnitin.Name = "rbTurnitin";
            this.rbTurnitin.Size = new Size(107, 16);
            this.rbTurnitin.TabIndex = 8;
            this.rbTurnitin.TabStop = true;
            this.rbTurnitin.Tag = "6";
            this.rbTurnitin.Text = "Turnitin国际版";
            this.rbTurnitin.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.FromArgb(110, 227, 237);
            this.groupBox1.Location = new Point(0, 177);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(700, 2);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // rbNoPick
            // 
            this.rbNoPick.AutoSize = true;
            this.rbNoPick.Enabled = false;
            this.rbNoPick.ForeColor = Color.FromArgb(14, 82, 162);
            this.rbNoPick.Location = new Point(263, 132);
            this.rbNoPick.Name = "rbNoPick";
            this.rbNoPick.Size = new Size(71, 16);
            this.rbNoPick.TabIndex = 7;
            this.rbNoPick.TabStop = true;
            this.rbNoPick.Tag = "5";
            this.rbNoPick.Text = "valsanor";
            this.rbNoPick.UseVisualStyleBackColor = true;
            this.rbNoPick.Click += new EventHandler(this.radioButtonPaperrater_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackgroundImage = Resources.按钮背景;
            this.buttonRefresh.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonRefresh.FlatAppearance.BorderSize = 0;
            this.buttonRefresh.FlatStyle = FlatStyle.Flat;
            this.buttonRefresh.ForeColor = Color.White;
            this.buttonRefresh.Location = new Point(576, 190);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(89, 27);
            this.buttonRefresh.TabIndex = 15;
            this.buttonRefresh.Text = "刷新检测状态";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // dateTimePickerOtherSysCheckForEnd
            // 
            this.dateTimePickerOtherSysCheckForEnd.Location = new Point(302, 220);
            this.dateTimePickerOtherSysCheckForEnd.Name = "dateTimePickerOtherSysCheckForEnd";
            this.dateTimePickerOtherSysCheckForEnd.Size = new Size(135, 21);
            this.dateTimePickerOtherSysCheckForEnd.TabIndex = 13;
            // 
            // buttonOtherSysChecForCheck
            // 
            this.buttonOtherSysChecForCheck.BackgroundImage = Resources.按钮背景;
            this.buttonOtherSysChecForCheck.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonOtherSysChecForCheck.FlatAppearance.BorderSize = 0;
            this.buttonOtherSysChecForCheck.FlatStyle = FlatStyle.Flat;
            this.buttonOtherSysChecForCheck.ForeColor = Color.White;
            this.buttonOtherSysChecForCheck.Location = new Point(170, 76);
            this.buttonOtherSysChecForCheck.Name = "buttonOtherSysChecForCheck";
            this.buttonOtherSysChecForCheck.Size = new Size(89, 27);
            this.buttonOtherSysChecForCheck.TabIndex = 2;
            this.buttonOtherSysChecForCheck.Text = "提交论文检测";
            this.buttonOtherSysChecForCheck.UseVisualStyleBackColor = true;
            this.buttonOtherSysChecForCheck.Click += new EventHandler(this.buttonOtherSysChecForCheck_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.FromArgb(14, 82, 162);
            this.label9.Location = new Point(232, 226);
            this.label9.Name = "label9";
            this.label9.Size = new Size(65, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "结束时间：";
            // 
            // dateTimePickerOtherSysCheckForStart
            // 
            this.dateTimePickerOtherSysCheckForStart.Location = new Point(88, 220);
            this.dateTimePickerOtherSysCheckForStart.Name = "dateTimePickerOtherSysCheckForStart";
            this.dateTimePickerOtherSysCheckForStart.Size = new Size(125, 21);
            this.dateTimePickerOtherSysCheckForStart.TabIndex = 12;
            // 
            // radioButtonWanfang
            // 
            this.radioButtonWanfang.AutoSize = true;
            this.radioButtonWanfang.Checked = true;
            this.radioButtonWanfang.ForeColor = Color.FromArgb(14, 82, 162);
            this.radioButtonWanfang.Location = new Point(107, 132);
            this.radioButtonWanfang.Name = "radioButtonWanfang";
            this.radioButtonWanfang.Size = new Size(47, 16);
            this.radioButtonWanfang.TabIndex = 6;
            this.radioButtonWanfang.TabStop = true;
            this.radioButtonWanfang.Tag = "1";
            this.radioButtonWanfang.Text = "万方";
            this.radioButtonWanfang.UseVisualStyleBackColor = true;
            this.radioButtonWanfang.Click += new EventHandler(this.radioButtonPaperrater_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.FromArgb(14, 82, 162);
            this.label8.Location = new Point(24, 226);
            this.label8.Name = "label8";
            this.label8.Size = new Size(65, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "开始时间：";
            // 
            // buttonOtherSysCheckForSearch
            // 
            this.buttonOtherSysCheckForSearch.BackgroundImage = Resources.按钮背景;
            this.buttonOtherSysCheckForSearch.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonOtherSysCheckForSearch.FlatAppearance.BorderSize = 0;
            this.buttonOtherSysCheckForSearch.FlatStyle = FlatStyle.Flat;
            this.buttonOtherSysCheckForSearch.ForeColor = Color.White;
            this.buttonOtherSysCheckForSearch.Location = new Point(494, 190);
            this.buttonOtherSysCheckForSearch.Name = "buttonOtherSysCheckForSearch";
            this.buttonOtherSysCheckForSearch.Size = new Size(65, 27);
            this.buttonOtherSysCheckForSearch.TabIndex = 14;
            this.buttonOtherSysCheckForSearch.Text = "查  询";
            this.buttonOtherSysCheckForSearch.UseVisualStyleBackColor = true;
            this.buttonOtherSysCheckForSearch.Click += new EventHandler(this.buttonOtherSysCheckForSearch_Click);
            // 
            // comboBoxOtherSysCheckForOrderStatus
            // 
            this.comboBoxOtherSysCheckForOrderStatus.FormattingEnabled = true;
            this.comboBoxOtherSysCheckForOrderStatus.Items.AddRange(new object[] {
            "所有状态",
            "已生成订单",
            "已提交，正在检测",
            "已完成，未下载检测报告",
            "已完成，已下载报告",
            "检测失败"});
            this.comboBoxOtherSysCheckForOrderStatus.Location = new Point(302, 190);
            this.comboBoxOtherSysCheckForOrderStatus.Name = "comboBoxOtherSysCheckForOrderStatus";
            this.comboBoxOtherSysCheckForOrderStatus.Size = new Size(163, 20);
            this.comboBoxOtherSysCheckForOrderStatus.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.FromArgb(14, 82, 162);
            this.label7.Location = new Point(239, 193);
            this.label7.Name = "label7";
            this.label7.Size = new Size(65, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "订单状态：";
            // 
            // comboBoxOtherSysCheckForSysType
            // 
            this.comboBoxOtherSysCheckForSysType.FormattingEnabled = true;
            this.comboBoxOtherSysCheckForSysType.Items.AddRange(new object[] {
            "所有系统",
            "万方",
            "valsanor",
            "Turnitin国际版"});
            this.comboBoxOtherSysCheckForSysType.Location = new Point(88, 190);
            this.comboBoxOtherSysCheckForSysType.Name = "comboBoxOtherSysCheckForSysType";
            this.comboBoxOtherSysCheckForSysType.Size = new Size(135, 20);
            this.comboBoxOtherSysCheckForSysType.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.FromArgb(14, 82, 162);
            this.label6.Location = new Point(24, 192);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "检测系统：";
            // 
            // textBoxOtherSysCheckForOrderNumber
            // 
            this.textBoxOtherSysCheckForOrderNumber.Location = new Point(483, 235);
            this.textBoxOtherSysCheckForOrderNumber.Name = "textBoxOtherSysCheckForOrderNumber";
            this.textBoxOtherSysCheckForOrderNumber.Size = new Size(125, 21);
            this.textBoxOtherSysCheckForOrderNumber.TabIndex = 1;
            this.textBoxOtherSysCheckForOrderNumber.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.FromArgb(14, 82, 162);
            this.label5.Location = new Point(431, 244);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "订单号：";
            this.label5.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(697, 114);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // dataGridViewOtherSysOrder
            // 
            this.dataGridViewOtherSysOrder.AllowUserToAddRows = false;
            this.dataGridViewOtherSysOrder.AllowUserToDeleteRows = false;
            this.dataGridViewOtherSysOrder.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(231, 231, 231);
            this.dataGridViewOtherSysOrder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewOtherSysOrder.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewOtherSysOrder.BackgroundColor = Color.White;
            this.dataGridViewOtherSysOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOtherSysOrder.Columns.AddRange(new DataGridViewColumn[] {
            this.CheckColumn,
            this.thesis_type,
            this.check_status,
            this.wf_id,
            this.money,
            this.zhanghao_bz,
            this.time,
            this.yuanwen,
            this.yuanwen_dl,
            this.id,
            this.tid,
            this.xtbz});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.InactiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewOtherSysOrder.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewOtherSysOrder.Dock = DockStyle.Fill;
            this.dataGridViewOtherSysOrder.Location = new Point(0, 255);
            this.dataGridViewOtherSysOrder.Name = "dataGridViewOtherSysOrder";
            this.dataGridViewOtherSysOrder.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = Color.White;
            this.dataGridViewOtherSysOrder.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewOtherSysOrder.RowTemplate.Height = 23;
            this.dataGridViewOtherSysOrder.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewOtherSysOrder.Size = new Size(703, 203);
            this.dataGridViewOtherSysOrder.TabIndex = 32;
            this.dataGridViewOtherSysOrder.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewOtherSysOrder_CellContentClick);
            // 
            // userControlDownloadReport1
            // 
            this.userControlDownloadReport1.Location = new Point(167, 366);
            this.userControlDownloadReport1.Name = "userControlDownloadReport1";
            this.userControlDownloadReport1.Size = new Size(351, 54);
            this.userControlDownloadReport1.TabIndex = 33;
            this.userControlDownloadReport1.Visible = false;
            // 
            // CheckColumn
            // 
            this.CheckColumn.HeaderText = "选择";
            this.CheckColumn.MinimumWidth = 40;
            this.CheckColumn.Name = "CheckColumn";
            this.CheckColumn.Width = 40;
            // 
            // thesis_type
            // 
            this.thesis_type.DataPropertyName = "thesis_type";
            this.thesis_type.HeaderText = "类型";
            this.thesis_type.MinimumWidth = 40;
            this.thesis_type.Name = "thesis_type";
            this.thesis_type.ReadOnly = true;
            this.thesis_type.Width = 40;
            // 
            // check_status
            // 
            this.check_status.DataPropertyName = "status";
            this.check_status.HeaderText = "检测状态";
            this.check_status.MinimumWidth = 80;
            this.check_status.Name = "check_status";
            this.check_status.ReadOnly = true;
            this.check_status.Width = 80;
            // 
            // wf_id
            // 
            this.wf_id.DataPropertyName = "wf_id";
            this.wf_id.HeaderText = "WFID";
            this.wf_id.Name = "wf_id";
            this.wf_id.ReadOnly = true;
            this.wf_id.Visible = false;
            // 
            // money
            // 
            this.money.DataPropertyName = "money";
            this.money.HeaderText = "花费";
            this.money.MinimumWidth = 40;
            this.money.Name = "money";
            this.money.ReadOnly = true;
            this.money.Width = 40;
            // 
            // zhanghao_bz
            // 
            this.zhanghao_bz.DataPropertyName = "zhanghao_bz";
            this.zhanghao_bz.HeaderText = "描述";
            this.zhanghao_bz.Name = "zhanghao_bz";
            this.zhanghao_bz.ReadOnly = true;
            this.zhanghao_bz.Visible = false;
            // 
            // time
            // 
            this.time.DataPropertyName = "time";
            this.time.HeaderText = "检测时间";
            this.time.MinimumWidth = 140;
            this.time.Name = "time";
            this.time.ReadOnly = true;
            this.time.Width = 140;
            // 
            // yuanwen
            // 
            this.yuanwen.DataPropertyName = "yuanwen";
            this.yuanwen.HeaderText = "检测内容";
            this.yuanwen.Name = "yuanwen";
            this.yuanwen.ReadOnly = true;
            this.yuanwen.Visible = false;
            // 
            // yuanwen_dl
            // 
            dataGridViewCellStyle4.NullValue = "下载";
            this.yuanwen_dl.DefaultCellStyle = dataGridViewCellStyle4;
            this.yuanwen_dl.HeaderText = "原文下载";
            this.yuanwen_dl.MinimumWidth = 80;
            this.yuanwen_dl.Name = "yuanwen_dl";
            this.yuanwen_dl.ReadOnly = true;
            this.yuanwen_dl.Resizable = DataGridViewTriState.True;
            this.yuanwen_dl.SortMode = DataGridViewColumnSortMode.Automatic;
            this.yuanwen_dl.Width = 80;
            // 
            // id
            // 
            this.id.HeaderText = "下载报告";
            this.id.MinimumWidth = 60;
            this.id.Name = "id";
            this.id.ReadOnly = true;
            // 
            // tid
            // 
            this.tid.DataPropertyName = "tid";
            this.tid.HeaderText = "订单号";
            this.tid.MinimumWidth = 200;
            this.tid.Name = "tid";
            this.tid.ReadOnly = true;
            this.tid.Width = 200;
            // 
            // xtbz
            // 
            this.xtbz.DataPropertyName = "xt_bz";
            this.xtbz.FillWeight = 1F;
            this.xtbz.HeaderText = "系统标志";
            this.xtbz.MinimumWidth = 2;
            this.xtbz.Name = "xtbz";
            this.xtbz.ReadOnly = true;
            this.xtbz.Resizable = DataGridViewTriState.False;
            this.xtbz.Visible = false;
            this.xtbz.Width = 2;
            // 
            // CheckManualOthers
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.userControlDownloadReport1);
            this.Controls.Add(this.dataGridViewOtherSysOrder);
            this.Controls.Add(this.panel13);
            this.Name = "CheckManualOthers";
            this.Size = new Size(703, 458);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.dataGridViewOtherSysOrder)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
