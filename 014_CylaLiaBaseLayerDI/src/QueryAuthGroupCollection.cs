/*
 * List of QueryAuthGroup items, the type GetQueryAuthGroupList returns. It has To methods but no
 * From methods, so it can be written to XML but not loaded back through this interface.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface QueryAuthGroupCollection : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        QueryAuthGroup Item(object vtIndex);

        QueryAuthGroup Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

}
