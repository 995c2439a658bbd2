/*
 * Fills the content area with a short description and one button that opens a page of the web site
 * in Internet Explorer. Subclasses supply only the text, the button label and the page path. The
 * site address comes from ProxyFactory at click time, and the user's Nick_id goes in the query
 * string.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace Thesis.Client.Win
{
    /// <summary>
    /// 由网站提供的业务页面：按钮在浏览器中打开网站上对应的页面（带上用户的 nick_id）
    /// </summary>
    public class SitePage : UserControl
    {
        private readonly string _path;
        private Label labelDescription;
        private Button buttonOpen;

        protected SitePage(string description, string buttonText, string path)
        {
            _path = path;
            this.labelDescription = new Label();
            this.buttonOpen = DialogBase.StyledButton("buttonOpen", buttonText, new Point(40, 90), new Size(100, 28), this.buttonOpen_Click);
            this.labelDescription.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelDescription.Location = new Point(40, 40);
            this.labelDescription.Size = new Size(600, 40);
            this.labelDescription.Text = description;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonOpen);
            // This fixed size only matters until Main docks the page to fill the content panel.
            this.Size = new Size(703, 458);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            string address = Thesis.Client.Unit.ProxyFactory.GetAddress();
            ProcessStartInfo process = new ProcessStartInfo("IExplore.exe");
            process.Arguments = string.Format("http://{0}/{1}?nick_id={2}", address, _path, HttpUtility.UrlEncode(Main.Nick_id));
            // Process.Start throws a Win32Exception if IExplore.exe cannot be started.
            Process.Start(process);
        }
    }

    /// <summary>
    /// 余额充值：在网站上充值
    /// </summary>
    public class FundManagerCharge : SitePage
    {
        public FundManagerCharge()
            : base("账户充值由网站办理，点击“立即充值”在浏览器中打开充值页面。", "立即充值", "User/Charge.aspx")
        {
        }
    }

    /// <summary>
    /// 论文修改服务：在网站的服务专区办理
    /// </summary>
    public class ServicePlatformModify : SitePage
    {
        public ServicePlatformModify()
            : base("论文修改服务由网站提供，点击“进入服务专区”在浏览器中打开服务页面。", "进入服务专区", "User/ThesisModify.aspx")
        {
        }
    }

    /// <summary>
    /// 检测页面上隐藏的报告下载控件
    /// </summary>
    public class UserControlDownloadReport : UserControl
    {
    }
}
