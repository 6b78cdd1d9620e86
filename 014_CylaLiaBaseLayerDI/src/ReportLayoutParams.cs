/*
 * Key record for a report layout. LayoutCode is the only settable field; LayoutName and Category
 * can only be read back, though Category can be set on ReportLayout itself.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportLayoutParams : IDisposable, IBaseSap
    {
        #region Properties
        string LayoutCode { get; set; }
        string LayoutName { get; }

        ReportLayoutCategoryEnum Category { get; }

        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

}
