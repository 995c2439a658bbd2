/*
 * A user control for checking papers: it opens a submission dialog for the chosen checking system,
 * searches the user's past check orders by system and date range, refreshes the status of the rows
 * the user has ticked, and opens report or source-file downloads. The constructor builds the
 * designer controls, then fills the price labels from the price table in Main.LoginInformation,
 * choosing columns by the current edition. A search calls GetOrderList and binds its first table
 * to the grid; DataBindingComplete then writes the link captions, and RefreshStatus rewrites them
 * after querying each checked, unfinished row. The refresh button first runs GetCheckedRow, which
 * decides whether a validate code must be asked for before RefreshStatus runs. A click on a link
 * cell builds a URL from the row's type code, that type's API mode and hidden columns such as
 * wf_id, yuanwen, tid and xtbz, falls back to the web service when no URL was built, and opens the
 * result in a browser process.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;

using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client.Win
{
    public partial class CheckManualMiddle : UserControl
    {
        /// <summary>
        /// 系统标志
        /// </summary>
        static int xt_bz = 0;

        /// <summary>
        /// 是否需要输入验证码
        /// </summary>
        bool isNeedInputWPValidateCode = false;

        public CheckManualMiddle()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because initPageControl writes to the date
            // picker, the grid and the price labels that it creates; it also reads
            // Main.LoginInformation, so the price data there must already be loaded when this
            // control is constructed.
            initPageControl();
        }

        // 得到初始化界面控件所要的数据
        public void initPageControl()
        {
            // The search window starts ten days back; the end picker keeps the value it got when
            // the picker was created.
            this.dateTimePickerOtherSysCheckForStart.Value = DateTime.Now.AddDays(-10); // 系统设置时间
            // Hooked here rather than in the designer; it fires after the search handler assigns a
            // table as DataSource and sets link captions that no table column supplies.
            this.dataGridViewOtherSysOrder.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridViewOtherSysOrder_DataBindingComplete);
            // AllCells sizes each column to its widest cell, header included, so content width
            // replaces the designer Width values while MinimumWidth still applies.
            this.dataGridViewOtherSysOrder.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            String[] tempPriceStr;
            // Chooses a set of columns from the first row of the first table in PriceDs by
            // edition: the gaoji columns for 高级版, the zhuanye columns for 专业版, and the plain bili
            // columns for any other value. Each cell holds 'count:price'; a count of exactly 10000
            // is shown as 万 and every other count as 千.
            if ("高级版" == Main.LoginInformation.CurrentVersion)
            {

                // Worked example: the cell '10000:5' splits into '10000' and '5' and gives
                // (价格:每万字5元); '1000:0.6' gives (价格:每千字0.6元). A cell with no ':' splits into one
                // element, so reading index 1 throws IndexOutOfRangeException, and this method
                // does not catch it.
                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["pp_gaoji_bili"].ToString().Split(':');
                this.labPP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                // Same split and format for the wp column; labWP sits under radioButtonWeipu in
                // the designer layout.
                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["wp_gaoji_bili"].ToString().Split(':');
                this.labWP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["pr_gaoji_bili"].ToString().Split(':');
                this.labPR.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["tur_uk_gaoji_bili"].ToString().Split(':');
                this.labTURUK.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                // labCQVIP sits under radioButtonCqvip, so its price comes from the cqvip columns
                // and not from the wp ones.
                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["cqvip_gaoji_bili"].ToString().Split(':');
                this.labCQVIP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

            }
            else if ("专业版" == Main.LoginInformation.CurrentVersion)
            {

                // Same parsing as the 高级版 branch, reading the zhuanye columns instead.
                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["pp_zhuanye_bili"].ToString().Split(':');
                this.labPP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["wp_zhuanye_bili"].ToString().Split(':');
                this.labWP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["pr_zhuanye_bili"].ToString().Split(':');
                this.labPR.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["tur_uk_zhuanye_bili"].ToString().Split(':');
                this.labTURUK.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["cqvip_zhuanye_bili"].ToString().Split(':');
                this.labCQVIP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

            }
            else
            {
                // Used for any edition string other than the two above, null included; reads the
                // columns without an edition suffix.
                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["pp_bili"].ToString().Split(':');
                this.labPP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["wp_bili"].ToString().Split(':');
                this.labWP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["pr_bili"].ToString().Split(':');
                this.labPR.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);

                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["tur_uk_bili"].ToString().Split(':');
                this.labTURUK.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);


                tempPriceStr = Main.LoginInformation.PriceDs.Tables[0].Rows[0]["cqvip_bili"].ToString().Split(':');
                this.labCQVIP.Text = String.Format("(价格:每{0}字{1}元)", tempPriceStr[0] == "10000" ? "万" : "千", tempPriceStr[1]);
            }
           
        }

        /// <summary>
        /// Runs after each rebind. The id and yuanwen_dl columns have no DataPropertyName, so their
        /// text is set here rather than coming from the bound table.
        /// </summary>
        private void dataGridViewOtherSysOrder_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            //改变样式
            foreach (DataGridViewRow drv in this.dataGridViewOtherSysOrder.Rows)
            {
                // yuanwen_dl has no DataPropertyName either, and mono draws no NullValue.
                drv.Cells["yuanwen_dl"].Value = "下载";
                // Only rows whose status contains 检测完成 or 检测成功 get the report-link caption; the id
                // cell of every other row stays empty. A DBNull status gives an empty string from
                // ToString and so no caption, while a null Value would throw.
                if (drv.Cells["check_status"].Value.ToString().IndexOf("检测完成") > -1 || drv.Cells["check_status"].Value.ToString().IndexOf("检测成功") > -1)
                {
                    drv.Cells["id"].Value = "报告下载";
                }
            }
        }

        //刷新状态
        private void RefreshStatus(DataGridView grid, string validateCode)
        {
            // Walks every grid row but acts only on checked ones, querying the server once for
            // each unfinished row; a new proxy is created and disposed for each call. validateCode
            // reaches only the WP and CQVIP queries.
            foreach (DataGridViewRow drv in grid.Rows)
            {
                DataGridViewCheckBoxCell cell = drv.Cells["CheckColumn"] as DataGridViewCheckBoxCell;
                // EditedFormattedValue is read instead of Value, so a tick the user has just made,
                // still in edit mode and not yet committed, counts as checked.
                if (cell.EditedFormattedValue != null && Convert.ToBoolean(cell.EditedFormattedValue))
                {
                    // A null status becomes an empty string so the IndexOf tests below cannot
                    // throw; an empty status counts as unfinished and is queried.
                    if (drv.Cells["check_status"].Value == null)
                    {
                        drv.Cells["check_status"].Value = "";
                    }

                    // A status already containing 检测成功, 检测完成 or 检测失败 is final and skips the server
                    // call; only the link caption further down is rewritten for such rows.
                    if (drv.Cells["check_status"].Value.ToString().IndexOf("检测成功") == -1 && drv.Cells["check_status"].Value.ToString().IndexOf("检测完成") == -1 && drv.Cells["check_status"].Value.ToString().IndexOf("检测失败") == -1)
                    {
                        // Dispatches on the thesis_type code; a code with no branch here, such as
                        // WF, gets no query and only has its link caption updated.
                        if (drv.Cells["thesis_type"].Value.ToString() == "PP")
                        {
                            string tempPPStatus = "";
                            // An xtbz of null or '0' selects CanDownloadPPReport and any other
                            // value selects CanDownloadPPReport2; the cell click handler makes the
                            // same 0 versus non-0 split when it picks the report address.
                            if (drv.Cells["xtbz"].Value == null || drv.Cells["xtbz"].Value.ToString() == "0")
                            {
                                using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                                {
                                    tempPPStatus = proxy.CanDownloadPPReport(drv.Cells["wf_id"].Value.ToString());
                                }
                            }
                            else
                            {
                                using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                                {
                                    tempPPStatus = proxy.CanDownloadPPReport2(drv.Cells["wf_id"].Value.ToString());
                                }
                            }
                            // The server's reply replaces the status text as it is, and the
                            // finished-state test after the branches reads this new text.
                            drv.Cells["check_status"].Value = tempPPStatus;
                        }
                        else if (drv.Cells["thesis_type"].Value.ToString() == "PR")
                        {
                            string tempPRStatus = "";
                            using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                            {
                                tempPRStatus = proxy.CanDownloadPRReport(drv.Cells["wf_id"].Value.ToString());
                            }
                            drv.Cells["check_status"].Value = tempPRStatus;
                        }
                        else if (drv.Cells["thesis_type"].Value.ToString() == "WP")
                        {
                            string tempWPStatus = "";
                            using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                            {
                                // Sends the code gathered in buttonRefresh_Click with the wf_id;
                                // the code is empty when no dialog was shown or the dialog was
                                // cancelled.
                                tempWPStatus = proxy.CanDownloadWPReport(drv.Cells["wf_id"].Value.ToString(), validateCode);
                            }
                            // The reply has the form "status^id". "检测完成^abc" sets the status to
                            // 检测完成 and replaces wf_id with abc, so later downloads use the new id.
                            // A reply with no '^' sets the status only.
                            string[] tempWPResult = tempWPStatus.Split('^');
                            // This reply means the server could not log in, so the user is asked
                            // to refresh again and enter a code. Returning here leaves the later
                            // checked rows untouched and skips grid.Refresh, while rows already
                            // handled keep their new status.
                            if (tempWPResult[0] == "登录维普网失败")
                            {
                                MessageBox.Show("尚未登录维普网，请再次刷新状态并输入验证码");
                                return;
                            }
                            drv.Cells["check_status"].Value = tempWPResult[0];
                            // The length test guards index 1, so a reply without '^' leaves wf_id
                            // unchanged.
                            if (tempWPResult.Length > 1)
                            {
                                drv.Cells["wf_id"].Value = tempWPResult[1];
                            }
                        }
                        else if (drv.Cells["thesis_type"].Value.ToString() == "CQVIP")
                        {
                            string tempWPStatus = "";
                            using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                            {
                                // CQVIP rows use the same 'status^id' reply format and the same
                                // login-failure text as WP, and they get the same validate code.
                                tempWPStatus = proxy.CanDownloadCQVIPReport(drv.Cells["wf_id"].Value.ToString(), validateCode);
                            }
                            string[] tempWPResult = tempWPStatus.Split('^');
                            if (tempWPResult[0] == "登录维普网失败")
                            {
                                MessageBox.Show("尚未登录维普网，请再次刷新状态并输入验证码");
                                return;
                            }
                            drv.Cells["check_status"].Value = tempWPResult[0];
                            if (tempWPResult.Length > 1)
                            {
                                drv.Cells["wf_id"].Value = tempWPResult[1];
                            }
                        }
                        else if (drv.Cells["thesis_type"].Value.ToString() == "TURNITIN")
                        {
                            string tempTurnitinStatus = "";
                            using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                            {
                                // Both Turnitin queries always send an empty second argument, so
                                // no validate code is used for them.
                                tempTurnitinStatus = proxy.CanDownloadTurnitinReport(drv.Cells["wf_id"].Value.ToString(),"");
                            }
                            drv.Cells["check_status"].Value = tempTurnitinStatus;
                        }
                        else if (drv.Cells["thesis_type"].Value.ToString() == "TURNITINUK")
                        {
                            string tempTurnitinStatus = "";
                            using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                            {
                                tempTurnitinStatus = proxy.CanDownloadTurnitinUKReport(drv.Cells["wf_id"].Value.ToString(),"");
                            }
                            drv.Cells["check_status"].Value = tempTurnitinStatus;
                        }

                    }

                    // Sets the link caption of every checked row, including the finished rows
                    // skipped above: 报告下载 when the status contains 检测成功 or 检测完成, empty otherwise,
                    // so a 检测失败 row ends up with no link text.
                    if (drv.Cells["check_status"].Value.ToString().IndexOf("检测成功") == -1 && drv.Cells["check_status"].Value.ToString().IndexOf("检测完成") == -1)
                    {
                        drv.Cells["id"].Value = "";
                    }
                    else
                    {
                        drv.Cells["id"].Value = "报告下载";
                    }
                }
            }
            // Repaints so the rewritten cell values show at once.
            grid.Refresh();
        }

        private void buttonOtherSysCheckForSearch_Click(object sender, EventArgs e)
        {
            // Any exception from the proxy or from binding is caught and shown in a message box,
            // and the grid keeps its earlier contents.
            try
            {
                // The order-number box and its label are hidden in the designer, so this is
                // normally empty; the value is passed twice to GetOrderList.
                string ordernumber = this.textBoxOtherSysCheckForOrderNumber.Text; // 订单号
                string orderstatus = comboBoxOtherSysCheckForOrderStatus.SelectedText; // 订单状态
                string systemid = string.Empty; // 系统ID

                // With no selection the text is empty, and the last branch handles it.
                string SystemType = comboBoxOtherSysCheckForSysType.SelectedItem == null ? "" : comboBoxOtherSysCheckForSysType.SelectedItem.ToString();
                // Maps the combo text to the type code stored in thesis_type. The first item 所有系统,
                // an empty selection and any text not listed here all become MiddleCheck. Example:
                // choosing GoCheck sends WP, and choosing 维普 sends CQVIP.
                if (SystemType == "万方")
                {
                    SystemType = "WF";
                }
                else if (SystemType == "Paperpass")
                {
                    SystemType = "PP";
                }
                else if (SystemType == "GoCheck")
                {
                    SystemType = "WP";
                }
                else if (SystemType == "维普")
                {
                    SystemType = "CQVIP";
                }
                else if (SystemType == "Paperrater")
                {
                    SystemType = "PR";
                }
                else if (SystemType == "不抄袭")
                {
                    SystemType = "PP";
                }
                else if (SystemType == "Turnitin国际版")
                {
                    SystemType = "TURNITIN";
                }
                else if (SystemType == "TurnitinUK")
                {
                    SystemType = "TURNITINUK";
                }
                else
                {
                    SystemType = "MiddleCheck";
                }

                // Both picker values carry a time of day as well as a date and are passed
                // unchanged; nothing checks that the start comes before the end.
                DateTime nowStartTime = this.dateTimePickerOtherSysCheckForStart.Value;
                DateTime nowEndTime = this.dateTimePickerOtherSysCheckForEnd.Value;

                DataSet allOrderData = null;

                using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                {
                    // Main.Nick_id tells the server whose orders to return.
                    allOrderData = proxy.GetOrderList(Main.Nick_id, nowStartTime, nowEndTime, ordernumber, ordernumber, SystemType);
                }

                // Turned off before binding so only the designer columns appear, each filled from
                // the table column named by its DataPropertyName; any other table columns are not
                // shown.
                this.dataGridViewOtherSysOrder.AutoGenerateColumns = false;

                // A null result, a result with no tables or an empty first table all clear the
                // grid by unbinding it.
                if (allOrderData != null && allOrderData.Tables.Count > 0 && allOrderData.Tables[0].Rows.Count > 0)
                {
                    // Binding raises DataBindingComplete, which writes the link captions for the
                    // new rows.
                    this.dataGridViewOtherSysOrder.DataSource = allOrderData.Tables[0];
                }
                else
                {
                    this.dataGridViewOtherSysOrder.DataSource = null;
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        private void buttonOtherSysChecForCheck_Click(object sender, EventArgs e)
        {
            // 0 means nothing is selected. Each radio's Tag holds its type number as a string:
            // radioButtonPaperpass 2, radioButtonWeipu 3, radioButtonPaperrater 4, rbTurnitinUK 7,
            // radioButtonCqvip 8. The tests run one after another, so if more than one radio were
            // checked, the last one tested would win.
            int checkType = 0;
            if (this.radioButtonPaperpass.Checked)
            {
                checkType = Convert.ToInt32(this.radioButtonPaperpass.Tag);
            }
            if (this.radioButtonWeipu.Checked)
            {
                checkType = Convert.ToInt32(this.radioButtonWeipu.Tag);
            }
            if (this.radioButtonCqvip.Checked)
            {
                checkType = Convert.ToInt32(this.radioButtonCqvip.Tag);
            }
            if (this.radioButtonPaperrater.Checked)
            {
                checkType = Convert.ToInt32(this.radioButtonPaperrater.Tag);
            }
            if (this.rbTurnitinUK.Checked)
            {
                checkType = Convert.ToInt32(this.rbTurnitinUK.Tag);
            }

            // Stops with a prompt when no radio is checked, before any dialog is opened.
            if (checkType <= 0)
            {
                MessageBox.Show(@"未选择要进行论文检测系统类型，请选择检测系统类型！");
                return;
            }

            // Each case opens a modal dialog for its type, owned by Program.PMain. When the dialog
            // returns OK, the search handler runs again with the current filters so the new order
            // shows in the grid; any other result, or a number with no case, does nothing.
            switch (checkType)
            {
                default:
                    break;
                case 1:// 万方
                    CheckThesis.WanFang wfc = new CheckThesis.WanFang(Program.PMain);
                    if (wfc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 2:// paperpass
                    CheckThesis.PaperPass ppc = new CheckThesis.PaperPass(Program.PMain);
                    if (ppc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 3:// GoCheck
                    CheckThesis.WP wpc = new CheckThesis.WP(Program.PMain);
                    if (wpc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 4:// Paperrater
                    CheckThesis.PaperRate prc = new CheckThesis.PaperRate(Program.PMain);
                    if (prc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 5:// 不抄袭
                    CheckThesis.BCX bcxc = new CheckThesis.BCX(Program.PMain);
                    if (bcxc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 6:// Turnitin
                    CheckThesis.Turnitin tnc = new CheckThesis.Turnitin(Program.PMain);
                    if (tnc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 7:// TurnitinUK
                    CheckThesis.TurnitinUK tnukc = new CheckThesis.TurnitinUK(Program.PMain);
                    if (tnukc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
                case 8:
                    // Type 8 comes from the Tag of radioButtonCqvip.
                    CheckThesis.CQVIP cqvipc = new CheckThesis.CQVIP(Program.PMain);
                    if (cqvipc.ShowDialog() == DialogResult.OK)
                    {
                        buttonOtherSysCheckForSearch_Click(this.buttonOtherSysCheckForSearch, new EventArgs());
                    }
                    break;
            }
        }

        private void radioButtonPaperrater_Click(object sender, EventArgs e)
        {
            // Shared Click handler for radioButtonPaperpass, radioButtonWeipu and
            // radioButtonPaperrater. The cast throws InvalidCastException for a sender that is not
            // a RadioButton, so the null test only catches a null sender.
            RadioButton rb = (RadioButton)sender;
            if (rb != null)
            {
                object tag = rb.Tag;

                // Clears these three and then checks again the one whose Tag matches;
                // radioButtonCqvip and rbTurnitinUK are not set here. Example: a click on the
                // radio tagged '3' leaves radioButtonWeipu as the only one of the three that is
                // checked.
                radioButtonPaperpass.Checked = false;
                radioButtonWeipu.Checked = false;
                radioButtonPaperrater.Checked = false;

                // Convert.ToInt32 parses the string Tag; a value outside 2 to 4 matches no case
                // and leaves all three cleared.
                switch (Convert.ToInt32(tag))
                {
                    case 2:
                        radioButtonPaperpass.Checked = true;
                        break;
                    case 3:
                        radioButtonWeipu.Checked = true;
                        break;
                    case 4:
                        radioButtonPaperrater.Checked = true;
                        break;

                }
            }
        }

        //下载报告
        private void dataGridViewOtherSysOrder_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Errors, including a NullReferenceException from a cell whose Value is null, are
            // shown in a message box and no browser is started.
            try
            {
                String downloadFileUrl = "";
                // Only the two link columns, yuanwen_dl and id, react, and only on data rows,
                // since a header click has RowIndex -1. Clicks on checkbox or text cells leave the
                // URL empty and open nothing.
                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewLinkColumn) && e.RowIndex >= 0)
                {
                    // Server host from ProxyFactory; every relative URL below is built from http
                    // and this host.
                    string serverAddress = Thesis.Client.Unit.ProxyFactory.GetAddress();
                    // Each thesis_type reads its own ApiType flag in Main.LoginInformation. In
                    // XMLRPC mode most report clicks on the id column leave the URL empty, which
                    // sends them to the GetDownloadReport fallback at the end; clicks on
                    // yuanwen_dl build a /yuanwen/ path from the yuanwen cell.
                    if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "WF")
                    {
                        if (Main.LoginInformation.ApiTypeWF == "XMLRPC")
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                        else
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // The non-XMLRPC WF report URL joins wf_id, nick_id and tid1 taken
                                // from the tid cell. Example: wf_id 'a1', nick_id 'u' and tid 't9'
                                // give Download.aspx?a1&nick_id=u&tid1=t9.
                                String WfDownloadPara = "", nick_id = Main.Nick_id, WFid = this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString(), tidStr = this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["tid"].Value.ToString();
                                WfDownloadPara += "&tid1=" + tidStr;

                                // WfDownloadPara is never empty here, because the tid1 part is
                                // always appended just above, so the conditional always takes it.
                                String paras = WFid + "&nick_id=" + nick_id + (WfDownloadPara != "" ? WfDownloadPara : "");
                                downloadFileUrl = String.Format("http://{0}/Download.aspx?{1}", serverAddress, paras);
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "PP")
                    {
                        // PP rows read ApiTypePP; every type reads its own flag, so the mode can
                        // differ from one system to another.
                        if (Main.LoginInformation.ApiTypePP == "XMLRPC")
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // XMLRPC report clicks on PP rows build an external address only
                                // when xtbz is not '0'; with '0' the URL stays empty and the
                                // web-service fallback supplies it.
                                if (this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString() != "0")
                                {
                                    downloadFileUrl = string.Format("http://www.buchaoxi.com/lunwenxt/RarView.aspx?REPORTNAME={0}.pdf", this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                                }
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                        else
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // In non-XMLRPC mode, xtbz '0' and any other value select two
                                // different external report addresses, both keyed by wf_id,
                                // matching the CanDownloadPPReport versus CanDownloadPPReport2
                                // split in RefreshStatus.
                                if (this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString() == "0")
                                {
                                    downloadFileUrl = string.Format("http://www.paperpass.com/user_down_report.aspx?&filename={0}", this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                                }
                                else
                                {
                                    downloadFileUrl = string.Format("http://www.buchaoxi.com/lunwenxt/RarView.aspx?REPORTNAME={0}.pdf", this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                                }
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "PR")
                    {
                        if (Main.LoginInformation.ApiTypePR == "XMLRPC")
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // PR的检测报告都需要到本站下载
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                        else
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                string serverAddressByUrl = Thesis.Client.Unit.ProxyFactory.GetAddress();
                                // Non-XMLRPC PR reports go through a download handler on the same
                                // server, with wf_id passed as FileName.
                                downloadFileUrl = String.Format("http://{0}/{1}?FileName={2}", serverAddressByUrl, "Ajax/PaperRateDownload.ashx", this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString());
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "WP")
                    {
                        if (Main.LoginInformation.ApiTypeWP == "XMLRPC")
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    // WP source files are named from tid with trailing commas
                                    // removed, plus .txt. Example: tid 'T1,' becomes T1.txt.
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["tid"].Value.ToString().TrimEnd(',') + ".txt");
                                }
                            }
                        }
                        else
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // Non-XMLRPC WP reports first ask for a validate code. If the
                                // dialog is cancelled the code stays empty, and the URL is still
                                // built and opened with an empty ValidateCode.
                                string validateCode = "";
                                using (InputTradePass input = new InputTradePass("WP_NOTrade"))
                                {
                                    if (input.ShowDialog() == DialogResult.OK)
                                    {
                                        validateCode = input.ValidateCode;
                                    }
                                }
                                string serverAddressByUrl = Thesis.Client.Unit.ProxyFactory.GetAddress();

                                downloadFileUrl = String.Format("http://{0}/{1}?FileName={2}&ValidateCode={3}", serverAddressByUrl, "Ajax/WPDownload.ashx", this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString(), validateCode);
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["tid"].Value.ToString().TrimEnd(',') + ".txt");
                                }
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "TURNITIN")
                    {
                        if (Main.LoginInformation.ApiTypeTurnitin == "XMLRPC")
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {

                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                        else
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                // Non-XMLRPC Turnitin report links reuse the /yuanwen/ path with
                                // the xtbz cell as the file name; TURNITINUK rows do the same
                                // below.
                                downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString());
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                    }
                    else if (dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["thesis_type"].Value.ToString() == "TURNITINUK")
                    {
                        if (Main.LoginInformation.ApiTypeTurnitinUK == "XMLRPC")
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {

                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                        else
                        {
                            if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "id")
                            {
                                downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["xtbz"].Value.ToString());
                            }
                            else
                            {
                                if (this.dataGridViewOtherSysOrder.Columns[e.ColumnIndex].Name == "yuanwen_dl")
                                {
                                    downloadFileUrl = String.Format("http://{0}/yuanwen/{1}", serverAddress, this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["yuanwen"].Value.ToString());
                                }
                            }
                        }
                    }
                    // 其他情况，WS来处理
                    if (string.IsNullOrEmpty(downloadFileUrl))
                    {
                        // Fallback for any link click that built no URL, including XMLRPC report
                        // clicks and types with no branch such as CQVIP; the server returns the
                        // address for the row's wf_id.
                        using (WebServiceForThesis proxy = Thesis.Client.Unit.ProxyFactory.GetProxy())
                        {
                            downloadFileUrl = proxy.GetDownloadReport(this.dataGridViewOtherSysOrder.Rows[e.RowIndex].Cells["wf_id"].Value.ToString(), "");
                        }
                    }

                }
                // The URL is still empty here when the click was not on a link cell or when the
                // server returned nothing, and then no process is started.
                if (!String.IsNullOrEmpty(downloadFileUrl))
                {
                    // Opens the URL in a new IExplore.exe process; a failure to start it is
                    // reported by the catch below.
                    ProcessStartInfo process = new ProcessStartInfo("IExplore.exe");
                    process.Arguments = downloadFileUrl;
                    Process.Start(process);
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        //判断gridview是否有选中行
        private bool GetCheckedRow()
        {
            // Besides returning whether any row is checked, this sets isNeedInputWPValidateCode
            // when a checked WP or CQVIP row is still pending. It never clears the flag.
            bool result = false;
            // Keeps looping after the first checked row, because a later checked WP or CQVIP row
            // may still need to set the flag.
            for(int index=0;index< this.dataGridViewOtherSysOrder.Rows.Count;index++)
            {
                DataGridViewCheckBoxCell cell = this.dataGridViewOtherSysOrder.Rows[index].Cells["CheckColumn"] as DataGridViewCheckBoxCell;
                // Uses the same EditedFormattedValue test as RefreshStatus, so both methods agree
                // on which rows count as checked.
                if (cell.EditedFormattedValue != null && Convert.ToBoolean(cell.EditedFormattedValue))
                {
                    result = true;
                    if (this.dataGridViewOtherSysOrder.Rows[index].Cells["Thesis_Type"].Value.ToString() == "WP" || this.dataGridViewOtherSysOrder.Rows[index].Cells["Thesis_Type"].Value.ToString() == "CQVIP")
                    {
                        // A row is pending when its status contains none of 检测成功, 检测完成 or 检测失败;
                        // RefreshStatus uses the same test to decide which rows need a server
                        // query.
                        if (this.dataGridViewOtherSysOrder.Rows[index].Cells["check_status"].Value.ToString().IndexOf("检测成功") == -1 && this.dataGridViewOtherSysOrder.Rows[index].Cells["check_status"].Value.ToString().IndexOf("检测完成") == -1 && this.dataGridViewOtherSysOrder.Rows[index].Cells["check_status"].Value.ToString().IndexOf("检测失败") == -1)
                        {
                            isNeedInputWPValidateCode = true;
                        }
                    }
                }
            }
            return result;
        }

        //刷新状态
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Cleared first because GetCheckedRow only ever sets the flag, so a value left over
            // from an earlier click cannot bring up the dialog.
            isNeedInputWPValidateCode = false;

            //未选择任何行
            if(!GetCheckedRow())
            {
                MessageBox.Show("请至少选择一行进行刷新状态");
                return;
            }

            string validateCode = "";
            // The code is asked for only when a checked WP or CQVIP row is pending and the WP API
            // is XMLRPC. A cancelled dialog sends "". WP and CQVIP rows receive the same code.
            if (isNeedInputWPValidateCode && Main.LoginInformation.ApiTypeWP=="XMLRPC")
            {
                isNeedInputWPValidateCode = false;
                using (InputTradePass input = new InputTradePass("WP_NOTrade"))
                {
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        validateCode = input.ValidateCode;
                    }
                }
            }
            // Runs even when the code is empty; WP and CQVIP rows then send an empty code and may
            // get the login-failure reply, which stops the refresh at that row.
            RefreshStatus(this.dataGridViewOtherSysOrder, validateCode);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string address = Thesis.Client.Unit.ProxyFactory.GetAddress();
            ProcessStartInfo process = new ProcessStartInfo("IExplore.exe");
            // The zip sits under /Down/cnki on the same host that ProxyFactory gives for the web
            // service.
            process.Arguments = string.Format("http://{0}/Down/cnki/秘籍指导.zip", address);

            Process.Start(process);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Navigates through Program.PMain: it shows the fund menu, sets the content header
            // text, then opens the recharge page.
            Program.PMain.ShowContentControl("Thesis.Client.Menu.FundManagerMenu");
            Program.PMain.contentCtrl.labelForControlName.Text = @"- 充值加款 -";
            Program.PMain.ShowContentControl("Thesis.Client.Win.FundManagerCharge");
        }


        private void button5_Click(object sender, EventArgs e)
        {
            // Same three steps as button1_Click, here for the service menu and the
            // paper-modification page.
            Program.PMain.ShowContentControl("Thesis.Client.Menu.ServicePlatformMenu");
            Program.PMain.contentCtrl.labelForControlName.Text = @"- 服务专区 -";
            Program.PMain.ShowContentControl("Thesis.Client.Win.ServicePlatformModify");
        }
    }
}
