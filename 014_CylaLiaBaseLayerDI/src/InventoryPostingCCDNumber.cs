/*
 * Describes one CCD number entry on an inventory posting line: a tracking-note reference and its
 * line, the CCD number, a quantity, a country of origin and a sub-line number, all read-write. It
 * also offers XML import and export through files or strings.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingCCDNumber : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int TrackingNote {get; set; }
        int TrackingNoteLine {get; set; }
        string CCDNumber {get; set; }
        double Quantity {get; set; }
        string CountryOfOrigin {get; set; }
        int SubLineNumber {get; set; }

        #endregion
        #region Class Functions


        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

        /// <summary>
        /// These two load from a file name or from XML text. The To methods above produce XML
        /// instead.
        /// </summary>
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion
    }//class
}//namespace
