namespace Thesis.Client.Win
{
    partial class CheckManualMiddle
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckManualMiddle));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel13 = new System.Windows.Forms.Panel();
            this.labCQVIP = new System.Windows.Forms.Label();
            this.radioButtonCqvip = new System.Windows.Forms.RadioButton();
            this.button5 = new System.Windows.Forms.Button();
            this.labTURUK = new System.Windows.Forms.Label();
            this.labPR = new System.Windows.Forms.Label();
            this.labWP = new System.Windows.Forms.Label();
            this.labPP = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.rbTurnitinUK = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.radioButtonPaperrater = new System.Windows.Forms.RadioButton();
            this.dateTimePickerOtherSysCheckForEnd = new System.Windows.Forms.DateTimePicker();
            this.button4 = new System.Windows.Forms.Button();
            this.buttonOtherSysChecForCheck = new System.Windows.Forms.Button();
            this.radioButtonWeipu = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.radioButtonPaperpass = new System.Windows.Forms.RadioButton();
            this.dateTimePickerOtherSysCheckForStart = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonOtherSysCheckForSearch = new System.Windows.Forms.Button();
            this.comboBoxOtherSysCheckForOrderStatus = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxOtherSysCheckForSysType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxOtherSysCheckForOrderNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dataGridViewOtherSysOrder = new System.Windows.Forms.DataGridView();
            this.userControlDownloadReport1 = new UserControlDownloadReport();
            this.CheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.thesis_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wf_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zhanghao_bz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yuanwen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yuanwen_dl = new System.Windows.Forms.DataGridViewLinkColumn();
            this.id = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xtbz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOtherSysOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.labCQVIP);
            this.panel13.Controls.Add(this.radioButtonCqvip);
            this.panel13.Controls.Add(this.button5);
            this.panel13.Controls.Add(this.labTURUK);
            this.panel13.Controls.Add(this.labPR);
            this.panel13.Controls.Add(this.labWP);
            this.panel13.Controls.Add(this.labPP);
            this.panel13.Controls.Add(this.button2);
            this.panel13.Controls.Add(this.button1);
            this.panel13.Controls.Add(this.rbTurnitinUK);
            this.panel13.Controls.Add(this.groupBox1);
            this.panel13.Controls.Add(this.button3);
            this.panel13.Controls.Add(this.buttonRefresh);
            this.panel13.Controls.Add(this.radioButtonPaperrater);
            this.panel13.Controls.Add(this.dateTimePickerOtherSysCheckForEnd);
            this.panel13.Controls.Add(this.button4);
            this.panel13.Controls.Add(this.buttonOtherSysChecForCheck);
            this.panel13.Controls.Add(this.radioButtonWeipu);
            this.panel13.Controls.Add(this.label9);
            this.panel13.Controls.Add(this.radioButtonPaperpass);
            this.panel13.Controls.Add(this.dateTimePickerOtherSysCheckForStart);
            this.panel13.Controls.Add(this.label8);
            this.panel13.Controls.Add(this.buttonOtherSysCheckForSearch);
            this.panel13.Controls.Add(this.comboBoxOtherSysCheckForOrderStatus);
            this.panel13.Controls.Add(this.label7);
            this.panel13.Controls.Add(this.comboBoxOtherSysCheckForSysType);
            this.panel13.Controls.Add(this.label6);
            this.panel13.Controls.Add(this.textBoxOtherSysCheckForOrderNumber);
            this.panel13.Controls.Add(this.label5);
            this.panel13.Controls.Add(this.pictureBox1);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(703, 255);
            this.panel13.TabIndex = 0;
            // 
            // labCQVIP
            // 
            this.labCQVIP.AutoSize = true;
            this.labCQVIP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(4)))));
            this.labCQVIP.Location = new System.Drawing.Point(241, 152);
            this.labCQVIP.Name = "labCQVIP";
            this.labCQVIP.Size = new System.Drawing.Size(113, 12);
            this.labCQVIP.TabIndex = 48;
            this.labCQVIP.Text = "(价格:每千字0.6元)";
            // 
            // radioButtonCqvip
            // 
            this.radioButtonCqvip.AutoSize = true;
            this.radioButtonCqvip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.radioButtonCqvip.Location = new System.Drawing.Point(256, 132);
            this.radioButtonCqvip.Name = "radioButtonCqvip";
            this.radioButtonCqvip.Size = new System.Drawing.Size(47, 16);
            this.radioButtonCqvip.TabIndex = 47;
            this.radioButtonCqvip.Tag = "8";
            this.radioButtonCqvip.Text = "维普";
            this.radioButtonCqvip.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.ForeColor = System.Drawing.Color.White;
            this.button5.Location = new System.Drawing.Point(581, 76);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(89, 27);
            this.button5.TabIndex = 5;
            this.button5.Text = "论文修改服务";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // labTURUK
            // 
            this.labTURUK.AutoSize = true;
            this.labTURUK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(4)))));
            this.labTURUK.Location = new System.Drawing.Point(476, 152);
            this.labTURUK.Name = "labTURUK";
            this.labTURUK.Size = new System.Drawing.Size(113, 12);
            this.labTURUK.TabIndex = 46;
            this.labTURUK.Text = "(价格:每千字4.5元)";
            // 
            // labPR
            // 
            this.labPR.AutoSize = true;
            this.labPR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(4)))));
            this.labPR.Location = new System.Drawing.Point(357, 152);
            this.labPR.Name = "labPR";
            this.labPR.Size = new System.Drawing.Size(113, 12);
            this.labPR.TabIndex = 45;
            this.labPR.Text = "(价格:每千字0.6元)";
            // 
            // labWP
            // 
            this.labWP.AutoSize = true;
            this.labWP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(4)))));
            this.labWP.Location = new System.Drawing.Point(120, 152);
            this.labWP.Name = "labWP";
            this.labWP.Size = new System.Drawing.Size(113, 12);
            this.labWP.TabIndex = 44;
            this.labWP.Text = "(价格:每千字0.5元)";
            // 
            // labPP
            // 
            this.labPP.AutoSize = true;
            this.labPP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(4)))));
            this.labPP.Location = new System.Drawing.Point(7, 152);
            this.labPP.Name = "labPP";
            this.labPP.Size = new System.Drawing.Size(113, 12);
            this.labPP.TabIndex = 43;
            this.labPP.Text = "(价格:每千字0.7元)";
            // 
            // button2
            // 
            this.button2.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(444, 76);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(89, 27);
            this.button2.TabIndex = 4;
            this.button2.Text = "下载修改秘籍";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(33, 76);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(89, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "余额充值";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // rbTurnitinUK
            // 
            this.rbTurnitinUK.AutoSize = true;
            this.rbTurnitinUK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.rbTurnitinUK.Location = new System.Drawing.Point(492, 133);
            this.rbTurnitinUK.Name = "rbTurnitinUK";
            this.rbTurnitinUK.Size = new System.Drawing.Size(83, 16);
            this.rbTurnitinUK.TabIndex = 9;
            this.rbTurnitinUK.Tag = "7";
            this.rbTurnitinUK.Text = "TurnitinUK";
            this.rbTurnitinUK.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(227)))), ((int)(((byte)(237)))));
            this.groupBox1.Location = new System.Drawing.Point(0, 178);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(700, 2);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // button3
            // 
            this.button3.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(307, 76);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(89, 27);
            this.button3.TabIndex = 3;
            this.button3.Text = "查询结果";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.buttonRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonRefresh.FlatAppearance.BorderSize = 0;
            this.buttonRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRefresh.ForeColor = System.Drawing.Color.White;
            this.buttonRefresh.Location = new System.Drawing.Point(581, 187);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 27);
            this.buttonRefresh.TabIndex = 16;
            this.buttonRefresh.Text = "刷新状态";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // radioButtonPaperrater
            // 
            this.radioButtonPaperrater.AutoSize = true;
            this.radioButtonPaperrater.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.radioButtonPaperrater.Location = new System.Drawing.Point(372, 132);
            this.radioButtonPaperrater.Name = "radioButtonPaperrater";
            this.radioButtonPaperrater.Size = new System.Drawing.Size(83, 16);
            this.radioButtonPaperrater.TabIndex = 8;
            this.radioButtonPaperrater.Tag = "4";
            this.radioButtonPaperrater.Text = "Paperrater";
            this.radioButtonPaperrater.UseVisualStyleBackColor = true;
            this.radioButtonPaperrater.Click += new System.EventHandler(this.radioButtonPaperrater_Click);
            // 
            // dateTimePickerOtherSysCheckForEnd
            // 
            this.dateTimePickerOtherSysCheckForEnd.Location = new System.Drawing.Point(302, 221);
            this.dateTimePickerOtherSysCheckForEnd.Name = "dateTimePickerOtherSysCheckForEnd";
            this.dateTimePickerOtherSysCheckForEnd.Size = new System.Drawing.Size(135, 21);
            this.dateTimePickerOtherSysCheckForEnd.TabIndex = 14;
            // 
            // button4
            // 
            this.button4.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.ForeColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(600, 128);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(89, 27);
            this.button4.TabIndex = 10;
            this.button4.Text = "提交论文检测";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.buttonOtherSysChecForCheck_Click);
            // 
            // buttonOtherSysChecForCheck
            // 
            this.buttonOtherSysChecForCheck.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.buttonOtherSysChecForCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonOtherSysChecForCheck.FlatAppearance.BorderSize = 0;
            this.buttonOtherSysChecForCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOtherSysChecForCheck.ForeColor = System.Drawing.Color.White;
            this.buttonOtherSysChecForCheck.Location = new System.Drawing.Point(170, 76);
            this.buttonOtherSysChecForCheck.Name = "buttonOtherSysChecForCheck";
            this.buttonOtherSysChecForCheck.Size = new System.Drawing.Size(89, 27);
            this.buttonOtherSysChecForCheck.TabIndex = 2;
            this.buttonOtherSysChecForCheck.Text = "提交论文检测";
            this.buttonOtherSysChecForCheck.UseVisualStyleBackColor = true;
            this.buttonOtherSysChecForCheck.Click += new System.EventHandler(this.buttonOtherSysChecForCheck_Click);
            // 
            // radioButtonWeipu
            // 
            this.radioButtonWeipu.AutoSize = true;
            this.radioButtonWeipu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.radioButtonWeipu.Location = new System.Drawing.Point(148, 133);
            this.radioButtonWeipu.Name = "radioButtonWeipu";
            this.radioButtonWeipu.Size = new System.Drawing.Size(65, 16);
            this.radioButtonWeipu.TabIndex = 7;
            this.radioButtonWeipu.Tag = "3";
            this.radioButtonWeipu.Text = "GoCheck";
            this.radioButtonWeipu.UseVisualStyleBackColor = true;
            this.radioButtonWeipu.Click += new System.EventHandler(this.radioButtonPaperrater_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.label9.Location = new System.Drawing.Point(239, 225);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "结束时间：";
            // 
            // radioButtonPaperpass
            // 
            this.radioButtonPaperpass.AutoSize = true;
            this.radioButtonPaperpass.Checked = true;
            this.radioButtonPaperpass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.radioButtonPaperpass.Location = new System.Drawing.Point(25, 133);
            this.radioButtonPaperpass.Name = "radioButtonPaperpass";
            this.radioButtonPaperpass.Size = new System.Drawing.Size(77, 16);
            this.radioButtonPaperpass.TabIndex = 6;
            this.radioButtonPaperpass.TabStop = true;
            this.radioButtonPaperpass.Tag = "2";
            this.radioButtonPaperpass.Text = "Paperpass";
            this.radioButtonPaperpass.UseVisualStyleBackColor = true;
            this.radioButtonPaperpass.Click += new System.EventHandler(this.radioButtonPaperrater_Click);
            // 
            // dateTimePickerOtherSysCheckForStart
            // 
            this.dateTimePickerOtherSysCheckForStart.Location = new System.Drawing.Point(88, 221);
            this.dateTimePickerOtherSysCheckForStart.Name = "dateTimePickerOtherSysCheckForStart";
            this.dateTimePickerOtherSysCheckForStart.Size = new System.Drawing.Size(125, 21);
            this.dateTimePickerOtherSysCheckForStart.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.label8.Location = new System.Drawing.Point(24, 225);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "开始时间：";
            // 
            // buttonOtherSysCheckForSearch
            // 
            this.buttonOtherSysCheckForSearch.BackgroundImage = global::Thesis.Client.Properties.Resources.按钮背景;
            this.buttonOtherSysCheckForSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonOtherSysCheckForSearch.FlatAppearance.BorderSize = 0;
            this.buttonOtherSysCheckForSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOtherSysCheckForSearch.ForeColor = System.Drawing.Color.White;
            this.buttonOtherSysCheckForSearch.Location = new System.Drawing.Point(483, 187);
            this.buttonOtherSysCheckForSearch.Name = "buttonOtherSysCheckForSearch";
            this.buttonOtherSysCheckForSearch.Size = new System.Drawing.Size(75, 27);
            this.buttonOtherSysCheckForSearch.TabIndex = 15;
            this.buttonOtherSysCheckForSearch.Text = "查  询";
            this.buttonOtherSysCheckForSearch.UseVisualStyleBackColor = true;
            this.buttonOtherSysCheckForSearch.Click += new System.EventHandler(this.buttonOtherSysCheckForSearch_Click);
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
            this.comboBoxOtherSysCheckForOrderStatus.Location = new System.Drawing.Point(302, 190);
            this.comboBoxOtherSysCheckForOrderStatus.Name = "comboBoxOtherSysCheckForOrderStatus";
            this.comboBoxOtherSysCheckForOrderStatus.Size = new System.Drawing.Size(163, 20);
            this.comboBoxOtherSysCheckForOrderStatus.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.label7.Location = new System.Drawing.Point(238, 194);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "订单状态：";
            // 
            // comboBoxOtherSysCheckForSysType
            // 
            this.comboBoxOtherSysCheckForSysType.FormattingEnabled = true;
            this.comboBoxOtherSysCheckForSysType.Items.AddRange(new object[] {
            "所有系统",
            "Paperpass",
            "GoCheck",
            "维普",
            "Paperrater",
            "TurnitinUK"});
            this.comboBoxOtherSysCheckForSysType.Location = new System.Drawing.Point(89, 191);
            this.comboBoxOtherSysCheckForSysType.Name = "comboBoxOtherSysCheckForSysType";
            this.comboBoxOtherSysCheckForSysType.Size = new System.Drawing.Size(135, 20);
            this.comboBoxOtherSysCheckForSysType.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.label6.Location = new System.Drawing.Point(24, 195);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "检测系统：";
            // 
            // textBoxOtherSysCheckForOrderNumber
            // 
            this.textBoxOtherSysCheckForOrderNumber.Location = new System.Drawing.Point(483, 236);
            this.textBoxOtherSysCheckForOrderNumber.Name = "textBoxOtherSysCheckForOrderNumber";
            this.textBoxOtherSysCheckForOrderNumber.Size = new System.Drawing.Size(125, 21);
            this.textBoxOtherSysCheckForOrderNumber.TabIndex = 1;
            this.textBoxOtherSysCheckForOrderNumber.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(82)))), ((int)(((byte)(162)))));
            this.label5.Location = new System.Drawing.Point(431, 244);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "订单号：";
            this.label5.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(697, 114);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // dataGridViewOtherSysOrder
            // 
            this.dataGridViewOtherSysOrder.AllowUserToAddRows = false;
            this.dataGridViewOtherSysOrder.AllowUserToDeleteRows = false;
            this.dataGridViewOtherSysOrder.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.dataGridViewOtherSysOrder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewOtherSysOrder.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewOtherSysOrder.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewOtherSysOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOtherSysOrder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewOtherSysOrder.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewOtherSysOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOtherSysOrder.Location = new System.Drawing.Point(0, 255);
            this.dataGridViewOtherSysOrder.Name = "dataGridViewOtherSysOrder";
            this.dataGridViewOtherSysOrder.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dataGridViewOtherSysOrder.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewOtherSysOrder.RowTemplate.Height = 23;
            this.dataGridViewOtherSysOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewOtherSysOrder.Size = new System.Drawing.Size(703, 203);
            this.dataGridViewOtherSysOrder.TabIndex = 32;
            this.dataGridViewOtherSysOrder.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewOtherSysOrder_CellContentClick);
            // 
            // userControlDownloadReport1
            // 
            this.userControlDownloadReport1.Location = new System.Drawing.Point(167, 366);
            this.userControlDownloadReport1.Name = "userControlDownloadReport1";
            this.userControlDownloadReport1.Size = new System.Drawing.Size(351, 54);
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
            this.yuanwen_dl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.yuanwen_dl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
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
            this.xtbz.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.xtbz.Visible = false;
            this.xtbz.Width = 2;
            // 
            // CheckManualMiddle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlDownloadReport1);
            this.Controls.Add(this.dataGridViewOtherSysOrder);
            this.Controls.Add(this.panel13);
            this.Name = "CheckManualMiddle";
            this.Size = new System.Drawing.Size(703, 458);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOtherSysOrder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.RadioButton radioButtonPaperrater;
        private System.Windows.Forms.DateTimePicker dateTimePickerOtherSysCheckForEnd;
        private System.Windows.Forms.Button buttonOtherSysChecForCheck;
        private System.Windows.Forms.RadioButton radioButtonWeipu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radioButtonPaperpass;
        private System.Windows.Forms.DateTimePicker dateTimePickerOtherSysCheckForStart;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonOtherSysCheckForSearch;
        private System.Windows.Forms.ComboBox comboBoxOtherSysCheckForOrderStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxOtherSysCheckForSysType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxOtherSysCheckForOrderNumber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dataGridViewOtherSysOrder;
        private UserControlDownloadReport userControlDownloadReport1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbTurnitinUK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labTURUK;
        private System.Windows.Forms.Label labPR;
        private System.Windows.Forms.Label labWP;
        private System.Windows.Forms.Label labPP;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label labCQVIP;
        private System.Windows.Forms.RadioButton radioButtonCqvip;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn thesis_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn check_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn wf_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn money;
        private System.Windows.Forms.DataGridViewTextBoxColumn zhanghao_bz;
        private System.Windows.Forms.DataGridViewTextBoxColumn time;
        private System.Windows.Forms.DataGridViewTextBoxColumn yuanwen;
        private System.Windows.Forms.DataGridViewLinkColumn yuanwen_dl;
        private System.Windows.Forms.DataGridViewLinkColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn tid;
        private System.Windows.Forms.DataGridViewTextBoxColumn xtbz;
    }
}
