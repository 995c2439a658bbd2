/*
 * Collects a single code from the user. The mode only changes the label text, and the caller reads
 * ValidateCode after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace Thesis.Client.Win
{
    /// <summary>
    /// 输入验证码；"WP_NOTrade" 模式只要维普网的验证码。确定时 ValidateCode 为输入的验证码，取消时为空。
    /// </summary>
    public class InputTradePass : DialogBase
    {
        private TextBox textBoxValidateCode;

        public InputTradePass(string mode)
            : base("输入验证码", 320, 110)
        {
            AddLabel(mode == "WP_NOTrade" ? "维普网验证码：" : "验证码：", 24, 20);
            this.textBoxValidateCode = AddTextBox("textBoxValidateCode", 136, 20, 150, false);
            this.AcceptButton = AddButton("buttonOK", "确  定", 60, 64, this.buttonOK_Click);
            AddCancelButton(180, 64);
        }

        /// <summary>
        /// This initializer is what makes a cancelled dialog report an empty string rather than
        /// null, since only the OK handler assigns the property.
        /// </summary>
        public string ValidateCode { get; private set; } = "";

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The entry is trimmed and may be empty; it is not checked before the dialog closes
            // with OK.
            this.ValidateCode = this.textBoxValidateCode.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }
    }
}
