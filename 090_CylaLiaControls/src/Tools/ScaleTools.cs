/*
 * Scales a form's controls from their design size to the screen. GetScaleFactor returns width and
 * height ratios, which are left at 1 unless the config turns on full screen for the login panel.
 * ApplyResize changes each control in place: image buttons get new sizes and positions, with
 * special images and placement for four named buttons. All other controls also get a new font, and
 * touch panels are walked recursively so their children are scaled too.
 */
using System.Windows.Forms;
using CylaLia.Tools.Config;
using Resco.Controls.CommonControls;
using Resco.Controls.OutlookControls;
using System.Drawing;
using Screen = System.Windows.Forms.Screen;

namespace CylaLia.Controls.Tools
{
    public class ScaleFactor
    {
        /// <summary>
        /// A value of 1 leaves that dimension unscaled.
        /// </summary>
        public double heightScaleFactor;
        public double widthScaleFactor;

        public ScaleFactor()
        {
            widthScaleFactor = 1;
            heightScaleFactor = 1;
        }
    }

    public static class ScaleTools
    {
        /// <summary>
        /// Changes the given controls in place and returns null, so callers use it only for its
        /// side effects.
        /// </summary>
        public static Control.ControlCollection ApplyResize(Control.ControlCollection controls, double widthScaleFactor, double heightScaleFactor)
        {
            foreach (Control ctrl in controls)
            {
                //czy to przycisk
                if (ctrl is ImageButton)
                {
                    //minimlany wspolczynnik przesuniecia
                    var widthToHeightScaleFactor = widthScaleFactor > heightScaleFactor ? heightScaleFactor : widthScaleFactor;
                    // Each named button grows by 20 px, moves up by 20 and gets large images, then
                    // is scaled by the smaller factor to keep its shape. Example: a 40x40 button
                    // with factors 2 and 1.5 becomes 60x60 and then 90x90.
                    if (ctrl.Name.Equals("btnOK"))
                    {
                        ctrl.Size = new Size(ctrl.Size.Width + 20, ctrl.Size.Height + 20);
                        ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - 20);
                        (ctrl as ImageButton).ImageDefault = Properties.Resources.accept_big;
                        (ctrl as ImageButton).ImagePressed = Properties.Resources.accept_big_grey;
                        ctrl.Size = new Size((int)(ctrl.Size.Width * widthToHeightScaleFactor), (int)(ctrl.Size.Height * widthToHeightScaleFactor));
                    }
                    else if (ctrl.Name.Equals("btnCancel"))
                    {
                        ctrl.Size = new Size(ctrl.Size.Width + 20, ctrl.Size.Height + 20);
                        ctrl.Location = new Point(ctrl.Location.X - 20, ctrl.Location.Y - 20);
                        (ctrl as ImageButton).ImageDefault = Properties.Resources.cancel_big;
                        (ctrl as ImageButton).ImagePressed = Properties.Resources.cancel_big_grey;
                        ctrl.Size = new Size((int)(ctrl.Size.Width * widthToHeightScaleFactor), (int)(ctrl.Size.Height * widthToHeightScaleFactor));
                    }
                    else if (ctrl.Name.Equals("btnCompanySelect"))
                    {
                        ctrl.Size = new Size(ctrl.Size.Width + 20, ctrl.Size.Height + 20);
                        ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - 20);
                        (ctrl as ImageButton).ImageDefault = Properties.Resources.choiseDb_big;
                        (ctrl as ImageButton).ImagePressed = Properties.Resources.choiseDb_big_grey;
                        ctrl.Size = new Size((int)(ctrl.Size.Width * widthToHeightScaleFactor), (int)(ctrl.Size.Height * widthToHeightScaleFactor));
                    }
                    else if (ctrl.Name.Equals("btnSettings"))
                    {
                        ctrl.Size = new Size(ctrl.Size.Width + 20, ctrl.Size.Height + 20);
                        ctrl.Location = new Point(ctrl.Location.X - 20, ctrl.Location.Y - 20);
                        (ctrl as ImageButton).ImageDefault = Properties.Resources.option_big;
                        (ctrl as ImageButton).ImagePressed = Properties.Resources.option_big_grey;
                        ctrl.Size = new Size((int)(ctrl.Size.Width * widthToHeightScaleFactor), (int)(ctrl.Size.Height * widthToHeightScaleFactor));
                    }
                    else
                    {
                        // Other image buttons scale each dimension by its own factor.
                        ctrl.Size = new Size((int)(ctrl.Size.Width * widthScaleFactor), (int)(ctrl.Size.Height * heightScaleFactor));
                    }

                    //wymiary
                    ImageButton btnCtrl = (ImageButton)ctrl;
                    // The position is scaled after the size, so the 20 px shifts made above are
                    // scaled too.
                    ctrl.Location = new Point((int)(ctrl.Location.X * widthScaleFactor), (int)(ctrl.Location.Y * heightScaleFactor));
                    if (ctrl.Name.Equals("btnCompanySelect"))
                    {
                        // Raises the button by a quarter of its new height.
                        ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - ctrl.Size.Height / 4);
                    }

                    if (ctrl.Name.Equals("btnSettings"))
                    {
                        ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - ctrl.Size.Height / 4);
                    }

                    if (ctrl.Name.Equals("btnCancel"))
                    {
                        // Right-aligns the button: x is the screen width minus its height (the
                        // button is square here) minus 12 scaled pixels. Example: a screen 480
                        // wide, height 90 and factor 2 give 480 - 90 - 24 = 366.
                        ctrl.Location = new Point((Screen.PrimaryScreen.Bounds.Width - ctrl.Size.Height) - (int)System.Math.Round((12 * widthScaleFactor), 0), ctrl.Location.Y);
                    }

                    if (ctrl.Name.Equals("btnSettings"))
                    {
                        ctrl.Location = new Point((Screen.PrimaryScreen.Bounds.Width - ctrl.Size.Height) - (int)System.Math.Round((12 * widthScaleFactor), 0), ctrl.Location.Y);
                    }

                    // Limits image stretching to the button's new size.
                    btnCtrl.MaxStretchImageSize = btnCtrl.Size;
                    btnCtrl.StretchImage = true;
                }
                //textbox, label
                else
                {
                    // Panels also take this path, so a panel is resized before its children.
                    var ctrlHeight = (int)(ctrl.Size.Height * heightScaleFactor);
                    ctrl.Size = new Size((int)(ctrl.Size.Width * widthScaleFactor), ctrlHeight);
                    ctrl.Location = new Point((int)(ctrl.Location.X * widthScaleFactor), (int)(ctrl.Location.Y * heightScaleFactor));
                    float newFontSize = 0;
                    // Font size uses the height factor divided by 2 when width scales more,
                    // otherwise by 3, with 8.25 as the minimum. Example: size 9 with factors 2 and
                    // 1.5 gives 6.75, which is raised to 8.25.
                    if (widthScaleFactor > heightScaleFactor)
                    {
                        newFontSize = ctrl.Font.Size * (float)(heightScaleFactor / 2f);
                    }
                    else
                    {
                        newFontSize = ctrl.Font.Size * (float)(heightScaleFactor / 3f);
                    }
                    if (newFontSize < 8.25f)
                        newFontSize = 8.25f;
                    // Computed before the font is replaced, so it uses the original font family;
                    // text boxes then take this height-based font instead of the Arial one.
                    Font fontForTextBoxHeight = GetFontForTextBoxHeight(ctrlHeight, ctrl.Font);
                    ctrl.Font = new Font("Arial", newFontSize, FontStyle.Regular);
                    if (ctrl is TextBox)
                        ctrl.Font = fontForTextBoxHeight;
                }

                //panel
                if (ctrl is TouchPanel)
                {
                    //dopasowywanie elementów na panelu
                    ApplyResize(((TouchPanel)ctrl).Controls, widthScaleFactor, heightScaleFactor);
                }

            }

            return null;
        }

        /// <summary>
        /// Gives a pixel-unit font whose size is the box height minus 7, scaled by em height over
        /// line spacing, with the height first raised to at least 8.25. Example: if line spacing
        /// equalled em height, a 30 px box would get a 23 px font.
        /// </summary>
        private static Font GetFontForTextBoxHeight(int TextBoxHeight, Font OriginalFont)
        {
            float startFont = TextBoxHeight;
            Font newFont = new Font(OriginalFont.FontFamily, OriginalFont.Size, OriginalFont.Style,
                GraphicsUnit.Pixel);
            //use a minimum font to make sure the text is readeble
            if (startFont < 8.25f)
                startFont = 8.25f;
            float fHeight = newFont.FontFamily.GetEmHeight(newFont.Style);
            float sp = newFont.FontFamily.GetLineSpacing(newFont.Style);
            float newSize = ((startFont - 7) * fHeight) / sp;
            newFont = new Font(newFont.FontFamily, newSize, newFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }

        /// <summary>
        /// Returns ratios of the primary screen size to the given design size, but only when
        /// FullScreenForLoginPanel parses as true. Example: a 480x800 screen and a 240x320 design
        /// give width 2 and height 2.5. A missing key, an unparseable value or false gives 1 and 1.
        /// </summary>
        public static ScaleFactor GetScaleFactor(int Width, int Height)
        {

            ConfigReader cRead = new ConfigReader();
            if (cRead.ContainsKey("FullScreenForLoginPanel"))
            {
                string fFullScreen = cRead.ReadValue("FullScreenForLoginPanel");
                bool bFullScreen = false;
                try
                {
                    // bool.Parse throws on anything other than true or false, ignoring case; the
                    // catch leaves the flag false.
                    bFullScreen = bool.Parse(fFullScreen);
                }
                catch
                {

                }
                if (!bFullScreen)
                {
                    return new ScaleFactor();
                }
                return new ScaleFactor()
                {
                    heightScaleFactor =  Screen.PrimaryScreen.Bounds.Height / (double)Height,
                    widthScaleFactor = Screen.PrimaryScreen.Bounds.Width / (double)Width

                };
            }
            return new ScaleFactor();
        }
    }
}
