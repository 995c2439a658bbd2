/*
 * Edits the proxy settings. The form starts from the values in Main.ProxyDictionaryInfo, and
 * saving writes them back both to that dictionary and to the ProxySetting section of the INI file.
 * Updating the dictionary means code reading it sees the change at once, while the file keeps it
 * for the next start. Cancel closes without touching either.
 */
using System;
using System.Windows.Forms;
using Thesis.Client.AppCode;

namespace Thesis.Client.Win
{
    /// <summary>
    /// 代理设置：保存到 Main.ProxyDictionaryInfo 和配置文件，下次启动时由 Main 读回
    /// </summary>
    public class SysConfig : DialogBase
    {
        private CheckBox checkBoxIsProxy;
        private TextBox textBoxProxyIp;
        private TextBox textBoxProxyPort;
        private TextBox textBoxProxyUser;
        private TextBox textBoxProxyPassword;

        public SysConfig()
            : base("代理设置", 340, 230)
        {
            this.checkBoxIsProxy = new CheckBox();
            this.checkBoxIsProxy.AutoSize = true;
            this.checkBoxIsProxy.Location = new System.Drawing.Point(30, 16);
            this.checkBoxIsProxy.Name = "checkBoxIsProxy";
            this.checkBoxIsProxy.Text = "使用代理服务器";
            this.Controls.Add(this.checkBoxIsProxy);
            AddLabel("代理地址：", 30, 48);
            this.textBoxProxyIp = AddTextBox("textBoxProxyIp", 120, 48, 180, false);
            AddLabel("端    口：", 30, 80);
            this.textBoxProxyPort = AddTextBox("textBoxProxyPort", 120, 80, 80, false);
            AddLabel("用 户 名：", 30, 112);
            this.textBoxProxyUser = AddTextBox("textBoxProxyUser", 120, 112, 180, false);
            AddLabel("密    码：", 30, 144);
            this.textBoxProxyPassword = AddTextBox("textBoxProxyPassword", 120, 144, 180, true);
            this.AcceptButton = AddButton("buttonSave", "保  存", 70, 186, this.buttonSave_Click);
            AddCancelButton(190, 186);

            // These indexers rely on LoadProxySetting having stored all five keys. IsProxy counts
            // as on only when it is exactly 1.
            this.checkBoxIsProxy.Checked = Main.ProxyDictionaryInfo["IsProxy"] == "1";
            this.textBoxProxyIp.Text = Main.ProxyDictionaryInfo["ProxyIp"];
            this.textBoxProxyPort.Text = Main.ProxyDictionaryInfo["ProxyPort"];
            this.textBoxProxyUser.Text = Main.ProxyDictionaryInfo["ProxyUser"];
            this.textBoxProxyPassword.Text = Main.ProxyDictionaryInfo["ProxyPassword"];
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The checkbox is stored as 1 or 0, the form that the constructor and LoadProxySetting
            // read back.
            Main.ProxyDictionaryInfo["IsProxy"] = this.checkBoxIsProxy.Checked ? "1" : "0";
            Main.ProxyDictionaryInfo["ProxyIp"] = this.textBoxProxyIp.Text.Trim();
            Main.ProxyDictionaryInfo["ProxyPort"] = this.textBoxProxyPort.Text.Trim();
            Main.ProxyDictionaryInfo["ProxyUser"] = this.textBoxProxyUser.Text.Trim();
            // Unlike the other fields, the password is kept untrimmed, so leading or trailing
            // spaces remain part of it.
            Main.ProxyDictionaryInfo["ProxyPassword"] = this.textBoxProxyPassword.Text;

            foreach (string key in new[] { "IsProxy", "ProxyIp", "ProxyPort", "ProxyUser" })
            {
                Common.SetINIVar("ProxySetting", key, Main.ProxyDictionaryInfo[key]);
            }
            // Only the password goes to the file encrypted, matching LoadProxySetting, which
            // decrypts only that key.
            Common.SetINIVar("ProxySetting", "ProxyPassword", Encrypt.EncryptString(Main.ProxyDictionaryInfo["ProxyPassword"]));
            this.DialogResult = DialogResult.OK;
        }
    }
}
