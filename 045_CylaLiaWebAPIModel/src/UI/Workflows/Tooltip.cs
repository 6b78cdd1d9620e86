/*
 * Describes a named tooltip for XmlSerializer, with position and bounds text and a list of items.
 * Location turns Position into a Point, and Clone copies the tooltip together with its own item
 * array.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class Tooltip : ICloneable
    {
        public Tooltip()
        {
            Name = "";
            Position = "";
            Bounds = "";
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("position")]
        public string Position { get; set; }

        [XmlAttribute("bounds")]
        public string Bounds { get; set; }

        #region UnSerializable properties

        /// <summary>
        /// Having only a getter, Location is skipped by XmlSerializer and recomputed from Position
        /// on every read. "12,30" gives (12,30); empty text, or text that splits into other than
        /// two parts, gives Point.Empty.
        /// </summary>
        public Point Location
        {
            get
            {
                if (!string.IsNullOrEmpty(Position))
                {
                    string[] sizeTab = Position.Trim().Split(',');
                    if (sizeTab.Length == 2)
                    {
                        // Each part must be an integer, optionally padded with spaces, or
                        // int.Parse throws FormatException.
                        int w = int.Parse(sizeTab[0]);
                        int h = int.Parse(sizeTab[1]);
                        return new Point(w, h);
                    }
                }
                return Point.Empty;
            }
        }

        #endregion UnSerializable properties

        [XmlArray("UIElements")]
        [XmlArrayItem("Item")]
        public Item[] Items { get; set; }

        public object Clone()
        {
            Tooltip t = this.MemberwiseClone() as Tooltip;
            if (Items != null)
                t.Items = Items.Select(p => p.Clone() as Item).ToArray();
            return t;
        }
    }
}
