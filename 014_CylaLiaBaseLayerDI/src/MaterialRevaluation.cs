/*
 * Declares a material revaluation document that callers work on directly. Its lines come through
 * the get-only Lines property as a single MaterialRevaluation_lines object, which has Count,
 * SetCurrentLine and Add instead of an indexer. DocDate, Comments, RevalType, the two revaluation
 * accounts and CardCode can be set, while DocNum, DocEntry, TransNum and the creation and update
 * dates are read-only. Add, Update, Cancel, Close and Remove return int, and GetByKey returns
 * bool.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluation
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluation", Version = "2.0")]
    public interface MaterialRevaluation : System.IDisposable, IBaseSap
    {
        MaterialRevaluation_lines Lines
        {
            get;
        }


        int DocNum
        {
            get;
        }

        DateTime DocDate
        {
            get; set;
        }

        string Reference1
        {
            get;
        }

        string Reference2
        {
            get; set;
        }

        string Comments
        {
            get; set;
        }

        string JournalMemo
        {
            get; set;
        }

        DateTime DocTime
        {
            get;
        }

        int Series
        {
            get; set;
        }

        DateTime TaxDate
        {
            get; set;
        }

        UserFields UserFields
        {
            get;
        }

        DataBrowser Browser
        {
            get;
        }

        int DocEntry
        {
            get;
        }

        DateTime CreationDate
        {
            get;
        }

        DateTime UpdateDate
        {
            get;
        }

        int TransNum
        {
            get;
        }

        /// <summary>
        /// RevalType is a plain string rather than an enum, so the compiler does not check its
        /// value.
        /// </summary>
        string RevalType
        {
            get; set;
        }

        string RevaluationIncomeAccount
        {
            get; set;
        }

        string RevaluationExpenseAccount
        {
            get; set;
        }

        string DataSource
        {
            get;
        }

        int UserSignature
        {
            get;
        }

        BoYesNoEnum InflationRevaluation
        {
            get; set;
        }

        string CardCode
        {
            get; set;
        }

        string CardName
        {
            get; set;
        }

        int Add();
        bool GetByKey(int AbsEntry);
        /// <summary>
        /// FileName is passed by ref, so the callee may assign to the caller's variable; SaveToFile
        /// takes it by value.
        /// </summary>
        void SaveXML(ref string FileName);
        int Update();
        int Cancel();
        int Close();
        int Remove();
        string GetAsXML();
        void SaveToFile(string FileName);

    }


}
