/*
 * One unit-of-measure count row under an inventory posting line, reached through
 * InventoryPostingLineUoMs. The row's keys and ItemsPerUnit are read-only, and the quantities, UoM
 * code and barcode are writable.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingLineUoM : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        /// <summary>
        /// DocumentEntry, LineNumber and ChildNumber have no setters, so a row's position can be
        /// read but not changed.
        /// </summary>
        int DocumentEntry { get; }
        int LineNumber { get; }
        int ChildNumber { get; }
        double UoMCountedQuantity {get; set; }
        double ItemsPerUnit { get; }
        double CountedQuantity {get; set; }
        string UoMCode {get; set; }
        string BarCode {get; set; }
        CylaLia.BaseLayer.DI.Fields UserFields { get; }

        #endregion
        #region Class Functions


        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion
    }//class
}//namespace
