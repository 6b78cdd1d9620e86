using System;
using System.Collections;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// List of predefined-text keys returned by GetPredefinedTextList. Item takes an untyped index,
    /// and Count bounds enumeration.
    /// </summary>
    [SAP]
    public interface PredefinedTextsParams : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Method GetEnumerator
        /// </summary>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Method Item
        /// </summary>
        PredefinedTextParams Item(object vtIndex);

        /// <summary>
        /// Method Add
        /// </summary>
        PredefinedTextParams Add();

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

        #endregion
    }
}
