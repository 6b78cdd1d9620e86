using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of period-category keys. Item takes an object index, so the type the caller
    /// passes is not checked at compile time. Add returns the new entry for the caller to fill in.
    /// </summary>
    [SAP]
    public interface PeriodCategoryParamsCollection : IDisposable, IBaseSap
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
        PeriodCategoryParams Item(object vtIndex);

        /// <summary>
        /// Method Add
        /// </summary>
        PeriodCategoryParams Add();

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
