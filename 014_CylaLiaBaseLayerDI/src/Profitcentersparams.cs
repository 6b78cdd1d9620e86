using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// List of profit-centre keys from GetProfitCenterList. Item takes an untyped index.
    /// </summary>
    [SAP]
    public interface ProfitCentersParams : System.IDisposable, IBaseSap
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
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Method Item
        /// </summary>
        ProfitCenterParams Item(object vtIndex);

        /// <summary>
        /// Method Add
        /// </summary>
        ProfitCenterParams Add();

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
