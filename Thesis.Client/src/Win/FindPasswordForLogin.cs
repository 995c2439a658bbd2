/*
 * Asks the service to send a forgotten password, given an account and its registered email. Both
 * fields are required and trimmed. The service's message is shown whether or not the request
 * succeeds, so the user always sees the reason.
 */
using System;
using System.Windows.Forms;
using Thesis.Client.Unit;
using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client.Win
{
    /// <summary>
    /// 忘记密码：账号和注册邮箱，由网站把密码发到邮箱
    /// </summary>
    public class FindPasswordForLogin : DialogBase
    {
        private TextBox textBoxAccount;
        private TextBox textBoxEmail;

        public FindPasswordForLogin()
            : base("找回密码", 340, 140)
        {
            AddLabel("账    号：", 30, 20);
            this.textBoxAccount = AddTextBox("textBoxAccount", 120, 20, 180, false);
            AddLabel("注册邮箱：", 30, 52);
            this.textBoxEmail = AddTextBox("textBoxEmail", 120, 52, 180, false);
            this.AcceptButton = AddButton("buttonFind", "找回密码", 70, 94, this.buttonFind_Click);
            AddCancelButton(190, 94);
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            if (this.textBoxAccount.Text.Trim() == "" || this.textBoxEmail.Text.Trim() == "")
            {
                MessageBox.Show("请填写账号和注册邮箱！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            bool found;
            string message;
            using (WebServiceForThesis proxy = ProxyFactory.GetProxy())
            {
                found = proxy.FindPassword(this.textBoxAccount.Text.Trim(), this.textBoxEmail.Text.Trim(), out message);
            }
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Only success closes the dialog; a failed lookup leaves it open with the entered
            // values so they can be corrected and sent again.
            if (found)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
