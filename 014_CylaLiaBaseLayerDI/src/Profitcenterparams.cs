using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Key for a profit centre: CenterCode is settable and CenterName is get-only, so set the code
    /// before a Get or Delete.
    /// </summary>
    [SAP]
    public interface ProfitCenterParams : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// CenterCode
        /// </summary>
        string CenterCode { get; set; }

        /// <summary>
        /// CenterName
        /// </summary>
        string CenterName { get; }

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
