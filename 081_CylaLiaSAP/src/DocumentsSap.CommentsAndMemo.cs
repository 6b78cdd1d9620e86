/*
 * Exposes reference, comment, journal memo, payment group, time and sales person fields of the
 * wrapped SAP document through the CylaLia Documents interface. Each getter and setter passes
 * values straight through to the `documents` object without conversion or validation.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public string Reference2
        {
            get { return documents.Reference2; }
            set { documents.Reference2 = value; }
        }

        public string Comments
        {
            get { return documents.Comments; }
            set { documents.Comments = value; }
        }

        public string JournalMemo
        {
            get { return documents.JournalMemo; }
            set { documents.JournalMemo = value; }
        }

        /// <summary>
        /// The integer code is written as given, with no range or existence check here.
        /// </summary>
        public int PaymentGroupCode
        {
            get { return documents.PaymentGroupCode; }
            set { documents.PaymentGroupCode = value; }
        }

        /// <summary>
        /// The full DateTime value is passed through unchanged.
        /// </summary>
        public DateTime DocTime
        {
            get { return documents.DocTime; }
            set { documents.DocTime = value; }
        }

        public int SalesPersonCode
        {
            get { return documents.SalesPersonCode; }
            set { documents.SalesPersonCode = value; }
        }
    }
}
