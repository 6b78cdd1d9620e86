/*
 * Provides a label control with a light gray background that draws its Text centered in its
 * ForeColor. The text size is measured with the control's Font on each paint.
 */
namespace CylaLia.Controls
{
    #region Using Directives

    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    public class TitleLabel : Control
	{
		#region Public Methods
		public TitleLabel()
		{
			this.BackColor = Color.LightGray;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			Color bCol = Color.FromArgb(16156447);
			Color schematicOutlook = Color.FromArgb(16431127);
			
			Resco.Drawing.GradientColor gColor = new Resco.Drawing.GradientColor(schematicOutlook, bCol, Resco.Drawing.FillDirection.RightToLeft);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Color bCol = Color.FromArgb(16156447);
			Color schematicOutlook = Color.FromArgb(16431127);
			
			Resco.Drawing.GradientColor gColor = new Resco.Drawing.GradientColor(schematicOutlook, bCol, Resco.Drawing.FillDirection.RightToLeft);
			Color dC = Color.Black;

			SizeF size = e.Graphics.MeasureString(this.Text, this.Font);

			// Centers by halving the spare space: width 100 and text width 40 give x = 30.
			int x = (this.Width - (int)size.Width)/2;
			int y = (this.Height - (int)size.Height)/2;

			// The drawing rectangle is one pixel wider than the measured text width.
			e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), new Rectangle(x, y, (int)size.Width+1, (int)size.Height));
		}
		#endregion
	}
}
