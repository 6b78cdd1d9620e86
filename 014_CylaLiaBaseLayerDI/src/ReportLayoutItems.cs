/*
 * List of ReportLayoutItem objects, the type of ReportLayout.ReportLayoutItems. Add returns an
 * item to fill, and a foreach must name ReportLayoutItem as its variable type because enumeration
 * yields plain objects.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportLayoutItems : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        ReportLayoutItem Item(object vtIndex);
        ReportLayoutItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

}
