using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Read-only view of the sales-order lines linked to a production order: there is no Add or
    /// Delete, and only SetCurrentLine moves the cursor within Count.
    /// </summary>
    [SAP]
    public interface ProductionOrders_SalesOrderLines : IBaseSap, IDisposable
    {
        #region Properties
        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// DocEntry
        /// </summary>
        int DocEntry { get; }

        /// <summary>
        /// BaseNumber
        /// </summary>
        int BaseNumber { get; }

        /// <summary>
        /// BaseAbsEntry
        /// </summary>
        int BaseAbsEntry { get; }

        /// <summary>
        /// BaseLine
        /// </summary>
        int BaseLine { get; }
        #endregion
        #region Methods
        /// <summary>
        /// Method SetCurrentLine
        /// </summary>
        void SetCurrentLine(int LineNum);
        #endregion
    }
}
