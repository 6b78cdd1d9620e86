// Stand-in for Resco.Controls.CommonControls: TransparentLabel (a Label), TouchPanel (a Panel),
// TouchTextBox (a TextBox keeping its hint text), TouchCheckBox (a CheckBox), TabControl/TabPage
// (the WinForms tab control) and the Alignment enum.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.CommonControls
{
    public enum Alignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum TabsDockType
    {
        Top,
        Bottom
    }

    internal static class Borders
    {
        public static System.Windows.Forms.BorderStyle ToWinForms(RescoBorderStyle style)
        {
            switch (style)
            {
                case RescoBorderStyle.None: return System.Windows.Forms.BorderStyle.None;
                case RescoBorderStyle.Fixed3D: return System.Windows.Forms.BorderStyle.Fixed3D;
                default: return System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
    }

    public class TransparentLabel : Label
    {
        private RescoBorderStyle _borderStyle;

        public new RescoBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; base.BorderStyle = Borders.ToWinForms(value); }
        }

        private Alignment _textAlignment = Alignment.TopLeft;

        public TransparentLabel()
        {
            BackColor = Color.Transparent;
        }

        public Alignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                // Same order as ContentAlignment: rows of three, each row a group of four bits.
                int index = (int)value;
                TextAlign = (ContentAlignment)(1 << (index / 3 * 4 + index % 3));
            }
        }
    }

    public class TouchPanel : Panel
    {
        public TouchPanel()
        {
            AutoScroll = true;
        }
    }

    public class TouchTextBox : TextBox
    {
        private RescoBorderStyle _borderStyle = RescoBorderStyle.Fixed3D;

        public new RescoBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; base.BorderStyle = Borders.ToWinForms(value); }
        }

        private string _defaultText = "";

        /// <summary>Resco's hint text for an empty box; kept, not drawn by the WinForms TextBox.</summary>
        public string DefaultText
        {
            get { return _defaultText; }
            set { _defaultText = value ?? ""; Invalidate(); }
        }
    }

    public class TouchCheckBox : CheckBox
    {
        public enum RescoCheckBoxLocation
        {
            Left,
            Right
        }

        private RescoCheckBoxLocation _checkBoxLocation = RescoCheckBoxLocation.Left;

        public Size CheckBoxSize { get; set; }
        public bool CheckBoxBorder { get; set; }
        public Image CheckedImage { get; set; }
        public Image UncheckedImage { get; set; }

        public RescoCheckBoxLocation CheckBoxLocation
        {
            get { return _checkBoxLocation; }
            set
            {
                _checkBoxLocation = value;
                CheckAlign = value == RescoCheckBoxLocation.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }

    public class TabControl : System.Windows.Forms.TabControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>Designer initialisation: layout waits until EndInit.</summary>
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        private TabsDockType _tabsDock = TabsDockType.Top;

        /// <summary>Size of the tab strip; its height sets the tabs' height.</summary>
        public Size ToolbarSize
        {
            get { return new Size(Width, ItemSize.Height); }
            set { if (value.Height > 0) { SizeMode = TabSizeMode.Fixed; ItemSize = new Size(ItemSize.Width > 0 ? ItemSize.Width : 100, value.Height); } }
        }

        public TabsDockType DockType
        {
            get { return _tabsDock; }
            set
            {
                _tabsDock = value;
                Alignment = value == TabsDockType.Bottom ? TabAlignment.Bottom : TabAlignment.Top;
            }
        }
    }

    /// <summary>The tab of a TabPage: its caption, images, font and size.</summary>
    public class TabItem
    {
        private readonly System.Windows.Forms.TabPage _page;

        internal TabItem(System.Windows.Forms.TabPage page)
        {
            _page = page;
            Enabled = true;
            Visible = true;
        }

        public string Name { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Size CustomSize { get; set; }
        public Font Font { get; set; }
        public Font FocusedFont { get; set; }
        public Image ImageDefault { get; set; }
        public Image ImagePressed { get; set; }

        public string Text
        {
            get { return _page.Text; }
            set { _page.Text = value; }
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public TabPage()
        {
            TabItem = new TabItem(this);
        }

        public TabItem TabItem { get; private set; }
    }
}
