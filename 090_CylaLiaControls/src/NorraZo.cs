/*
 * Hosts a label that cuts single-line text to fit its width with a trailing "..." and, when text
 * was cut, shows the full text in a tooltip while the label is pressed. Setting Text runs FitText
 * and keeps the uncut value. OnResize keeps the inner label sized to the control. ClickDown clears
 * tooltips already on the label's grandparent, then adds one placed by text alignment. ClickUp
 * hides it, and ResizeToolTip caps its width using the app description fetched in the constructor.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using NLog;
using Resco.Controls.OutlookControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.IoC;
using ToolTip = Resco.Controls.OutlookControls.ToolTip;


namespace CylaLia.Controls
{
    public class NorraZo : UserControl
    {
        private Label _label;
        private bool _isEllipsis;
        private string _originText;
        private ToolTip _toolTip;
        private CT_Application ctApp;
        private Font _font;
        private IContainer components;
        public bool Multiline { get; set; }
        public NorraZo()
        {
            // The app description is read before the label exists; only ResizeToolTip uses it, for
            // its WidthFactor.
            ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            _label = new Label();
            _label.Location = new Point(0, 0);
            // Until Font is set, the getter returns the label's default font.
            _font = _label.Font;
            _label.MouseDown += ClickDown;
            _label.MouseUp += ClickUp;
            Controls.Add(_label);
        }
        public ContentAlignment TextAlign
        {
            get { return _label.TextAlign; }
            set { _label.TextAlign = value; }
        }
        public override string Text
        {
            get { return _label.Text; }
            set
            {
                var text = FitText(value, _label);
                _label.Text = text;
                // The full string is kept so the tooltip can show what the ellipsis hid.
                _originText = value;
            }
        }
        public override Font Font { get => _font; set => _label.Font = _font = value; }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // InitializeComponent sets Size before Init creates the label, so the first resize
            // arrives while _label is still null.
            if (_label != null)
                _label.Size = new Size(this.Width, this.Height);
        }

        private string FitText(string text, Control lbl)
        {
            var dummyControl = new Control();
            var graph = dummyControl.CreateGraphics();
            var textWidth = graph.MeasureString(text, lbl.Font).Width;
            // Leaves a 10 pixel margin; labels narrower than 10 pixels fit nothing and get only
            // the ellipsis.
            var toWidth = lbl.Width - 10 > 0 ? lbl.Width - 10 : 0;

            if (textWidth > toWidth && !Multiline)
            {
                _isEllipsis = true;
                // First guess scales length by the width ratio, e.g. 40 chars measuring 200 px
                // into 100 px gives index 20, keeping 17 chars plus "...". The loop then drops one
                // char per pass until it fits or index reaches 3.
                var index = (int)((text.Length) * toWidth / textWidth);
                text = text.Substring(0, Math.Max(index - 3, 0)) + "...";
                while (graph.MeasureString(text, lbl.Font).Width > toWidth && index > 3)
                {
                    text = text.Substring(0, index-- - 3) + "...";
                }
            }
            graph.Dispose();
            dummyControl.Dispose();
            return text;
        }

        public void ClickDown(object obj, MouseEventArgs e)
        {
            if (_isEllipsis )
            {                
                try
                {
                    // Tooltips are collected first because removing them while enumerating
                    // Controls would change the collection being iterated.
                    var toolTips = new List<ToolTip>();
                    foreach (var tooolTip in _label.Parent.Parent.Controls.OfType<ToolTip>())
                    {
                        toolTips.Add(tooolTip);
                    }

                    foreach (var tooolTip in toolTips)
                    {
                        this._label.Parent.Parent.Controls.Remove(tooolTip);
                    }

                    var alignment = _label.TextAlign;
                    var locX = _label.Parent.Parent.Width;

                    _toolTip = new ToolTip();
                    _toolTip.Text = _originText;
                    ((Control)_toolTip).Font = _label.Font; 
                    ((Control)_toolTip).MouseUp += new MouseEventHandler(ClickUp);
                    ((Control)_toolTip).Resize += new EventHandler(ResizeToolTip);

                    // Centered text puts the tooltip near the middle of the grandparent, shifted
                    // by 40 and by the parent's X offset; right-aligned uses the grandparent's
                    // width less 10.
                    if (alignment == ContentAlignment.TopCenter)
                    {
                        locX = locX / 2 - (40 + _label.Parent.Location.X);
                    }
                    else if (alignment == ContentAlignment.TopRight)
                    {
                        locX = locX - 10;
                    }
                    else
                    {
                        locX = this.Location.X;
                    }

                    _label.Parent.Parent.Controls.Add(_toolTip);
                    _toolTip.Show(new Point(locX, this.Location.Y - 2));
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger("NorraZo").Error(ex.Message, ex);
                }
            }
        }
        public void ClickUp(object obj, MouseEventArgs e)
        {
            // A later ClickDown may already have removed this tooltip from the grandparent, so it
            // is hidden only while still attached.
            if (_toolTip != null && _label.Parent.Parent.Controls.Contains(_toolTip))
                _toolTip.Hide();
        }
        public void ResizeToolTip(object obj, EventArgs e)
        {
            // Limit is the tooltip's parent width minus 10 scaled by WidthFactor, e.g. 300 and 1.5
            // give 285.
            var maxwidth = (((Control)_toolTip).Parent.Width - 10d * ctApp.WidthFactor);
            if (((Control)_toolTip).Width > maxwidth)
            {
                ((Control)_toolTip).Width = (int)Math.Round(maxwidth, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Window;
            this.Name = "NorraZo";
            this.Size = new Size(118, 19);
            this.ResumeLayout(false);
        }
    }
}
