/*
 * Builds one WinForms control from a UI Item description. The value of itm.Type picks the control
 * class and its type-specific setup, and types 1, 5, 6, 8 and 10 yield null. The remaining types
 * then share the same font, size, position, enabled state, text and color handling. Screen scaling
 * comes from the WidthFactor and HeightFactor of the application description held in CTApp, with
 * capped variants for items whose ScaleDimensions is false. When a BusinessItem is passed,
 * SetCustomBindingForControl runs last and assigns control properties by reflection, using Compute
 * to evaluate expressions over the business item's header values through DataTable.Compute.
 */
using OpenNETCF.IoC;

using CylaLia.Controls;
using CylaLia.Tools;
using CylaLia.Tools.Config;

using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NewWebAPIClients.Factory
{
    public class ControlFactory
    {
        /// <summary>
        /// Resolved once, at type initialization, under the key "App:description"; every
        /// CreateControl call reads its scaling factors, date settings and quantity precision from
        /// this same reference.
        /// </summary>
        public static CT_Application CTApp = RootWorkItem.Items.Get<CT_Application>("App:description");

        /// <summary>
        /// The type branches are separate if statements: the one matching itm.Type builds c, and
        /// the shared steps after them finish it. A config lookup and any image file loads happen
        /// on every call.
        /// </summary>
        public static Control CreateControl(Item itm, BusinessItem bi = null)
        {
            // Read on every call. A missing or empty value means false; otherwise bool.Parse
            // accepts only "true" or "false" in any letter case and throws on anything else. Only
            // the image button branch uses the result.
            string ShowButtonsBorderString = new ConfigReader().ReadValue("ShowButtonsBorder");
            bool ShowButtonsBorder = false;
            if (!string.IsNullOrEmpty(ShowButtonsBorderString))
            {
                ShowButtonsBorder = bool.Parse(ShowButtonsBorderString);
            }

            double WidthFactor = CTApp.WidthFactor;
            double HeightFactor = CTApp.HeightFactor;

            // These capped factors serve items with ScaleDimensions false: width is capped at 5
            // and height at 4. For example, a WidthFactor of 6.5 gives 5, while 3.2 stays 3.2.
            double LargeWidthFactor = CTApp.WidthFactor > 5 ? 5 : CTApp.WidthFactor;
            double LargeHeightFactor = CTApp.HeightFactor > 4 ? 4 : CTApp.HeightFactor;
            Control c = null;

            if (itm.Type == 0)//Type entry
            {
                c = new TextBox();
                if (itm.Specyfic.Multiline)
                {
                    (c as TextBox).Multiline = true;
                }
            }
            // Types 1, 5, 6, 8 and 10 return null here, so they skip all the shared sizing and
            // binding below.
            if (itm.Type == 1)
            {
                return null;
            }
            if (itm.Type == 2)//Type ComboBox
            {
                CTCombo combo = new CTCombo();
                combo.TouchScrolling = true;
                combo.DelayLoad = false;
                combo.ArrowBoxWidth = 30;
                combo.ValueMember = itm.Specyfic.Databind.ValueMember;
                combo.RowHeight = itm.Specyfic.RowHeight;
                combo.Columns = itm.Specyfic.Databind.DisplayColumns;
                c = combo;
            }
            if (itm.Type == 3)//Type button
            {
                c = new Button();
            }
            if (itm.Type == 4)//Type Static
            {
                c = new NorraZo();
                // This fixed background color can still be overridden later by a non-empty
                // BackgroundColor on the item.
                c.BackColor = Color.FromArgb(-5721414);
                // ContentAlignment 1 centers the text at the top and 2 aligns it top right; 0 or
                // any other value leaves the control's default.
                if (itm.Specyfic.ContentAlignment != 0)
                {
                    if (itm.Specyfic.ContentAlignment == 1)
                    {
                        (c as NorraZo).TextAlign = ContentAlignment.TopCenter;
                    }
                    if (itm.Specyfic.ContentAlignment == 2)
                    {
                        (c as NorraZo).TextAlign = ContentAlignment.TopRight;
                    }
                }
                (c as NorraZo).Multiline = itm.Specyfic.Multiline;
            }

            if (itm.Type == 5)
            {
                return null;
            }
            if (itm.Type == 6)
            {
                return null;
            }

            if (itm.Type == 7)//Type PictureButton
            {
                Resco.Controls.OutlookControls.ImageButton button = new Resco.Controls.OutlookControls.ImageButton();
                #region image button
                if (!string.IsNullOrEmpty(itm.Specyfic.DefaultImage))
                {
                    // The stretch limit is a square whose side is the shorter scaled side. For
                    // example, a 40x30 item with both factors at 2 gives 80x60, which is trimmed
                    // to 60x60. It uses the full factors even when ScaleDimensions is false.
                    Size maxstrectchimageSize = new Size((int)(itm.Width * WidthFactor), (int)(itm.Height * HeightFactor));
                    if (maxstrectchimageSize.Height != maxstrectchimageSize.Width)
                    {
                        if (maxstrectchimageSize.Height > maxstrectchimageSize.Width)
                        {
                            maxstrectchimageSize = new Size(maxstrectchimageSize.Width, maxstrectchimageSize.Width);
                        }
                        else
                        {
                            maxstrectchimageSize = new Size(maxstrectchimageSize.Height, maxstrectchimageSize.Height);
                        }
                    }
                    string imagesDir = Utils.GetImagesDirectory();
                    // Image names resolve against Utils.GetImagesDirectory(), and the Bitmap
                    // constructor throws if the file cannot be loaded.
                    Image defImg = new Bitmap(Path.Combine(imagesDir, itm.Specyfic.DefaultImage));
                    // The pressed image falls back to the default image when none is given.
                    Image pressedImg = string.IsNullOrEmpty(itm.Specyfic.PressedImage) ? defImg : new Bitmap(Path.Combine(imagesDir, itm.Specyfic.PressedImage));
                    button.BackColor = Color.Transparent;
                    button.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.ToolButton;
                    button.BorderColor = Color.Transparent;
                    button.BorderStyle = Resco.Controls.RescoBorderStyle.Rectangle;
                    button.AutoTransparent = false;
                    button.ImageDefault = defImg;
                    button.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleCenter;
                    button.ImagePressed = pressedImg;
                    button.BorderStyle = Resco.Controls.RescoBorderStyle.Rectangle;
                    button.PressedBorderColor = Color.Transparent;
                    button.StretchImage = true;
                    button.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleCenter;
                    button.ImageAlign = ContentAlignment.MiddleCenter;
                    button.MaxStretchImageSize = maxstrectchimageSize;
                }
                else
                {
                    // Without a default image, the button gets a flat light-gray gradient look,
                    // darker when pressed, instead of the image styling.
                    button.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.TopBar;
                    button.VistaButtonInflate = new Size(-1, -1);
                    button.BorderStyle = Resco.Controls.RescoBorderStyle.Glow;
                    button.GradientColors.StartColor = Color.LightGray;
                    button.GradientColors.EndColor = Color.LightGray;
                    button.GradientColorsPressed.StartColor = Color.DarkGray;
                    button.GradientColorsPressed.EndColor = Color.DarkGray;
                    button.BackColor = Color.WhiteSmoke;
                    button.AutoEllipsis = true;
                }
                // Only the focused border depends on ShowButtonsBorder; the other border colors
                // are set above.
                if (ShowButtonsBorder)
                {
                    button.FocusedBorderColor = Color.Black;
                }
                else
                {
                    button.FocusedBorderColor = Color.Transparent;
                }
                c = button;
                #endregion
            }
            if (itm.Type == 8)
            {
                return null;
            }
            if (itm.Type == 9)//CheckBox
            {
                Resco.Controls.CommonControls.TouchCheckBox checkbox = new Resco.Controls.CommonControls.TouchCheckBox();
                string imagesDir = Utils.GetImagesDirectory();
                // Each state image is optional, and a null name leaves the checkbox's own image
                // for that state.
                if (itm.Specyfic.DefaultImage != null)
                {
                    Image def = new Bitmap(Path.Combine(imagesDir, itm.Specyfic.DefaultImage));
                    checkbox.UncheckedImage = def;
                }
                if (itm.Specyfic.PressedImage != null)
                {
                    Image check = new Bitmap(Path.Combine(imagesDir, itm.Specyfic.PressedImage));
                    checkbox.CheckedImage = check;
                }
                checkbox.ThreeState = false;
                checkbox.CheckBoxBorder = true;
                // The box size follows the fully scaled item size. When either side exceeds 110,
                // both sides become 110, so 120x50 turns into 110x110, not 110x50.
                checkbox.CheckBoxSize = new Size((int)(itm.Width * WidthFactor), (int)(itm.Height * HeightFactor));
                // Only ContentAlignment 2 moves the box to the right side.
                if (itm.Specyfic.ContentAlignment == 2)
                    checkbox.CheckBoxLocation = Resco.Controls.CommonControls.TouchCheckBox.RescoCheckBoxLocation.Right;
                if (checkbox.CheckBoxSize.Width > 110 || checkbox.CheckBoxSize.Height > 110)
                {
                    checkbox.CheckBoxSize = new Size(110, 110);
                }
                c = checkbox;
            }
            if (itm.Type == 10)
            {
                return null;
            }
            if (itm.Type == 11)//DatePicker
            {
                // The date format, separator and two-digit year limit all come from the
                // application description.
                c = new CTDatePicker(CTApp.DateFormat, CTApp.DateSeparator, CTApp.TwoDigitYearMax);
            }
            if (itm.Type == 12)//Type List
            {
                // The data-binding settings come from Specyfic.Databind, and InitUI is called only
                // after all of them, including the templates, have been assigned.
                CTList list = new CTList();
                list.ValueField = itm.Specyfic.Databind.ValueMember;
                list.RowHeight = itm.Specyfic.RowHeight;
                list.Columns = itm.Specyfic.Databind.DisplayColumns;
                list.UseMultiSelect = itm.Specyfic.Databind.MultiSelect;
                list.CTTeplates = itm.Specyfic.Databind.Templates;
                list.InitUI();
                c = list;
            }
            if (itm.Type == 13)
            {
                // These are the defaults for a plain numeric box: a range of 0 to 100000000,
                // decimal places from CTApp.QuantityPrecision and the arrows on the left.
                Resco.Controls.NumericUpDown.NumericUpDown numeric = new Resco.Controls.NumericUpDown.NumericUpDown();
                numeric.TextAlign = HorizontalAlignment.Left;
                numeric.VisualStyle = Resco.Controls.NumericUpDown.VisualStyle.Touch;
                numeric.UpDownWidth = 25;
                numeric.Minimum = 0;
                numeric.Maximum = 100000000;
                numeric.DecimalPlaces = CTApp.QuantityPrecision;
                numeric.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;

                #region numeric
                // When Numeric settings are present, the control switches to image buttons on the
                // right, a decimal.MaxValue maximum and a larger font.
                if (itm.Specyfic.Numeric != null)
                {
                    numeric.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.TouchRightVert;
                    string imagesDir = Utils.GetImagesDirectory();

                    // The up-down width is half the scaled height, capped at 110. For example, a
                    // height of 40 with HeightFactor 1.5 gives 30. The capped height factor
                    // applies when ScaleDimensions is false.
                    if (itm.ScaleDimensions)
                        numeric.UpDownWidth = (int)(itm.Height * HeightFactor * 0.5);
                    else
                        numeric.UpDownWidth = (int)(itm.Height * LargeHeightFactor * 0.5);

                    if (numeric.UpDownWidth > 110)
                        numeric.UpDownWidth = 110;

                    if (itm.ScaleDimensions)
                    {
                        // Each button takes half the scaled item width, so a width of 100 with
                        // factor 2 gives 100 for each button.
                        numeric.MinusButton.Width = (int)(itm.Width * WidthFactor) / 2;
                        numeric.PlusButton.Width = (int)(itm.Width * WidthFactor) / 2;
                    }
                    else
                    {
                        numeric.MinusButton.Width = (int)(itm.Width * LargeWidthFactor) / 2;
                        numeric.PlusButton.Width = (int)(itm.Width * LargeWidthFactor) / 2;
                    }
                    // The shared font step below keeps this font's family name but replaces its
                    // size with the item's FontSize.
                    numeric.Font = new Font(FontFamily.GenericSerif, 15, FontStyle.Regular);

                    numeric.Maximum = decimal.MaxValue;
                    string buttonImage;

                    // The images use fixed file names in the images directory. Each bitmap is
                    // loaded twice, once for the normal slot and once for the VGA slot.
                    buttonImage = Path.Combine(imagesDir, "minus_rectagle.png");

                    numeric.MinusButton.VisualStyle = Resco.Controls.NumericUpDown.VisualStyle.Touch;
                    numeric.MinusButton.AdornmentType = Resco.Controls.NumericUpDown.AdornmentType.TouchImage;
                    numeric.MinusButton.ImageDefault = new Bitmap(buttonImage);
                    numeric.MinusButton.ImageVgaDefault = new Bitmap(buttonImage);
                    numeric.MinusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.TouchImageOnlyPressed;

                    buttonImage = Path.Combine(imagesDir, "minus_rectagle_grey.png");
                    numeric.MinusButton.ImagePressed = new Bitmap(buttonImage);
                    numeric.MinusButton.ImageVgaPressed = new Bitmap(buttonImage);

                    numeric.PlusButton.VisualStyle = Resco.Controls.NumericUpDown.VisualStyle.Touch;
                    numeric.PlusButton.AdornmentType = Resco.Controls.NumericUpDown.AdornmentType.TouchImage;
                    numeric.PlusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.TouchRound;

                    buttonImage = Path.Combine(imagesDir, "plus_rectagle.png");
                    numeric.PlusButton.ImageDefault = new Bitmap(buttonImage);
                    numeric.PlusButton.ImageVgaDefault = new Bitmap(buttonImage);

                    buttonImage = Path.Combine(imagesDir, "plus_rectagle_grey.png");
                    numeric.PlusButton.ImagePressed = new Bitmap(buttonImage);
                    numeric.PlusButton.ImageVgaPressed = new Bitmap(buttonImage);

                    numeric.Minimum = 0.0m;

                    numeric.PlusButton.Update();
                }
                #endregion
                c = numeric;
            }
            if (itm.Type == 14)//TitleLabel
            {
                c = new TitleLabel();
            }
            if (itm.Type == 15)//TransparentLabel
            {
                Resco.Controls.CommonControls.TransparentLabel label = new Resco.Controls.CommonControls.TransparentLabel();
                label.AutoSize = false;
                label.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomLeft;
                if (itm.Specyfic.ContentAlignment != 0)
                {
                    if (itm.Specyfic.ContentAlignment == 1)
                    {
                        label.TextAlignment = Resco.Controls.CommonControls.Alignment.TopCenter;
                    }
                    if (itm.Specyfic.ContentAlignment == 2)
                    {
                        label.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomRight;
                    }
                }
                c = label;
            }
            if (itm.Type == 16)//Picture
            {
                PictureBox picture = new PictureBox();
                string imagesDir = Utils.GetImagesDirectory();
                if (!string.IsNullOrEmpty(itm.Specyfic.DefaultImage))
                {
                    string ipath = Path.Combine(imagesDir, itm.Specyfic.DefaultImage);
                    picture.Image = (Image)new Bitmap(ipath);
                }
                c = picture;
                c.SendToBack();
            }
            if (itm.Type == 17)//CTComboPicker
            {
                CTComboPicker ctcomboPicker = new CTComboPicker();
                var list = new CTList();
                // The drop-down list has a fixed 240x320 size, which the application factors do
                // not scale.
                list.Size = new Size(240, 320);
                list.ValueField = itm.Specyfic.Databind.ValueMember;
                list.RowHeight = itm.Specyfic.RowHeight;
                list.Columns = itm.Specyfic.Databind.DisplayColumns;
                list.UseMultiSelect = itm.Specyfic.Databind.MultiSelect;
                list.InitUI();
                ctcomboPicker.CTList = list;
                c = ctcomboPicker;
            }
            if (itm.Type == 18)//CTSignature
            {
                c = new CTDocSignature();
            }
            if (itm.Type == 19)//CTExpander
            {
                c = new CTExpander();
            }

            // TextStyle 1 means bold and 2 means italic; any other value means regular.
            FontStyle style = FontStyle.Regular;
            if (itm.TextStyle == 1)
            {
                style = FontStyle.Bold;
            }
            else if (itm.TextStyle == 2)
            {
                style = FontStyle.Italic;
            }

            // There are three font rules. Types 14 and 15 use Arial at the item's FontSize. Types
            // 0, 4, 9, 13 and 19 keep the control's font family at the item's FontSize. All other
            // types keep the control's own font size. Each size is multiplied by HeightFactor, so
            // FontSize 10 with a factor of 1.5 gives 15.
            if (itm.Type == 14 || itm.Type == 15)
            {
                c.Font = new Font("Arial", (float)itm.FontSize * (float)HeightFactor, style);
            }
            else if (itm.Type == 0 || itm.Type == 4 || itm.Type == 9 || itm.Type == 13 || itm.Type == 19)
            {
                c.Font = new Font(c.Font.Name, (float)itm.FontSize * (float)HeightFactor, style);
            }
            else
            {
                c.Font = new Font(c.Font.Name, (c.Font.Size * (float)HeightFactor), style);
            }

            // The full factors apply only with ScaleDimensions; otherwise the capped ones do. For
            // example, a 100x50 item with factors 6 and 5 becomes 600x250 with ScaleDimensions, or
            // 500x200 without it.
            if (itm.ScaleDimensions)
            {
                c.Size = new Size((int)(itm.Width * WidthFactor), (int)(itm.Height * HeightFactor));
            }
            else
            {
                c.Size = new Size((int)(itm.Width * LargeWidthFactor), (int)(itm.Height * LargeHeightFactor));
            }

            // Position always uses the uncapped factors, even for controls sized with the capped
            // ones.
            c.Location = new Point((int)(itm.Left * WidthFactor), (int)(itm.Top * HeightFactor));
            // Only the value 1 enables the control; every other value disables it.
            c.Enabled = itm.Enabled == 1 ? true : false;
            c.Name = itm.Uid;

            // A non-empty Title becomes the control's text; otherwise the text is left as the
            // control was created.
            if (itm.Specyfic != null && !string.IsNullOrEmpty(itm.Specyfic.Title))
            {
                c.Text = itm.Specyfic.Title;
            }
            // Zero means keep the default color, so a packed ARGB value of 0 can never be applied.
            if (itm.ForeColor != 0)
            {
                c.ForeColor = System.Drawing.Color.FromArgb(itm.ForeColor);
            }
            // The value must be decimal "R;G;B", such as "255;128;0". Fewer than three parts or
            // non-numeric parts throw, components outside 0 to 255 make FromArgb throw, and extra
            // parts are ignored.
            if (!string.IsNullOrEmpty(itm.BackgroundColor))
            {
                string[] colors = itm.BackgroundColor.Split(';');
                c.BackColor = Color.FromArgb(int.Parse(colors[0]), int.Parse(colors[1]), int.Parse(colors[2]));
            }

            // This step runs last, so bound values override everything set above, including size,
            // text and colors.
            if (bi != null && !string.IsNullOrEmpty(itm.CustomPropertyBinding))
            {
                SetCustomBindingForControl(itm, bi, c);
            }
            return c;
        }

        /// <summary>
        /// Evaluates a boolean or arithmetic expression over header values. The operators are
        /// normalized, every other token is replaced with the matching header value or "false", and
        /// the resulting text is evaluated by DataTable.Compute. Exceptions propagate to the caller
        /// unchanged.
        /// </summary>
        private static object Compute(string expression, BusinessItem bi)
        {
            object result = string.Empty;
            try
            {
                // Bool operators ! eq ne
                string Expression = expression.Replace("!", " not ").Replace("(", " ( ").Replace(")", " ) ").Replace(" eq ", " = ").Replace(" ne ", " <> ");
                // !(T.missing_hours and T.Nextfree) or !(T.Chorobowe and T.Nextfree)
                string[] xxx = Expression.Trim().Split(' ');

                // Padding the parentheses and "not" with spaces makes Split(' ') produce empty
                // tokens, and the empty string in this list lets them be skipped. For example,
                // "!(A and B)" with header A true and B false becomes "not ( True and False )",
                // which evaluates to True.
                List<string> standardOperator = new List<string> { "+", "-", "or", "and", "not", "false", "true", "eq", "ne", "=", "<>", "" };
                foreach (var x in xxx)
                {
                    // Trimming turns standalone "(" and ")" tokens into empty strings, which the
                    // operator list then skips.
                    string property = x.Trim('(').Trim(')');
                    if (standardOperator.Contains(property))
                    {
                        continue;
                    }
                    else
                    {
                        // Header names match case-insensitively, and unknown names count as false.
                        // The replacement is a plain text Replace over the whole expression
                        // string.
                        string replace = "false";
                        if (bi.Header.Exists(prp => prp.Name.Equals(property, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            replace = bi.Header[property].ToString();
                        }
                        Expression = Expression.Replace(property, replace);
                    }
                }
                // With an empty filter, DataTable.Compute evaluates the expression text on its own
                // and returns a boxed bool or number.
                System.Data.DataTable dt = new System.Data.DataTable();
                result = dt.Compute(Expression, "");
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Parses CustomPropertyBinding as "Property=Value" pairs separated by ';'. Each pair is
        /// assigned to the control property of that name, found case-insensitively by reflection on
        /// the control's runtime type. Pairs whose name matches no property are skipped, so a
        /// trailing ';' does nothing. A pair that names a real property but has no '=' throws on
        /// props[1].
        /// </summary>
        public static void SetCustomBindingForControl(Item itm, BusinessItem bi, Control c)
        {
            string[] bindings = itm.CustomPropertyBinding.Split(';');
            var refprps = c.GetType().GetProperties();

            foreach (string binding in bindings)
            {
                string[] props = binding.Split('=');
                var prop = refprps.FirstOrDefault(p => p.Name.Equals(props[0], StringComparison.InvariantCultureIgnoreCase));
                if (prop != null)// ControlPropertyName=PropertyName
                {
                    // A value containing a space is treated as an expression. Its computed result,
                    // such as "True", then goes through the same checks below as a literal would.
                    if (props[1].ToString().Trim().Contains(" "))//formula ControlPropName=1.2+1.4-A
                    {
                        var val = Compute(props[1].ToString(), bi).ToString();
                        props[1] = val;
                    }

                    // This check runs before the header lookup. "!Name" reads header Name as a
                    // bool and assigns its negation, so that header value must parse as true or
                    // false.
                    if (props[1].ToString().Contains("!"))//negate ControlPropName=!PropertyName
                    {
                        prop.SetValue(c, !bool.Parse(bi.Header[props[1].ToString().Replace("!", "")].ToString()), null);
                    }
                    else if (bi.Header.Exists(prp => prp.Name.Equals(props[1], StringComparison.InvariantCultureIgnoreCase)))//ControlPropName=PropertyName
                    {
                        // A matching header name assigns the raw header value, so its type must
                        // suit the property or SetValue throws.
                        prop.SetValue(c, bi.Header[props[1]], null);
                    }
                    else if (prop.PropertyType == typeof(int))//ControlPropName=1
                    {
                        // Otherwise the text is a literal parsed by the property's type: int,
                        // double and decimal use the current culture's Parse and throw on bad
                        // text, and bool accepts only true or false.
                        prop.SetValue(c, int.Parse(props[1]), null);
                    }
                    else if (prop.PropertyType == typeof(double))//ControlPropName=1.00
                    {
                        prop.SetValue(c, double.Parse(props[1]), null);
                    }
                    else if (prop.PropertyType == typeof(decimal))//ControlPropName=1.02m
                    {
                        prop.SetValue(c, decimal.Parse(props[1]), null);
                    }
                    else if (prop.PropertyType == typeof(bool))//ControlPropName=true
                    {
                        prop.SetValue(c, bool.Parse(props[1]), null);
                    }
                    else
                    {
                        // Any other property type receives the raw string, which SetValue accepts
                        // only if the property can hold a string.
                        prop.SetValue(c, props[1], null);
                    }
                }
            }
        }
    }
}
