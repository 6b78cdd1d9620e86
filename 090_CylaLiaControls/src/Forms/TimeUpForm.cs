/*
 * Shows a borderless, top-most "Time is UP" alert that displays the given text read-only and
 * closes with an OK button. Every position, size and font size is a value from a 240x320 base
 * layout, multiplied by the width and height factors of an application description held in the
 * root work item. After building its controls, the form takes the size and location of the first
 * open form.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using OpenNETCF.IoC;
using Resco.Controls.CommonControls;
using Resco.Controls.OutlookControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace CylaLia.Controls.Forms
{
    public class TimeUpForm : Form
    {
        private IContainer components;

        private string _text { get; set; }

        /// <summary>
        /// This static field is filled only once, when the type is first used. The application
        /// description must therefore already be registered under "App:description" at that point,
        /// since every InitUI call reads its factors.
        /// </summary>
        private static CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");


        public TimeUpForm(string text)
        {
            _text = text;
            InitializeComponent();
            InitUI();
            // Copying the first open form's size and location makes the alert cover that form.
            Size = Application.OpenForms[0].Size;
            Location = Application.OpenForms[0].Location;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        private void InitUI()
        {
            TitleLabel label = new TitleLabel();
            label.Text = "Time is UP";
            label.ForeColor = Color.White;
            label.BackColor = Color.Red;
            // For example, a HeightFactor of 2 and a WidthFactor of 2 give a 32-point title in a
            // 480x112 banner.
            label.Font = new Font("Arial", 16f * (float)ctApp.HeightFactor, FontStyle.Bold);
            label.Size = new Size((int)(240 * ctApp.WidthFactor), (int)(56 * ctApp.HeightFactor));
            label.Location = new Point(0, 0);

            TitleLabel labelMessage = new TitleLabel();
            labelMessage.Text = "Message";
            labelMessage.Font = new Font("Arial", 12f * (float)ctApp.HeightFactor, FontStyle.Regular);
            labelMessage.Size = new Size((int)(160 * ctApp.WidthFactor), (int)(30 * ctApp.HeightFactor));
            labelMessage.Location = new Point((int)(40 * ctApp.WidthFactor), (int)(70 * ctApp.HeightFactor));
            labelMessage.BackColor = Color.FromArgb(168, 178, 186);


            Control textMessageControl = null;

            // The multi-line box is disabled, so the user can read the message but cannot edit or
            // focus it.
            textMessageControl = new TextBox();
            (textMessageControl as TextBox).Multiline = true;
            textMessageControl.Enabled = false;
            textMessageControl.Size = new Size((int)(210 * ctApp.WidthFactor), (int)(160 * ctApp.HeightFactor));
            textMessageControl.Location = new Point((int)(15 * ctApp.WidthFactor), (int)(100 * ctApp.HeightFactor));
            textMessageControl.Text = _text;
            textMessageControl.Font = new Font(textMessageControl.Font.FontFamily, 10f * (float)ctApp.HeightFactor, FontStyle.Regular);

            ImageButton ButtonOk = new ImageButton();
            ButtonOk.ButtonStyle = ImageButton.ButtonType.VistaButton;
            ButtonOk.VistaButtonInflate = new Size(-1, -1);
            ButtonOk.BorderStyle = Resco.Controls.RescoBorderStyle.Gel;
            ButtonOk.GradientColors.StartColor = Color.LightGray;
            ButtonOk.GradientColors.EndColor = Color.LightGray;
            ButtonOk.GradientColorsPressed.StartColor = Color.DarkGray;
            ButtonOk.GradientColorsPressed.EndColor = Color.DarkGray;
            ButtonOk.BackColor = Color.WhiteSmoke;
            ButtonOk.AutoEllipsis = true;
            ButtonOk.Click += new EventHandler((object sender, EventArgs e) =>
            {
                // Setting DialogResult to OK closes the form when it is shown as a modal dialog.
                DialogResult = DialogResult.OK;
            });

            ButtonOk.Text = "OK";
            ButtonOk.Font = new Font("Arial", 18f * (float)ctApp.HeightFactor, FontStyle.Regular);
            ButtonOk.Size = new Size((int)(228 * ctApp.WidthFactor), (int)(46 * ctApp.HeightFactor));
            ButtonOk.Location = new Point((int)(6 * ctApp.WidthFactor), (int)(270 * ctApp.HeightFactor));

            Controls.Add(label);
            Controls.Add(ButtonOk);
            Controls.Add(labelMessage);
            Controls.Add(textMessageControl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(798, 295);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "TimeUpForm";
            this.Text = "Timer Up";
            this.ResumeLayout(false);
        }
    }
}
