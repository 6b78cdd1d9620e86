/*
 * Shows a borderless, scrollable dialog with a title and one button per option, and reports which
 * option was picked. The constructor only stores the title and options. On Load the form is sized
 * from the application description's startup form, the title label and buttons are built, every
 * font is scaled by HeightFactor, and the form is centred on the primary screen. Each button
 * carries its option key in Name and has DialogResult OK, so a click records the key in ResultKey
 * and closes a modal dialog with OK.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CylaLia.Controls.Forms
{
    public partial class FullscreenUserDialog : Form
    {
        private List<KeyValuePair<string, string>> _options;
        /// <summary>
        /// Read when the form is constructed, so the application description must already be
        /// registered under this key.
        /// </summary>
        CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
        private string _title;

        public string ResultKey { get; set; }

        public FullscreenUserDialog(string title, List<KeyValuePair<string, string>> options)
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.None;
            _options = options;
            _title = title;
            // AutoScroll is switched off while the scrollbars are configured and switched back on
            // afterwards, so the panel hides the horizontal bar and keeps the vertical one.
            this.panelMain.AutoScroll = false;
            this.panelMain.HorizontalScroll.Maximum = 0;
            this.panelMain.HorizontalScroll.Visible = false;
            this.panelMain.VerticalScroll.Visible = true;
            this.panelMain.AutoScroll = true;
        }

        private void FullscreenUserDialog_Load(object sender, EventArgs e)
        {
            // The order matters: LoadButtons reads this.Width, fonts can be scaled only once the
            // buttons exist, and centring needs the final size.
            SetSizetoFullScreen();
            LoadButtons();
            SetAllControlsFont(this.Controls, ctApp.HeightFactor);
            Size formSize = this.Size;
            Size screenSize = Screen.PrimaryScreen.Bounds.Size;
            // Example: a 480x640 screen and a 480x588 form give left 0 and top 26.
            int left = screenSize.Width / 2 - formSize.Width / 2;
            int top = screenSize.Height / 2 - formSize.Height / 2;
            this.Location = new Point(left, top);
        }

        private void SetSizetoFullScreen()
        {
            // Uses the first form when none is marked Startup; First throws if Forms is empty.
            FormDescription startupFormDesc = this.ctApp.Forms.FirstOrDefault(fr => fr.Startup) ?? this.ctApp.Forms.First();
            var startWidth = startupFormDesc.Width;
            var startHeigth = startupFormDesc.Height;

            var width = startWidth * ctApp.WidthFactor;
            var height = startHeigth * ctApp.HeightFactor;

            this.Width = (int)width;
            this.Height = (int)height;
        }

        /// <summary>
        /// Recurses into children before changing the parent, and forces Regular style on every
        /// control. Each call multiplies the current size again, so a second call would scale the
        /// fonts twice.
        /// </summary>
        public void SetAllControlsFont(Control.ControlCollection ctrls, double heightFactor)
        {
            foreach (Control ctrl in ctrls)
            {
                if (ctrl.Controls != null)
                {
                    SetAllControlsFont(ctrl.Controls, heightFactor);
                }
                var font = FontStyle.Regular;
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * (float)heightFactor, font);

            }
        }

        /// <summary>
        /// Each row is 30*HeightFactor high and every button follows with a 2 px gap and a 5 px
        /// margin on each side; with HeightFactor 2 the title spans 0 to 60 and the buttons start
        /// at 60 and 122.
        /// </summary>
        public void LoadButtons()
        {
            int top = 0;
            var titleLabel = new Label();
            titleLabel.Text = _title;
            titleLabel.Width = this.Width;
            titleLabel.Height = (int)(30 * ctApp.HeightFactor);
            titleLabel.TextAlign = ContentAlignment.TopCenter;
            titleLabel.Top = top;
            top += (int)(30 * ctApp.HeightFactor);
            this.panelMain.Controls.Add(titleLabel);

            foreach (var o in _options)
            {
                Button b = new Button();
                b.Text = o.Value;
                // The option key is kept in Name so B_Click can recover it.
                b.Name = o.Key;
                b.Click += new EventHandler(B_Click);
                b.DialogResult = DialogResult.OK;
                b.Height = (int)(30 * ctApp.HeightFactor);
                b.Width = this.Width - 10;
                b.Top = top;
                b.Left = 5;
                top += (int)(30 * ctApp.HeightFactor) + 2;
                this.panelMain.Controls.Add(b);
            }
        }
        private void B_Click(object sender, EventArgs e)
        {
            this.ResultKey = (sender as Button).Name;
        }
    }
}
