/*
 * Exposes the posting, due and document date ranges of the wrapped periodcategory object as
 * read-write DateTime properties. Every getter and setter forwards straight to the same-named
 * member of that field, so nothing is stored, converted or validated in this part of the class.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap : BaseCOMBridge, PeriodCategory
    {
        public DateTime FromPostingDate
        {
            get
            {
                return this.periodcategory.FromPostingDate;
            }
            set
            {
                this.periodcategory.FromPostingDate = value;
            }
        }

        /// <summary>
        /// Nothing here checks this value against FromPostingDate, so callers must keep From no
        /// later than To themselves.
        /// </summary>
        public DateTime ToPostingDate
        {
            get
            {
                return this.periodcategory.ToPostingDate;
            }
            set
            {
                this.periodcategory.ToPostingDate = value;
            }
        }

        public DateTime FromDueDate
        {
            get
            {
                return this.periodcategory.FromDueDate;
            }
            set
            {
                this.periodcategory.FromDueDate = value;
            }
        }

        public DateTime ToDueDate
        {
            get
            {
                return this.periodcategory.ToDueDate;
            }
            set
            {
                this.periodcategory.ToDueDate = value;
            }
        }

        public DateTime FromDocumentDate
        {
            get
            {
                return this.periodcategory.FromDocumentDate;
            }
            set
            {
                this.periodcategory.FromDocumentDate = value;
            }
        }

        /// <summary>
        /// Like the other To properties, this accepts any DateTime, including one earlier than
        /// FromDocumentDate.
        /// </summary>
        public DateTime ToDocumentDate
        {
            get
            {
                return this.periodcategory.ToDocumentDate;
            }
            set
            {
                this.periodcategory.ToDocumentDate = value;
            }
        }
    }
}
