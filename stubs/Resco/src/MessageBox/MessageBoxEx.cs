// Stand-in for Resco.Controls.MessageBox: MessageBoxEx shows the WinForms MessageBox; its
// menu-item form shows a small modal form with one button per MenuItem and returns the chosen
// item's value.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Resco.Controls.MessageBox
{
    public class MenuItem
    {
        public MenuItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }
        public int Height { get; set; }
    }

    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return System.Windows.Forms.MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows one button per item and returns the chosen item's value, or defaultValue when the
        /// box is closed without a choice.
        /// </summary>
        public static T Show<T>(MessageBoxIcon icon, bool fullScreen, string title, T defaultValue, params MenuItem[] items)
        {
            T result = defaultValue;
            using (var form = NewForm(title, fullScreen))
            {
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
                foreach (var item in items)
                {
                    var button = new Button { Text = item.Text, Width = 220, Height = item.Height > 0 ? item.Height : 30, Tag = item };
                    button.Click += (s, e) =>
                    {
                        result = (T)((MenuItem)((Button)s).Tag).Value;
                        form.DialogResult = DialogResult.OK;
                    };
                    panel.Controls.Add(button);
                }
                form.Controls.Add(panel);
                form.ClientSize = new Size(240, System.Math.Min(480, items.Sum(i => (i.Height > 0 ? i.Height : 30) + 6) + 6));
                form.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Shows the message with two buttons, texts[0] (approve) and texts[1] (deny); true when the
        /// first is chosen.
        /// </summary>
        public static bool ShowYesCancel(string text, bool fullScreen, string[] texts)
        {
            using (var form = NewForm("", fullScreen))
            {
                var label = new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
                var yes = new Button { Text = texts[0], DialogResult = DialogResult.Yes, Width = 100 };
                var no = new Button { Text = texts[1], DialogResult = DialogResult.Cancel, Width = 100 };
                buttons.Controls.Add(no);
                buttons.Controls.Add(yes);
                form.Controls.Add(label);
                form.Controls.Add(buttons);
                form.AcceptButton = yes;
                form.CancelButton = no;
                form.ClientSize = new Size(240, 160);
                return form.ShowDialog() == DialogResult.Yes;
            }
        }

        private static Form NewForm(string title, bool fullScreen)
        {
            return new Form
            {
                Text = title ?? "",
                StartPosition = FormStartPosition.CenterScreen,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                WindowState = fullScreen ? FormWindowState.Maximized : FormWindowState.Normal
            };
        }
    }
}
