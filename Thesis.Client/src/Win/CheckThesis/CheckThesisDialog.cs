/*
 * Builds one submission dialog per checking system from a shared base. Each subclass supplies the
 * display name, the order type sent to the service and the price-key prefix. The constructor looks
 * up the price for the user's current version in the first row of the first table of
 * LoginInformation.PriceDs, so it needs a completed login. Submitting checks the three fields,
 * reads the file as text and sends everything in one service call. It closes with OK only when the
 * service accepts; otherwise it shows the service's message and stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Thesis.Client.Unit;
using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client.Win.CheckThesis
{
    /// <summary>
    /// 提交论文到一个检测系统：题目、作者、论文文件（文本文件），显示该系统对用户版本的价格。
    /// 提交成功时以 OK 关闭，检测页面随即重新查询，显示新的订单。
    /// </summary>
    public class CheckThesisDialog : DialogBase
    {
        private readonly string _thesisType;
        private readonly string _priceKey;
        private TextBox textBoxTitle;
        private TextBox textBoxAuthor;
        private TextBox textBoxFile;
        private Label labelPrice;

        /// <param name="thesisType">检测系统的代码（订单的 thesis_type）</param>
        /// <param name="priceKey">价格列的前缀，如 pp、bcx、tur_gj</param>
        protected CheckThesisDialog(Main main, string systemName, string thesisType, string priceKey)
            : base("提交论文检测 - " + systemName, 420, 200)
        {
            this.Owner = main;
            _thesisType = thesisType;
            _priceKey = priceKey;

            AddLabel("论文题目：", 24, 20);
            this.textBoxTitle = AddTextBox("textBoxTitle", 110, 20, 280, false);
            AddLabel("作    者：", 24, 52);
            this.textBoxAuthor = AddTextBox("textBoxAuthor", 110, 52, 280, false);
            AddLabel("论文文件：", 24, 84);
            this.textBoxFile = AddTextBox("textBoxFile", 110, 84, 200, false);
            AddButton("buttonBrowse", "浏  览", 316, 82, this.buttonBrowse_Click).Size = new System.Drawing.Size(74, 26);

            string version = Main.LoginInformation.CurrentVersion;
            // The version picks the column suffix. With key pp, 高级版 gives pp_gaoji_bili, 专业版 gives
            // pp_zhuanye_bili, and any other version gives pp_bili.
            string column = priceKey + ("高级版" == version ? "_gaoji_bili" : "专业版" == version ? "_zhuanye_bili" : "_bili");
            // The cell must hold a character count and a price separated by a colon. Fewer than
            // two parts makes price[1] throw.
            string[] price = Main.LoginInformation.PriceDs.Tables[0].Rows[0][column].ToString().Split(':');
            // A count of exactly 10000 is shown as 万 and anything else as 千, so a cell of 10000:30
            // reads 每万字30元.
            this.labelPrice = AddLabel(string.Format("{0}(价格:每{1}字{2}元)", systemName, price[0] == "10000" ? "万" : "千", price[1]), 24, 116);
            this.labelPrice.Name = "labelPrice";

            // Through AcceptButton, pressing Enter triggers the submit button.
            this.AcceptButton = AddButton("buttonSubmit", "提交检测", 110, 152, this.buttonSubmit_Click);
            AddCancelButton(230, 152);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "文本文件|*.txt|所有文件|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.textBoxFile.Text = dialog.FileName;
                }
            }
        }

        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            // Checks run in the order title, author, file, and each one stops at the first empty
            // or missing field.
            if (this.textBoxTitle.Text.Trim() == "")
            {
                MessageBox.Show("请输入论文题目！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (this.textBoxAuthor.Text.Trim() == "")
            {
                MessageBox.Show("请输入作者！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!File.Exists(this.textBoxFile.Text))
            {
                MessageBox.Show("请选择要检测的论文文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            bool submitted;
            string message;
            using (WebServiceForThesis proxy = ProxyFactory.GetProxy())
            {
                // File.ReadAllText sends the file's content, not its path. Title and author are
                // trimmed here just as they were for the checks.
                submitted = proxy.SubmitThesis(Main.Nick_id, _thesisType, _priceKey, this.textBoxTitle.Text.Trim(),
                    this.textBoxAuthor.Text.Trim(), File.ReadAllText(this.textBoxFile.Text), out message);
            }
            if (!submitted)
            {
                MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Setting DialogResult on the modal form closes it with OK.
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Each subclass fixes only the three values passed to the base. BCX and ZhongNan both read the
    /// bcx price column.
    /// </summary>
    public class WanFang : CheckThesisDialog
    {
        public WanFang(Main main) : base(main, "万方", "WF", "wf") { }
    }

    public class PaperPass : CheckThesisDialog
    {
        public PaperPass(Main main) : base(main, "Paperpass", "PP", "pp") { }
    }

    public class BCX : CheckThesisDialog
    {
        public BCX(Main main) : base(main, "不抄袭", "PP", "bcx") { }
    }

    public class WP : CheckThesisDialog
    {
        public WP(Main main) : base(main, "GoCheck", "WP", "wp") { }
    }

    public class PaperRate : CheckThesisDialog
    {
        public PaperRate(Main main) : base(main, "Paperrater", "PR", "pr") { }
    }

    public class CQVIP : CheckThesisDialog
    {
        public CQVIP(Main main) : base(main, "维普", "CQVIP", "cqvip") { }
    }

    public class Turnitin : CheckThesisDialog
    {
        public Turnitin(Main main) : base(main, "Turnitin国际版", "TURNITIN", "tur_gj") { }
    }

    public class TurnitinUK : CheckThesisDialog
    {
        public TurnitinUK(Main main) : base(main, "TurnitinUK", "TURNITINUK", "tur_uk") { }
    }

    public class ZhongNan : CheckThesisDialog
    {
        public ZhongNan(Main main) : base(main, "valsanor", "ZN", "bcx") { }
    }
}
