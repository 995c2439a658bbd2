/*
 * Builds the left-hand menus as a column of links, one per page. Each link sets the content title
 * and asks Main to show its page. The menu itself stays in place because the page type names lie
 * outside Thesis.Client.Menu. Each subclass only lists its links, in display order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Thesis.Client.Menu
{
    /// <summary>
    /// 左边菜单栏：一列链接，点击后设置标题并显示对应的页面
    /// </summary>
    public class MenuControl : UserControl
    {
        protected void AddLink(string text, string title, string typeName)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            link.LinkColor = Color.FromArgb(114, 114, 116);
            // Links are spaced 32 pixels apart according to how many controls were already added,
            // so the first sits at y = 24 and the second at 56.
            link.Location = new Point(24, 24 + 32 * this.Controls.Count);
            // The name is the last segment of the type name, e.g. CheckManualMiddle.
            link.Name = typeName.Substring(typeName.LastIndexOf('.') + 1);
            link.Text = text;
            link.LinkClicked += (sender, e) =>
            {
                // The lambda captures the title and typeName of this AddLink call, so each link
                // keeps its own page.
                Program.PMain.contentCtrl.labelForControlName.Text = title;
                Program.PMain.ShowContentControl(typeName);
            };
            this.Controls.Add(link);
        }
    }

    /// <summary>
    /// 论文检测区的菜单
    /// </summary>
    public class CheckManualMenu : MenuControl
    {
        public CheckManualMenu()
        {
            AddLink("中期检测", "- 中期检测 -", "Thesis.Client.Win.CheckManualMiddle");
            AddLink("初稿检测", "- 初稿检测 -", "Thesis.Client.Win.CheckManualOthers");
        }
    }

    /// <summary>
    /// 充值加款区的菜单
    /// </summary>
    public class FundManagerMenu : MenuControl
    {
        public FundManagerMenu()
        {
            AddLink("余额充值", "- 充值加款 -", "Thesis.Client.Win.FundManagerCharge");
        }
    }

    /// <summary>
    /// 服务专区的菜单
    /// </summary>
    public class ServicePlatformMenu : MenuControl
    {
        public ServicePlatformMenu()
        {
            AddLink("论文修改服务", "- 服务专区 -", "Thesis.Client.Win.ServicePlatformModify");
        }
    }
}
