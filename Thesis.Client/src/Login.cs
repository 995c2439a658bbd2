/*
 * Shows a borderless sign-in window that fills its account list from encrypted settings, sends the
 * typed account and password to the web service, and closes with OK only when that call succeeds.
 * On Load, initPage decrypts the stored account and password lists and pairs them by index in
 * PrDicLastLoginInfr, which the combo box then uses to fill in the password of the selected
 * account. The login button and the Enter key in either field run the same handler. On a
 * WebException it switches ProxyFactory.ServerFlag and retries, at most three attempts in all. The
 * links and the settings buttons open other dialogs modally over this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Thesis.Client.Unit;
using Thesis.Client.AppCode;
using Thesis.Client.WebServiceForThesisClien;
using System.ComponentModel;
using Thesis.Utility.Log;
using System.Net;
using System.Security.Principal;
using System.Reflection;
using Thesis.Utility;
using Thesis.Client;
using Thesis.Client.Properties;

namespace Thesis.Client
{
    /// <summary>
    /// Login dialog. It closes with DialogResult.OK only after a successful web service login, and
    /// Main.LoginInformation is set before that happens.
    /// </summary>
    public class Login : Form
    {

        /// <summary>
        /// Maps each remembered account to its saved password. initPage fills it, and on login it
        /// is passed to Common.SavePassword.
        /// </summary>
        Dictionary<string, string> PrDicLastLoginInfr = null;//登录账号的密码信息

        /// <summary>
        /// Built in the constructor from this form, after InitializeComponent has created the
        /// controls.
        /// </summary>
        Thesis.Client.Unit.FormStyle _formStyle = null;

        private IContainer components = null;
        private ComboBox comboBoxADAccount;
        private CheckBox checkBoxSavePassword;
        private LinkLabel linkLabelFindPassword;
        private LinkLabel linkLabelRegister;
        private TextBox textBoxPassword;
        private Label labelPassword;
        private Label labelADaccount;
        private Button buttonExit;
        private Button buttonLogin;
        private Button button1;
        private Panel panel1;
        private Label label1;
        private Button btnMinimize;
        private Button btnClose;
        private Button button2;

        // 初始化页面
        public void initPage()
        {
            // 标题栏内容
            this.Text = string.Format("norsarel(V {0})", Assembly.GetEntryAssembly().GetName().Version);

            // Both values come from the SoftSetting section as encrypted strings. Each key holds a
            // whole list in one value.
            String LastAccount = AppCode.Common.GetINIVar("SoftSetting", "LastTimeLoginAccount");
            String LastPassword = AppCode.Common.GetINIVar("SoftSetting", "LastTimeLoginPassword");

            // Decryption must come before Split, because the separator only appears in the
            // decrypted text.
            LastAccount = Encrypt.DecryptString(LastAccount);
            LastPassword = Encrypt.DecryptString(LastPassword);

            // The account and password lists are parallel and matched by index. For example,
            // "a#E@b" with "p1#E@p2" pairs a with p1 and b with p2.
            String[] LastAccountArr = LastAccount.Split(new String[] { "#E@" }, StringSplitOptions.None);
            String[] LastPasswordArr = LastPassword.Split(new String[] { "#E@" }, StringSplitOptions.None);

            // Each call makes a new dictionary, but comboBoxADAccount.Items is never cleared, so a
            // second call would list the accounts twice.
            PrDicLastLoginInfr = new Dictionary<string, string>();

            for(int i=0;i<LastAccountArr.Length;i++)
            {
                LastAccount = LastAccountArr[i];
                // Skipped blank entries still advance i, so later pairs stay aligned. For example,
                // "a#E@ #E@b" with "p1#E@x#E@p2" pairs a with p1 and b with p2, and x is never
                // used.
                if(!string.IsNullOrEmpty(LastAccount) && LastAccount.Trim() != "")
                {
                    comboBoxADAccount.Items.Add(LastAccount);

                    // If the password list is shorter than the account list, or the entry is
                    // blank, the account gets an empty password. Passwords are trimmed but account
                    // names are not.
                    LastPassword = LastPasswordArr.Length > i && !string.IsNullOrEmpty(LastPasswordArr[i]) &&  LastPasswordArr[i].Trim() != "" ? LastPasswordArr[i].Trim() : "";

                    // A repeated account is added to the combo box again each time, while the
                    // dictionary keeps only the last password seen for it.
                    if (PrDicLastLoginInfr.ContainsKey(LastAccount))
                    {
                        PrDicLastLoginInfr[LastAccount] = LastPassword;
                    }
                    else
                    {
                        PrDicLastLoginInfr.Add(LastAccount, LastPassword);
                    }
                }
            }

            // With no usable accounts the combo box has no selection and the password box keeps
            // its text.
            if (comboBoxADAccount.Items.Count > 0)
            {
                // Selecting an item raises SelectedIndexChanged, which reads PrDicLastLoginInfr.
                // The dictionary must therefore be filled before this point.
                comboBoxADAccount.SelectedIndex = 0;
            }
        }

        // 还原登录按钮
        private void doOkForLogin()
        {
            // Each path that leaves buttonLogin_Click calls this, so the button is enabled again
            // once the handler returns. A retry after a WebException skips it, because the next
            // pass disables the button anyway.
            buttonLogin.Text = "登录";
            buttonLogin.Enabled = true;
        }

        public Login()
        {
            // Must run first, because the style setup and FormStyle below use a form whose
            // controls already exist.
            InitializeComponent();

            // Lets this form accept a BackColor whose alpha is below 255.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this._formStyle = new Unit.FormStyle(this);
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // This counter is local, so each click starts again at zero. ProxyFactory.ServerFlag
            // is never reset, so the next click starts from the server chosen last.
            int CurrentLoginCounter = 0;//当前登录的轮询次数

            while (true)
            {
                try
                {
                    // The button stays disabled during the call, and the call blocks the UI thread
                    // until it returns.
                    buttonLogin.Text = "登录...";
                    buttonLogin.Enabled = false;

                    // The combo box Text is used, not SelectedItem, so an account typed by hand
                    // that is not in the list is still sent.
                    String ad = comboBoxADAccount.Text;
                    String password = textBoxPassword.Text;

                    // Only empty text is rejected. Whitespace-only input is still sent to the
                    // server.
                    if (string.IsNullOrEmpty(ad))
                    {
                        MessageBox.Show("请输入正确的登录账号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.doOkForLogin();
                        break;
                    }

                    if (string.IsNullOrEmpty(password))
                    {
                        MessageBox.Show("请输入正确的登录密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.doOkForLogin();
                        break;
                    }

                    Boolean isSucLogin = false;//是否成功登录

                    LoginInfo loginInfr = null;

                    // A new proxy is requested on each pass of the loop, so it comes after any
                    // change the WebException handler made to ProxyFactory.ServerFlag. The using
                    // block disposes it even when LoginForAll throws.
                    using (WebServiceForThesis Proxy = ProxyFactory.GetProxy())
                    {
                        // The result says whether login succeeded, and loginInfr is filled through
                        // the out parameter.
                        isSucLogin = Proxy.LoginForAll(ad, password, out loginInfr);
                    }

                    // The button is restored before any message box appears, whatever the result.
                    this.doOkForLogin();

                    if (!isSucLogin)
                    {
                        MessageBox.Show("登录失败，请确认账号或密码是否正确。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        if (this.checkBoxSavePassword.Checked)
                        {
                            // Passwords are saved only after a successful login with the checkbox
                            // ticked.
                            Common.SavePassword(this.PrDicLastLoginInfr, ad, password);
                        }

                        // This is set before DialogResult, because assigning OK closes the modal
                        // form.
                        Main.LoginInformation = loginInfr;

                        this.DialogResult = System.Windows.Forms.DialogResult.OK;

                        break;
                    }

                    // Keeps the form open after a failed login.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;


                }
                catch (WebException wex)
                {
                    // Each WebException moves to the next server and tries again: the first
                    // failure switches to SecondDomain, the second to DirectIp, and the third
                    // shows the error. The flag is set on ProxyFactory itself, so it stays changed
                    // after this method returns.
                    CurrentLoginCounter++;
                    if (CurrentLoginCounter < 3)
                    {
                        if (CurrentLoginCounter == 1)
                        {
                            ProxyFactory.ServerFlag = ProxyFactory.ServerIpFlag.SecondDomain;
                        }
                        else if (CurrentLoginCounter == 2)
                        {
                            ProxyFactory.ServerFlag = ProxyFactory.ServerIpFlag.DirectIp;
                        }

                        continue;
                    }
                    else
                    {
                        // Shown only on the third consecutive WebException, after the two server
                        // switches above have failed.
                        MessageBox.Show(wex.Message.ToString(), "提示");
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        this.doOkForLogin();
                        break;
                    }

                }
                catch (Exception ex)
                {
                    // Any exception other than WebException is reported once, with no retry and no
                    // server switch. This includes failures in Common.SavePassword.
                    MessageBox.Show(ex.Message.ToString(), "提示");
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    this.doOkForLogin();
                }

                // The loop only repeats through the continue in the WebException handler. Every
                // other path ends here or at an earlier break.
                break;
            }

        }

        private void linkLabelFindPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Thesis.Client.Win.FindPasswordForLogin findPassword = new Thesis.Client.Win.FindPasswordForLogin();
                // The dialog is modal, so the login form waits here until it is closed.
                findPassword.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors are logged and not shown to the user.
                ExceptionLog.WriteToLog(ex, typeof(Exception));
            }

        }

        private void linkLabelRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Thesis.Client.Win.UserRegister userRegister = new Thesis.Client.Win.UserRegister();
                // Opened modally like the find-password dialog, and errors are only logged.
                userRegister.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteToLog(ex, typeof(Exception));
            }

        }

        /// <summary>
        /// Both button1 and button2 use this handler, and any error is ignored.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Opened from the proxy button and from the small settings button at the top.
                Thesis.Client.Win.SysConfig sysConfig = new Thesis.Client.Win.SysConfig();
                sysConfig.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        private void comboBoxADAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every item comes from the same loop in initPage that fills the dictionary, so a
            // selected item normally has an entry. If none is found, the password box keeps its
            // current text.
            if (PrDicLastLoginInfr.ContainsKey(this.comboBoxADAccount.SelectedItem.ToString()))
            {
                textBoxPassword.Text = PrDicLastLoginInfr[this.comboBoxADAccount.SelectedItem.ToString()];
            }
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so every control and the dictionary-filling code are
            // ready.
            this.initPage();
        }

        private void comboBoxADAccount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter runs the same login path as clicking the button.
            if (e.KeyChar == (char)Keys.Enter)
            {
                // The key press is not marked handled, so the control still gets the Enter key
                // after the login attempt.
                buttonLogin_Click(this.buttonLogin,EventArgs.Empty);
            }
        }

        private void textBoxPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                buttonLogin_Click(this.buttonLogin, EventArgs.Empty);
            }
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            // The form has no system border, so these small buttons stand in for the title-bar
            // controls.
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // When a modal form is closed this way, ShowDialog returns Cancel, the same result as
            // buttonExit.
            this.Close();
        }

        // 重新自定义FORM的样式
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                // Adds a style bit to the base window parameters without clearing the others.
                parms.Style |= 131072;
                return parms;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only when called from Dispose and not from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size borderless layout and wires the events. Both button1 and button2
        /// go to button1_Click. buttonExit has no click handler, and its DialogResult of Cancel
        /// closes the modal form. checkBoxSavePassword starts out ticked, and the password box
        /// masks its input.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Login));
            this.comboBoxADAccount = new ComboBox();
            this.checkBoxSavePassword = new CheckBox();
            this.linkLabelFindPassword = new LinkLabel();
            this.linkLabelRegister = new LinkLabel();
            this.textBoxPassword = new TextBox();
            this.labelPassword = new Label();
            this.labelADaccount = new Label();
            this.button1 = new Button();
            this.buttonExit = new Button();
            this.buttonLogin = new Button();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.btnMinimize = new Button();
            this.btnClose = new Button();
            this.button2 = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxADAccount
            // 
            this.comboBoxADAccount.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxADAccount.FormattingEnabled = true;
            this.comboBoxADAccount.Location = new Point(108, 124);
            this.comboBoxADAccount.Name = "comboBoxADAccount";
            this.comboBoxADAccount.Size = new Size(210, 21);
            this.comboBoxADAccount.TabIndex = 0;
            this.comboBoxADAccount.SelectedIndexChanged += new EventHandler(this.comboBoxADAccount_SelectedIndexChanged);
            this.comboBoxADAccount.KeyPress += new KeyPressEventHandler(this.comboBoxADAccount_KeyPress);
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.AutoSize = true;
            this.checkBoxSavePassword.BackColor = Color.Transparent;
            this.checkBoxSavePassword.Checked = true;
            this.checkBoxSavePassword.CheckState = CheckState.Checked;
            this.checkBoxSavePassword.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxSavePassword.ForeColor = Color.FromArgb(114, 114, 116);
            this.checkBoxSavePassword.Location = new Point(124, 207);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.Size = new Size(82, 18);
            this.checkBoxSavePassword.TabIndex = 5;
            this.checkBoxSavePassword.Text = "记住密码";
            this.checkBoxSavePassword.UseVisualStyleBackColor = false;
            // 
            // linkLabelFindPassword
            // 
            this.linkLabelFindPassword.AutoSize = true;
            this.linkLabelFindPassword.BackColor = Color.Transparent;
            this.linkLabelFindPassword.DisabledLinkColor = Color.FromArgb(114, 114, 116);
            this.linkLabelFindPassword.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.linkLabelFindPassword.LinkColor = Color.FromArgb(114, 114, 116);
            this.linkLabelFindPassword.Location = new Point(327, 168);
            this.linkLabelFindPassword.Name = "linkLabelFindPassword";
            this.linkLabelFindPassword.Size = new Size(70, 14);
            this.linkLabelFindPassword.TabIndex = 4;
            this.linkLabelFindPassword.TabStop = true;
            this.linkLabelFindPassword.Text = "忘记密码?";
            this.linkLabelFindPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelFindPassword_LinkClicked);
            // 
            // linkLabelRegister
            // 
            this.linkLabelRegister.AutoSize = true;
            this.linkLabelRegister.BackColor = Color.Transparent;
            this.linkLabelRegister.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.linkLabelRegister.LinkColor = Color.FromArgb(114, 114, 116);
            this.linkLabelRegister.Location = new Point(327, 127);
            this.linkLabelRegister.Name = "linkLabelRegister";
            this.linkLabelRegister.Size = new Size(77, 14);
            this.linkLabelRegister.TabIndex = 3;
            this.linkLabelRegister.TabStop = true;
            this.linkLabelRegister.Text = "新用户注册";
            this.linkLabelRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelRegister_LinkClicked);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPassword.Location = new Point(108, 164);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(210, 23);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.KeyPress += new KeyPressEventHandler(this.textBoxPassword_KeyPress);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = Color.Transparent;
            this.labelPassword.Font = new Font("宋体", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelPassword.Location = new Point(37, 168);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(68, 14);
            this.labelPassword.TabIndex = 1;
            this.labelPassword.Text = "密  码：";
            // 
            // labelADaccount
            // 
            this.labelADaccount.AutoSize = true;
            this.labelADaccount.BackColor = Color.Transparent;
            this.labelADaccount.Font = new Font("宋体", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelADaccount.Location = new Point(40, 127);
            this.labelADaccount.Name = "labelADaccount";
            this.labelADaccount.Size = new Size(68, 14);
            this.labelADaccount.TabIndex = 0;
            this.labelADaccount.Text = "账  号：";
            // 
            // button1
            // 
            this.button1.BackgroundImage = Resources.按钮背景;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(284, 254);
            this.button1.Name = "button1";
            this.button1.Size = new Size(81, 28);
            this.button1.TabIndex = 7;
            this.button1.Text = "代  理";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.BackgroundImage = Resources.按钮背景;
            this.buttonExit.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.FlatAppearance.BorderSize = 0;
            this.buttonExit.FlatStyle = FlatStyle.Flat;
            this.buttonExit.ForeColor = Color.White;
            this.buttonExit.Location = new Point(190, 254);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(81, 28);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "退   出";
            this.buttonExit.UseVisualStyleBackColor = true;
            // 
            // buttonLogin
            // 
            this.buttonLogin.BackgroundImage = Resources.按钮背景;
            this.buttonLogin.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonLogin.FlatAppearance.BorderSize = 0;
            this.buttonLogin.FlatStyle = FlatStyle.Flat;
            this.buttonLogin.ForeColor = Color.White;
            this.buttonLogin.Location = new Point(96, 254);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new Size(81, 28);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "登   录";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new EventHandler(this.buttonLogin_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(43, 72);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(5);
            this.panel1.Size = new Size(354, 27);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(255, 121, 0);
            this.label1.Location = new Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(269, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = ">>亲爱的用户，欢迎使用norsarel！";
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackgroundImage = Resources.缩小;
            this.btnMinimize.FlatAppearance.BorderSize = 0;
            this.btnMinimize.FlatAppearance.MouseDownBackColor = Color.FromArgb(230, 244, 250);
            this.btnMinimize.FlatStyle = FlatStyle.Flat;
            this.btnMinimize.Location = new Point(367, 19);
            this.btnMinimize.MaximumSize = new Size(28, 16);
            this.btnMinimize.MinimumSize = new Size(28, 16);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new Size(28, 16);
            this.btnMinimize.TabIndex = 15;
            this.btnMinimize.UseVisualStyleBackColor = true;
            this.btnMinimize.Click += new EventHandler(this.btnMinimize_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = Resources.关闭;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(230, 244, 250);
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(400, 19);
            this.btnClose.MaximumSize = new Size(28, 16);
            this.btnClose.MinimumSize = new Size(28, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(28, 16);
            this.btnClose.TabIndex = 14;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // button2
            // 
            this.button2.BackgroundImage = Resources.设置;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = Color.FromArgb(230, 244, 250);
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new Point(333, 19);
            this.button2.MaximumSize = new Size(28, 16);
            this.button2.MinimumSize = new Size(28, 16);
            this.button2.Name = "button2";
            this.button2.Size = new Size(28, 16);
            this.button2.TabIndex = 16;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button1_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImage = Resources.飞渡登录窗;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(447, 294);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.comboBoxADAccount);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBoxSavePassword);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.linkLabelFindPassword);
            this.Controls.Add(this.linkLabelRegister);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelADaccount);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(447, 298);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(447, 294);
            this.Name = "Login";
            this.Padding = new Padding(5);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "飞渡论文检测";
            this.Load += new EventHandler(this.Login_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
