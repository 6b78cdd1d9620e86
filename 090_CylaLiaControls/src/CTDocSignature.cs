using System.Drawing;
using System.Windows.Forms;

namespace CylaLia.Controls
{
    /// <summary>
    /// Signature field of a workflow step (item type 18): the stylus or mouse draws black lines;
    /// Image is the drawing, null until something is drawn; ClearWindow wipes it.
    /// </summary>
    public class CTDocSignature : Control
    {
        private Point? _last;

        public CTDocSignature()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public Bitmap Image { get; private set; }

        public void ClearWindow()
        {
            // The old bitmap is disposed before it is dropped. Image then stays null until the
            // next stroke.
            if (Image != null)
                Image.Dispose();
            Image = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Drawing needs a press first; moves with no press before them are ignored.
            _last = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_last == null || e.Button == MouseButtons.None)
                return;
            // The bitmap takes the control's size at the first stroke after a clear.
            if (Image == null)
                Image = new Bitmap(Width, Height);
            using (var g = Graphics.FromImage(Image))
            using (var pen = new Pen(Color.Black, 2))
                g.DrawLine(pen, _last.Value, e.Location);
            // Each move draws one segment from the last point, so the line follows the pointer
            // without gaps.
            _last = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _last = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image != null)
                e.Graphics.DrawImage(Image, 0, 0);
        }
    }
}
