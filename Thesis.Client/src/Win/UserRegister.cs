/*
 * Registers a new account through the service after checking the form locally: account, password
 * and email must be filled, and both password entries must match. The service's message is shown
 * in every case. The dialog closes with OK only on success, so a rejected form stays open for
 * correction.
 */
using System;
using System.Windows.Forms;
using Thesis.Client.Unit;
using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client.Win
{
    /// <summary>
    /// 新用户注册：账号、密码（两次）和邮箱，注册成功后即可用新账号登录
    /// </summary>
    public class UserRegister : DialogBase
    {
        private TextBox textBoxAccount;
        private TextBox textBoxPassword;
        private TextBox textBoxPasswordAgain;
        private TextBox textBoxEmail;

        public UserRegister()
            : base("新用户注册", 340, 210)
        {
            AddLabel("账    号：", 30, 20);
            this.textBoxAccount = AddTextBox("textBoxAccount", 120, 20, 180, false);
            AddLabel("密    码：", 30, 52);
            this.textBoxPassword = AddTextBox("textBoxPassword", 120, 52, 180, true);
            AddLabel("确认密码：", 30, 84);
            this.textBoxPasswordAgain = AddTextBox("textBoxPasswordAgain", 120, 84, 180, true);
            AddLabel("邮    箱：", 30, 116);
            this.textBoxEmail = AddTextBox("textBoxEmail", 120, 116, 180, false);
            this.AcceptButton = AddButton("buttonRegister", "注  册", 70, 162, this.buttonRegister_Click);
            AddCancelButton(190, 162);
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            // Account and email are trimmed for both the check and the call, but the password is
            // not. A password of only spaces therefore passes and is sent exactly as typed.
            if (this.textBoxAccount.Text.Trim() == "" || this.textBoxPassword.Text == "" || this.textBoxEmail.Text.Trim() == "")
            {
                MessageBox.Show("请填写账号、密码和邮箱！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The comparison is exact and case-sensitive, with no trimming on either entry.
            if (this.textBoxPassword.Text != this.textBoxPasswordAgain.Text)
            {
                MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            bool registered;
            string message;
            using (WebServiceForThesis proxy = ProxyFactory.GetProxy())
            {
                registered = proxy.Register(this.textBoxAccount.Text.Trim(), this.textBoxPassword.Text, this.textBoxEmail.Text.Trim(), out message);
            }
            // The message comes from the service's out parameter for both outcomes.
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (registered)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
