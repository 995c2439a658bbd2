/*
 * Lets a borderless form be dragged by its own surface. The left-button press position is
 * remembered, and every move shifts the form by how far the pointer has travelled from it.
 * Releasing any button ends the drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Thesis.Client.Unit
{
    /// <summary>
    /// 无边框窗体的样式：按住窗体空白处拖动即可移动窗体
    /// </summary>
    public class FormStyle
    {
        private readonly Form _form;
        private Point _mouseOffset;
        private bool _dragging;

        public FormStyle(Form form)
        {
            _form = form;
            _form.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    _dragging = true;
                    _mouseOffset = e.Location;
                }
            };
            _form.MouseMove += (sender, e) =>
            {
                if (_dragging)
                    _form.Location = new Point(_form.Left + e.X - _mouseOffset.X, _form.Top + e.Y - _mouseOffset.Y);
            };
            _form.MouseUp += (sender, e) => _dragging = false;
        }
    }
}
