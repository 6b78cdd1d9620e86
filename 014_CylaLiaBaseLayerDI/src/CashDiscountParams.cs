#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CashDiscountParams identify a single cash discount.
    /// </summary>
    [SAP]
    public interface CashDiscountParams : IDisposable, IBaseSap
    {
        /// <summary>
        /// Gets or sets the unique object code.
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Gets the object name.
        /// </summary>
        string Name { get; }
  
        /// <summary>
        /// Serialization follows the XSD schema; only Code is settable, so Name comes back filled.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
