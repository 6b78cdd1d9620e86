/*
 * Holds the control-specific settings of a UI element description, which XmlSerializer reads and
 * writes under a specific root element, mostly as attributes named by the Xml attributes. The
 * constructor sets most string settings to empty text, so they are written as empty attributes
 * rather than left out, while MauiText stays null. Clone gives a copy whose actions, databinding
 * and context menu items can be changed without touching the source.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    [XmlRoot("specific")]
    public class Specific : ICloneable
    {
        private ActionDescription[] _actions;
        private DatabindDescription _databind;
        private ContextMenuItem[] _contextMenuItems;
        private int _textAligment;
        private string _title = "";

        public Specific()
        {
            Title = "";
            DefaultImage = "";
            PressedImage = "";
            DefaultValue = "";
            CustomDateString = "";
            NoneText = "";
            TodayText = "";
            AdditionalSize = "";
            KeyBinding = "";
        }

    
        [XmlAttribute("title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        
        /// <summary>
        /// Serialized as an itemActions element with one action element per entry; a null array
        /// leaves the element out.
        /// </summary>
        [XmlArray("itemActions")]
        [XmlArrayItem("action")]
        public ActionDescription[] Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }
        [XmlElement("databind")]
        public DatabindDescription Databind
        {
            get { return _databind; }
            set { _databind = value; }
        }
        [XmlArray("ContextMenu")]
        [XmlArrayItem("item")]
        public ContextMenuItem[] ContextMenuItems
        {
            get { return _contextMenuItems; }
            set { _contextMenuItems = value; }
        }
        /// <summary>
        /// The property name differs from the XML name: documents carry this value as
        /// textAlignment.
        /// </summary>
        [XmlAttribute("textAlignment")]
        public int ContentAlignment
        {
            get
            {
                return _textAligment;
            }
            set
            {
                _textAligment = value;
            }
        }
        [XmlAttribute("defualtImage")]
        public string DefaultImage { get; set; }
        [XmlAttribute("pressedImage")]
        public string PressedImage { get; set; }
        [XmlAttribute("defaultValue")]
        public string DefaultValue { get; set; }
        [XmlAttribute("customDateString")]
        public string CustomDateString { get; set; }
        /// <summary>
        /// Parses CustomDateString as exactly twelve digits (year, month, day, 24-hour hour,
        /// minute) in the invariant culture. The empty default from the constructor raises
        /// FormatException, so a value must be set before calling this.
        /// </summary>
        public DateTime ConvertCastomDateStringToDateTime()
        {
            return DateTime.ParseExact(CustomDateString, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
        }
        [XmlAttribute("noneText")]
        public string NoneText { get; set; }
        [XmlAttribute("todayText")]
        public string TodayText { get; set; }
        [XmlAttribute("MauiText")]
        public string MauiText { get; set; }
        [XmlAttribute("externalEvent")]
        public int ExternalEventHandler { get; set; }

        [XmlAttribute("size")]
        public string AdditionalSize { get; set; }
        [XmlAttribute("rowHeight")]
        public int RowHeight { get; set; }
        /// <summary>
        /// Has no Xml attribute, so it is written as a child element named Numeric; Clone leaves it
        /// shared between copy and source.
        /// </summary>
        public UI.ApplicationDescription.Numeric Numeric { get; set; }
        [XmlAttribute("multiline")]
        public bool Multiline { get; set; }
        
        [XmlAttribute("keyBinding")]
        public string KeyBinding { get; set; }



        public object Clone()
        {
            // MemberwiseClone copies the value settings and string references; the arrays and
            // Databind are then replaced with per-item clones, and null ones stay null.
            var res = this.MemberwiseClone() as Specific;
            if (this.Actions!=null)
            res.Actions = (from p in this.Actions select p.Clone() as ActionDescription).ToArray();
            if (this.Databind != null)
                res.Databind = this.Databind.Clone() as DatabindDescription;
            if(this.ContextMenuItems!=null)
             res.ContextMenuItems = (from p in this.ContextMenuItems select p.Clone() as ContextMenuItem).ToArray();
            return res;
        }
    }
}
