/*
 * Exposes a journal entry's reference, code and date fields by passing each get and set straight
 * to the wrapped journalentries object, and offers a lazily built DataBrowser wrapper. On the
 * first Browser read the wrapper is created, cached in the browser field and recorded in
 * disposables, and later reads return that same instance.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP

{
    internal partial class JournalEntriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries
    {

        [Log]
        public string Reference { get { return journalentries.Reference; } set { journalentries.Reference = value; } }
        [Log]
        public string Reference2 { get { return journalentries.Reference2; } set { journalentries.Reference2 = value; } }
        [Log]
        public string TransactionCode { get { return journalentries.TransactionCode; } set { journalentries.TransactionCode = value; } }
        [Log]
        public string ProjectCode { get { return journalentries.ProjectCode; } set { journalentries.ProjectCode = value; } }
        [Log]
        public DateTime TaxDate { get { return journalentries.TaxDate; } set { journalentries.TaxDate = value; } }
        /// <summary>
        /// Read-only, with no setter and no Log attribute.
        /// </summary>
        public int JdtNum => journalentries.JdtNum;
        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The null check ensures only one wrapper and one disposables entry are created,
                // however often Browser is read.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(journalentries.Browser, this);
                    // The descriptor stores the wrapper, a delegate that re-reads
                    // journalentries.Browser, and the property name.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => journalentries.Browser,
                        NameProperty = nameof(Browser)
                    }); ;
                }
                return browser;
            }
        }
    }
}
