using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Key for one predefined text. Numerator is the settable identifier, while TextCode is
    /// get-only and is filled in on the returned params.
    /// </summary>
    [SAP]
    public interface PredefinedTextParams : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Numerator
        /// </summary>
        int Numerator { get; set; }

        /// <summary>
        /// TextCode
        /// </summary>
        string TextCode { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Method ToXMLFile
        /// </summary>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Method ToXMLString
        /// </summary>
        string ToXMLString();

        /// <summary>
        /// Method GetXMLSchema
        /// </summary>
        string GetXMLSchema();

        /// <summary>
        /// Method FromXMLFile
        /// </summary>
        void FromXMLFile(string bstrFileName);

        /// <summary>
        /// Method FromXMLString
        /// </summary>
        void FromXMLString(string bstrXML);
        #endregion
    }
}
