/*
 * Gives every dialog the same fixed-size look, centered on its parent. Small helpers create a
 * control at a given position, add it to the form and return it, so callers can keep it or assign
 * AcceptButton. StyledButton is also used outside dialogs, by Main's top buttons and by SitePage,
 * which is why it is static and adds the button to no form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Thesis.Client.Properties;

namespace Thesis.Client.Win
{
    /// <summary>
    /// 对话框的共同样式（同登录窗口：宋体、按钮背景图），标签和输入框一行一项
    /// </summary>
    public class DialogBase : Form
    {
        /// <summary>
        /// One Font instance is shared by all dialogs for the life of the program.
        /// </summary>
        private static readonly Font TextFont = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

        protected DialogBase(string title, int width, int height)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(width, height);
            this.Font = TextFont;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
        }

        protected Label AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            // The 4-pixel drop lines the label text up with a 23-pixel-high text box placed at the
            // same y.
            label.Location = new Point(x, y + 4);
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        protected TextBox AddTextBox(string name, int x, int y, int width, bool password)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(x, y);
            textBox.Name = name;
            textBox.Size = new Size(width, 23);
            textBox.UseSystemPasswordChar = password;
            this.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// 按钮背景图样式的按钮（同登录窗口的按钮）
        /// </summary>
        internal static Button StyledButton(string name, string text, Point location, Size size, EventHandler click)
        {
            Button button = new Button();
            button.BackgroundImage = Resources.按钮背景;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.ForeColor = Color.White;
            button.Location = location;
            button.Name = name;
            button.Size = size;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            // Click may be null, as it is for the cancel button, which closes through its
            // DialogResult instead.
            if (click != null)
                button.Click += click;
            return button;
        }

        protected Button AddButton(string name, string text, int x, int y, EventHandler click)
        {
            // Dialog buttons are always 81 by 28; only StyledButton callers outside dialogs choose
            // their own size.
            Button button = StyledButton(name, text, new Point(x, y), new Size(81, 28), click);
            this.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// 取消：关闭对话框，什么也不改
        /// </summary>
        protected Button AddCancelButton(int x, int y)
        {
            Button button = AddButton("buttonCancel", "取  消", x, y, null);
            // A button with a DialogResult closes a modal form without any handler, and setting
            // CancelButton makes Esc press it.
            button.DialogResult = DialogResult.Cancel;
            this.CancelButton = button;
            return button;
        }
    }
}
