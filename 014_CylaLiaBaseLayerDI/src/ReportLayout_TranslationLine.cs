/*
 * One translation line of a report layout, reached through ReportLayout.TranslationLines. DocEntry
 * and LineNumber are read-only, and DocEntry is a string here, unlike the int DocEntry on
 * ReportLayoutPrintParams.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportLayout_TranslationLine : IDisposable, IBaseSap
    {
        #region Properties
        string DocEntry { get; }
        int LineNumber { get; }
        string DocName { get; set; }
        int LanguageCode { get; set; }
        DateTime CreateDate { get; set; }
        DateTime UpdateDate { get; set; }
        /// <summary>
        /// Times are ints kept apart from the DateTime date fields, so a full creation moment needs
        /// both CreateDate and CreateTime.
        /// </summary>
        int CreateTime { get; set; }
        int UpdateTime { get; set; }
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
