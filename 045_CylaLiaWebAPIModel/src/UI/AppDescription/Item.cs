using System;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// One UI element of a step or form. Type selects the control the client's ControlFactory
    /// builds (0 entry, 2 combo, 3 button, 4 static, 7 picture button, 9 check box, 11 date picker,
    /// 12 list, 13 numeric, 14 title label, 15 transparent label, 16 picture, 17 combo picker,
    /// 18 signature, 19 expander); Left/Top/Width/Height are scaled by the application's factors.
    /// </summary>
    public class Item : ICloneable
    {
        /// <summary>
        /// Named values of <see cref="Type"/>.
        /// </summary>
        public static class CFL_ItemType
        {
            /// <summary>The picture button, the element that carries the actions a user starts.</summary>
            public const int ac_manual = 7;
        }

        /// <summary>
        /// Named values of <see cref="Enabled"/>.
        /// </summary>
        public static class CFL_Enabled
        {
            public const int enabled = 1;
        }

        public Item()
        {
            Uid = "";
            BackgroundColor = "";
            CustomPropertyBinding = "";
            Specyfic = new Specific();
        }

        [XmlAttribute("uid")]
        public string Uid { get; set; }

        [XmlAttribute("type")]
        public int Type { get; set; }

        [XmlAttribute("left")]
        public int Left { get; set; }

        [XmlAttribute("top")]
        public int Top { get; set; }

        [XmlAttribute("width")]
        public int Width { get; set; }

        [XmlAttribute("height")]
        public int Height { get; set; }

        /// <summary>
        /// When set, the client scales Width/Height by the application factors.
        /// </summary>
        [XmlAttribute("scaleDimensions")]
        public bool ScaleDimensions { get; set; }

        [XmlAttribute("fontSize")]
        public double FontSize { get; set; }

        /// <summary>
        /// A FontStyle value: 1 bold, 2 italic.
        /// </summary>
        [XmlAttribute("textStyle")]
        public int TextStyle { get; set; }

        /// <summary>
        /// ARGB colour; 0 keeps the control's own colour.
        /// </summary>
        [XmlAttribute("foreColor")]
        public int ForeColor { get; set; }

        /// <summary>
        /// "R;G;B", empty for the control's own colour.
        /// </summary>
        [XmlAttribute("backgroundColor")]
        public string BackgroundColor { get; set; }

        /// <summary>
        /// 1 enabled, 0 disabled.
        /// </summary>
        [XmlAttribute("enabled")]
        public int Enabled { get; set; }

        /// <summary>
        /// "ControlProperty=BusinessProperty" pairs separated by ';'.
        /// </summary>
        [XmlAttribute("customPropertyBinding")]
        public string CustomPropertyBinding { get; set; }

        [XmlElement("specific")]
        public Specific Specyfic { get; set; }

        public object Clone()
        {
            var item = MemberwiseClone() as Item;
            if (Specyfic != null)
                item.Specyfic = Specyfic.Clone() as Specific;
            return item;
        }
    }
}
