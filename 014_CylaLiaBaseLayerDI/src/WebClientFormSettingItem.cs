/*
 * One entry within a form setting. It names an item by ItemID, places it with an int Order, and
 * holds four string settings, all of which can be read from and written to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientFormSettingItem : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        string ItemID
        {
            get;
            set;
        }
        
        int Order
        {
            get;
            set;
        }
        
        /// <summary>
        /// Visible, Editable, VisibleInGrid and EditableInGrid are strings, not BoYesNoEnum, so no
        /// enum limits the values a caller can assign.
        /// </summary>
        string Visible
        {
            get;
            set;
        }
        
        string Editable
        {
            get;
            set;
        }
        
        string VisibleInGrid
        {
            get;
            set;
        }
        
        string EditableInGrid
        {
            get;
            set;
        }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
