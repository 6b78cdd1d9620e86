using System;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// One column of a list row template.
    /// </summary>
    public class DisplayColumn : ICloneable
    {
        [XmlAttribute("alias")]
        public string Alias { get; set; }

        /// <summary>
        /// 0 text, 1 image, 2 button.
        /// </summary>
        [XmlAttribute("columnType")]
        public int ColumnType { get; set; }

        /// <summary>Caption of a button column.</summary>
        [XmlAttribute("header")]
        public string Header { get; set; }

        /// <summary>Name a button column reports when clicked; empty uses Alias.</summary>
        [XmlAttribute("commandId")]
        public string CommandId { get; set; }

        [XmlAttribute("visible")]
        public bool Visible { get; set; }

        /// <summary>
        /// Columns for newer clients only; this client does not draw them.
        /// </summary>
        [XmlAttribute("hideOnOldClient")]
        public bool HideOnOldClient { get; set; }

        [XmlAttribute("fontSize")]
        public float FontSize { get; set; }

        /// <summary>
        /// "left,top,width,height" in the row; a width of -1 stretches to the row's end.
        /// </summary>
        [XmlAttribute("bounds")]
        public string Bounds { get; set; }

        /// <summary>
        /// 0 keeps the cell's alignment, 1 aligns left.
        /// </summary>
        [XmlAttribute("textAlignment")]
        public int ContentAlignment { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
