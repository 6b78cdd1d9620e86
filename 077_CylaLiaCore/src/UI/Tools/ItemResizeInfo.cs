/*
 * Stores how one form item should follow changes in its form's size and computes the item's new
 * bounds. Geometry is read from XML attributes, passed through FormTools.UpdateByFontSize, and
 * turned into ratios of form size to item value. Modes for each axis choose whether a bound stays
 * at its default, scales with the form, or keeps a fixed gap to the form edge. The XML constructor
 * or Load must set the defaults and ratios before Resize gives scaled results. The UID-only
 * constructor leaves them at zero.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace CylaLia.Core.UI.Tools
{
    public class ItemResizeInfo : IItemResizeInfo
    {
        /// <summary>
        /// True only when the parent element's numeric type attribute is 127 or 128.
        /// </summary>
        public bool GridMatrix { get; set; }
        public int GridHeight { get; set; }

        /// <summary>
        /// Form size captured at load. The Automatic_Fixed modes subtract the item's default from
        /// it to get the gap kept to the form edge.
        /// </summary>
        public int DefaultFormWidth
        {
            get;
            set;
        }

        public int DefaultFormHeight
        {
            get;
            set;
        }

        public string UniqueId
        {
            get;
            set;
        }

        public ResizeType WidthType
        {
            get;
            set;
        }

        public ResizeType HeightType
        {
            get;
            set;
        }

        public LocationType LeftType
        {
            get;
            set;
        }

        public LocationType TopType
        {
            get;
            set;
        }

        public int DefaultWidth
        {
            get;
            set;
        }

        public int DefaultHeight
        {
            get;
            set;
        }

        public int DefaultLeft
        {
            get;
            set;
        }

        public int DefaultTop
        {
            get;
            set;
        }

        /// <summary>
        /// Each ratio is the form size divided by the item's default value, so Resize divides a new
        /// form size by it to scale the item proportionally. A zero default gives an infinite ratio
        /// under double division.
        /// </summary>
        public double WidthRatio
        {
            get;
            set;
        }

        public double HeightRatio
        {
            get;
            set;
        }

        public double LeftRatio
        {
            get;
            set;
        }

        public double TopRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Reads position and size from the parent of elem, but reads the resize modes from elem's
        /// own left, top, width and height attributes. A missing parent attribute makes .Value
        /// throw, and a non-numeric one makes Convert.ToInt32 throw.
        /// </summary>
        public ItemResizeInfo(XElement elem, PositionInfo forminfo)
        {
            XElement parent = elem.Parent;

            this.UniqueId = parent.Attribute("uid").Value;
            this.DefaultLeft = Convert.ToInt32(parent.Attribute("left").Value);
            this.DefaultTop = Convert.ToInt32(parent.Attribute("top").Value);
            this.DefaultWidth = Convert.ToInt32(parent.Attribute("width").Value);
            this.DefaultHeight = Convert.ToInt32(parent.Attribute("height").Value);

            // Each default goes through UpdateByFontSize with 10 before any ratio is taken, so the
            // ratios rest on the adjusted values.
            this.DefaultLeft = FormTools.UpdateByFontSize(this.DefaultLeft, 10);
            this.DefaultTop = FormTools.UpdateByFontSize(this.DefaultTop, 10);
            this.DefaultWidth = FormTools.UpdateByFontSize(this.DefaultWidth, 10);
            this.DefaultHeight = FormTools.UpdateByFontSize(this.DefaultHeight, 10);
                     
            int type = Convert.ToInt32(parent.Attribute("type").Value);
            if (type == 127 || type == 128)                 
                GridMatrix = true;
            else
                GridMatrix = false;

            // Only this constructor sets GridHeight, and it always sets it to 20. The other
            // constructor and Load leave it untouched.
            GridHeight = 20;

            this.DefaultFormWidth = forminfo.Width;
            this.DefaultFormHeight = forminfo.Height;

            // Example: a form width of 800 and an adjusted left of 100 give LeftRatio 8. A later
            // form width of 1000 then puts the item at left 125.
            this.LeftRatio = (forminfo.Width / (double)this.DefaultLeft);
            this.TopRatio = (forminfo.Height / (double)this.DefaultTop);

            this.WidthRatio = forminfo.Width / (double)this.DefaultWidth;
            this.HeightRatio = forminfo.Height / (double)this.DefaultHeight;

            // Mode strings match case-insensitively under the invariant culture. A missing
            // attribute or any unrecognised value falls back to Fixed.
            if (elem.Attribute("left") == null)
                this.LeftType = LocationType.Fixed;
            else
            {
                switch (elem.Attribute("left").Value.ToLower(CultureInfo.InvariantCulture))
                {
                    case "automatic":
                        this.LeftType = LocationType.Automatic;
                        break;
                    default:
                        this.LeftType = LocationType.Fixed;
                        break;
                }
            }

            if (elem.Attribute("top") == null)
                this.TopType = LocationType.Fixed;
            else
            {
                switch (elem.Attribute("top").Value.ToLower(CultureInfo.InvariantCulture))
                {
                    case "automatic":
                        this.TopType = LocationType.Automatic;
                        break;
                    default:
                        this.TopType = LocationType.Fixed;
                        break;
                }
            }

            if (elem.Attribute("width") == null)
                this.WidthType = ResizeType.Fixed;
            else
            {
                switch (elem.Attribute("width").Value.ToLower(CultureInfo.InvariantCulture))
                {
                    case "automatic_fixed":
                        this.WidthType = ResizeType.Automatic_Fixed;
                        break;
                    case "automatic_scaled":
                        this.WidthType = ResizeType.Automatic_Scaled;
                        break;
                    default:
                        this.WidthType = ResizeType.Fixed;
                        break;
                }
            }

            if (elem.Attribute("height") == null)
                this.HeightType = ResizeType.Fixed;
            else
            {
                switch (elem.Attribute("height").Value.ToLower(CultureInfo.InvariantCulture))
                {
                    case "automatic_fixed":
                        this.HeightType = ResizeType.Automatic_Fixed;
                        break;
                    case "automatic_scaled":
                        this.HeightType = ResizeType.Automatic_Scaled;
                        break;
                    default:
                        this.HeightType = ResizeType.Fixed;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets only the identifier and modes. Defaults, ratios and form size stay zero until Load
        /// runs. The parameter order puts top before left.
        /// </summary>
        public ItemResizeInfo(string UID, ResizeType widthtype = ResizeType.Fixed, ResizeType height = ResizeType.Fixed, LocationType top = LocationType.Fixed, LocationType left = LocationType.Fixed)
        {

            this.UniqueId = UID;

            this.WidthType = widthtype;
            this.HeightType = height;
            this.LeftType = left;
            this.TopType = top;
        }

        /// <summary>
        /// Recomputes defaults, form size and ratios from elem's own attributes rather than its
        /// parent's. UniqueId, the modes and the grid fields are left unchanged. A missing or
        /// non-numeric attribute throws.
        /// </summary>
        public void Load(XElement elem, PositionInfo forminfo)
        {
            try
            {
                this.DefaultLeft = FormTools.UpdateByFontSize(Convert.ToInt32(elem.Attribute("left").Value), 10);
                this.DefaultTop = FormTools.UpdateByFontSize(Convert.ToInt32(elem.Attribute("top").Value), 10);
                this.DefaultWidth = FormTools.UpdateByFontSize(Convert.ToInt32(elem.Attribute("width").Value), 10);
                this.DefaultHeight = FormTools.UpdateByFontSize(Convert.ToInt32(elem.Attribute("height").Value), 10);

                this.DefaultFormWidth = forminfo.Width;
                this.DefaultFormHeight = forminfo.Height;

                this.LeftRatio = (forminfo.Width / (double)this.DefaultLeft);
                this.TopRatio = (forminfo.Height / (double)this.DefaultTop);

                this.WidthRatio = forminfo.Width / (double)this.DefaultWidth;
                this.HeightRatio = forminfo.Height / (double)this.DefaultHeight;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Starts from the default bounds, so any Fixed axis keeps its default. It then overrides
        /// each axis whose mode is automatic, using the new form size.
        /// </summary>
        public PositionInfo Resize(PositionInfo formInfrmation)
        {
            try
            {
                PositionInfo pos = new PositionInfo();
                pos.Width = this.DefaultWidth;
                pos.Height = this.DefaultHeight;
                pos.Top = this.DefaultTop;
                pos.Left = this.DefaultLeft;

                // Example: WidthRatio 4 (800 / 200) and a new form width of 1000 give a width of
                // 250.
                if (this.WidthType == ResizeType.Automatic_Scaled)
                    pos.Width = (int)(Math.Round(formInfrmation.Width / this.WidthRatio));

                // Keeps the original gap between item width and form width. With 800 and 200 the
                // gap is 600, so a form of 1000 gives a width of 400.
                if (this.WidthType == ResizeType.Automatic_Fixed)
                    pos.Width = formInfrmation.Width - (this.DefaultFormWidth - this.DefaultWidth);


                // With a fixed top, the scaled height also gets the top scaled to the new form
                // height, minus the default top and 5. Example: form height 600, top 60 and height
                // 150 give TopRatio 10 and HeightRatio 4. A new height of 800 then gives 200 + 80
                // - 60 - 5 = 215.
                if (this.HeightType == ResizeType.Automatic_Scaled && this.TopType == LocationType.Fixed)
                {
                    int bottommargin = (int)(Math.Round(formInfrmation.Height / this.TopRatio));
                    pos.Height = (int)(Math.Round(formInfrmation.Height / this.HeightRatio) + bottommargin - this.DefaultTop - 5);

                }
                else if (this.HeightType == ResizeType.Automatic_Scaled)
                    pos.Height = (int)(Math.Round(formInfrmation.Height / this.HeightRatio));

                if (this.HeightType == ResizeType.Automatic_Fixed)
                    pos.Height = formInfrmation.Height - (this.DefaultFormHeight - this.DefaultHeight);

                if (this.LeftType == LocationType.Automatic)
                    pos.Left = (int)(Math.Round(formInfrmation.Width / this.LeftRatio));

                // Top scales with the form height through TopRatio, independently of which height
                // rule applied above.
                if (this.TopType == LocationType.Automatic)
                    pos.Top = (int)(Math.Round(formInfrmation.Height / this.TopRatio));
                return pos;
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}
