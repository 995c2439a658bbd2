/*
 * Hosts the whole client window. On load it runs the login dialog modally and closes unless the
 * login is confirmed, then shows the check section. Each top button swaps two controls built by
 * type name: a menu in the left panel and a page in contentCtrl.panelContent. It also sets the
 * title above the page. The static fields hold the login and proxy state that dialogs and pages
 * read without a Main reference. ProxyDictionaryInfo is filled when the type is first used, before
 * any window exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Thesis.Client.AppCode;
using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client
{
    /// <summary>
    /// 主窗口：启动时先显示登录窗口，登录成功后显示论文检测区。左边是当前区的菜单，右边是 contentCtrl。
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// 登录信息，由 Login 在登录成功时设置
        /// </summary>
        public static LoginInfo LoginInformation;

        /// <summary>
        /// 登录账号的 ID
        /// </summary>
        public static string Nick_id;

        /// <summary>
        /// 代理设置（IsProxy、ProxyIp、ProxyPort、ProxyUser、ProxyPassword），启动时从配置文件读取
        /// </summary>
        public static Dictionary<string, string> ProxyDictionaryInfo = LoadProxySetting();

        /// <summary>
        /// Public so that MenuControl links can set its title and ShowContentControl can reach
        /// panelContent.
        /// </summary>
        public ContentCtrl contentCtrl;
        private Panel panelTop;
        private Panel panelMenu;
        private Label labelTitle;
        private Button buttonCheck;
        private Button buttonCharge;
        private Button buttonService;

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always returns all five keys, which SysConfig reads by indexer. Only the password is
        /// stored encrypted, so only it is decrypted.
        /// </summary>
        private static Dictionary<string, string> LoadProxySetting()
        {
            var setting = new Dictionary<string, string>();
            foreach (string key in new[] { "IsProxy", "ProxyIp", "ProxyPort", "ProxyUser" })
            {
                setting[key] = Common.GetINIVar("ProxySetting", key);
            }
            setting["ProxyPassword"] = Encrypt.DecryptString(Common.GetINIVar("ProxySetting", "ProxyPassword"));
            return setting;
        }

        /// <summary>
        /// 显示指定类型的控件：Thesis.Client.Menu 的放在左边菜单栏，Thesis.Client.Win 的放在内容区
        /// </summary>
        public void ShowContentControl(string typeName)
        {
            // Type.GetType with true throws if the name does not resolve. Activator needs a public
            // parameterless constructor, which the menus and site pages shown here have.
            Control control = (Control)Activator.CreateInstance(Type.GetType(typeName, true));
            // Names under Thesis.Client.Menu. go to the left panel and every other name goes to
            // the content panel. For example, Thesis.Client.Win.CheckManualMiddle replaces only
            // the page.
            Control target = typeName.StartsWith("Thesis.Client.Menu.") ? (Control)panelMenu : contentCtrl.panelContent;
            // The list copy is needed because disposing a child removes it from target.Controls,
            // which would change the collection while it is being enumerated.
            foreach (Control old in target.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            control.Dock = DockStyle.Fill;
            target.Controls.Add(control);
        }

        private void Main_Load(object sender, EventArgs e)
        {
            Login login = new Login();
            // LoginInformation is read only after an OK result, so the copy of Nick_id below must
            // stay after this check.
            if (login.ShowDialog() != DialogResult.OK)
            {
                this.Close();
                return;
            }
            Nick_id = LoginInformation.Nick_id;
            // Calling the handler directly opens the check section as the starting view.
            buttonCheck_Click(buttonCheck, EventArgs.Empty);
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            // The menu is shown first and the page last. The title is set here because
            // ShowContentControl never touches it.
            ShowContentControl("Thesis.Client.Menu.CheckManualMenu");
            contentCtrl.labelForControlName.Text = "- 中期检测 -";
            ShowContentControl("Thesis.Client.Win.CheckManualMiddle");
        }

        private void buttonCharge_Click(object sender, EventArgs e)
        {
            ShowContentControl("Thesis.Client.Menu.FundManagerMenu");
            contentCtrl.labelForControlName.Text = "- 充值加款 -";
            ShowContentControl("Thesis.Client.Win.FundManagerCharge");
        }

        private void buttonService_Click(object sender, EventArgs e)
        {
            ShowContentControl("Thesis.Client.Menu.ServicePlatformMenu");
            contentCtrl.labelForControlName.Text = "- 服务专区 -";
            ShowContentControl("Thesis.Client.Win.ServicePlatformModify");
        }

        /// <summary>
        /// Top-bar buttons share one size and y = 12, so only x differs. At 520, 620 and 720, the
        /// 89-wide buttons leave 11 pixels between them.
        /// </summary>
        private static Button NavButton(string name, string text, int x, EventHandler click)
        {
            Button button = Thesis.Client.Win.DialogBase.StyledButton(name, text, new Point(x, 12), new Size(89, 28), click);
            button.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            return button;
        }

        /// <summary>
        /// Controls are added to the form fill-first because WinForms docks the last-added control
        /// first. So panelTop takes the top, panelMenu takes the left of what remains, and
        /// contentCtrl fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.labelTitle = new Label();
            this.panelMenu = new Panel();
            this.contentCtrl = new ContentCtrl();
            this.buttonCheck = NavButton("buttonCheck", "论文检测", 520, this.buttonCheck_Click);
            this.buttonCharge = NavButton("buttonCharge", "充值加款", 620, this.buttonCharge_Click);
            this.buttonService = NavButton("buttonService", "服务专区", 720, this.buttonService_Click);
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("宋体", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle.ForeColor = Color.FromArgb(255, 121, 0);
            this.labelTitle.Location = new Point(16, 16);
            this.labelTitle.Text = "飞渡论文检测";
            // 
            // panelTop
            // 
            this.panelTop.BackColor = Color.FromArgb(230, 244, 250);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Controls.Add(this.buttonCheck);
            this.panelTop.Controls.Add(this.buttonCharge);
            this.panelTop.Controls.Add(this.buttonService);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Size = new Size(900, 52);
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = Color.White;
            this.panelMenu.Dock = DockStyle.Left;
            this.panelMenu.Size = new Size(170, 500);
            // 
            // contentCtrl
            // 
            this.contentCtrl.Dock = DockStyle.Fill;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(885, 570);
            this.Controls.Add(this.contentCtrl);
            this.Controls.Add(this.panelMenu);
            this.Controls.Add(this.panelTop);
            this.Name = "Main";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "飞渡论文检测";
            this.Load += new EventHandler(this.Main_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// 内容区：上面是当前页面的标题，下面是页面本身
    /// </summary>
    public class ContentCtrl : UserControl
    {
        public Label labelForControlName;
        public Panel panelContent;

        /// <summary>
        /// panelContent is added before the label for the same docking reason as in Main: the label
        /// docks to the top first and the panel fills the space under it.
        /// </summary>
        public ContentCtrl()
        {
            this.labelForControlName = new Label();
            this.panelContent = new Panel();
            this.labelForControlName.Dock = DockStyle.Top;
            this.labelForControlName.Font = new Font("宋体", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelForControlName.ForeColor = Color.FromArgb(114, 114, 116);
            this.labelForControlName.Size = new Size(715, 26);
            this.labelForControlName.TextAlign = ContentAlignment.MiddleCenter;
            this.panelContent.Dock = DockStyle.Fill;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.labelForControlName);
        }
    }
}
