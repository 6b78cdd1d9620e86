/*
 * Input for an item price lookup: the business partner and item, the UoM entry, a blanket
 * agreement number and line, UoM and inventory quantities, a date, a currency and a price list.
 * Every field is writable, and XML import and export are provided.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemPriceParams : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        string CardCode {get; set; }
        string ItemCode {get; set; }
        int UoMEntry {get; set; }
        int BlanketAgreementNumber {get; set; }
        int BlanketAgreementLine {get; set; }
        /// <summary>
        /// Two separate quantities are held, one in the chosen UoM and one in inventory units.
        /// </summary>
        double UoMQuantity {get; set; }
        double InventoryQuantity {get; set; }
        System.DateTime Date {get; set; }
        string Currency {get; set; }
        int PriceList {get; set; }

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
