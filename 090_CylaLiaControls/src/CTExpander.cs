using System;
using System.Drawing;
using System.Windows.Forms;

namespace CylaLia.Controls
{
    /// <summary>
    /// Value field of a workflow step (item type 19) that opens on a tap: a click shows the whole
    /// text in a message and raises OnClick, which the step's actions handle.
    /// </summary>
    public class CTExpander : Label
    {
        public delegate void ClickedHandler(object sender, EventArgs e);

        public new event ClickedHandler OnClick;

        public CTExpander()
        {
            AutoEllipsis = true;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;
            Click += (s, e) =>
            {
                var handler = OnClick;
                if (handler != null)
                    handler(this, e);
            };
        }

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
