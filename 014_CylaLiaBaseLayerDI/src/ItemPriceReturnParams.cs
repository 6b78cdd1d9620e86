/*
 * Price result holding a price, a discount and a currency. All three are get-only, so FromXMLFile
 * and FromXMLString are the only ways this interface offers to populate them.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemPriceReturnParams : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        double Price { get; }
        double Discount { get; }
        string Currency { get; }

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
