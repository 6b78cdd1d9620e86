using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Predefined text as a data object. Numerator is get-only, so it has a value only once the
    /// service has stored or returned the text. Edit only TextCode and Text.
    /// </summary>
    [SAP]
    public interface PredefinedText : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Numerator
        /// </summary>
        int Numerator { get; }

        /// <summary>
        /// TextCode
        /// </summary>
        string TextCode { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        string Text { get; set; }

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
