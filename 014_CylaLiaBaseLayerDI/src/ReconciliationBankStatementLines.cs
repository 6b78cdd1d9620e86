/*
 * List of ReconciliationBankStatementLine items. Add returns an item to fill, and a foreach must
 * name the item type because GetEnumerator returns the non-generic IEnumerator.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReconciliationBankStatementLines : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        ReconciliationBankStatementLine Item(object vtIndex);
        ReconciliationBankStatementLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

}
