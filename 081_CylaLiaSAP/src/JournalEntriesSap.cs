/*
 * Adapts an SAP Business One journal entry COM object to the CylaLia JournalEntries interface.
 * Scalar properties read and write the wrapped object directly. Child objects are wrapped lazily
 * on first access and cached. Each cached child is also recorded in the inherited disposables
 * collection, together with a lambda that fetches the same child from the COM object again.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using PostSharp.Extensibility;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.JournalEntries))]
    [Log(AttributeTargetElements = MulticastTargets.Class, AttributeExclude = true, AttributePriority = -1)]
    internal partial class JournalEntriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries
    {
        /// <summary>
        /// The wrapped COM object, taken from the constructor; every pass-through property
        /// dereferences it.
        /// </summary>
        private SAPbobsCOM.JournalEntries journalentries = null;

        public SAPbobsCOM.JournalEntries OriginalSapObject { get => journalentries; private set => journalentries = value; }

        private string tokenValue;

        private CylaLia.BaseLayer.DI.UserFields userfields = null;
        private CylaLia.BaseLayer.DI.JournalEntries_Lines lines = null;
        private CylaLia.BaseLayer.DI.DataBrowser browser = null;
        private CylaLia.BaseLayer.DI.WithholdingTaxData withholdingtaxdata = null;

        public JournalEntriesSap(SAPbobsCOM.JournalEntries __journalentries)
        {
            journalentries = __journalentries;
        }

        public string Token { get => tokenValue; set => tokenValue = value; }

        /// <summary>
        /// Built only on the first get, so later gets return the same wrapper, and the descriptor
        /// is added to disposables only once.
        /// </summary>
        public UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(journalentries.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return journalentries.UserFields; }, NameProperty = "UserFields" }); } return userfields; } }

        /// <summary>
        /// Same lazy pattern as UserFields: the first access wraps journalentries.Lines and
        /// registers it under the name "Lines".
        /// </summary>
        public JournalEntries_Lines Lines { get { if (lines == null) { lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.JournalEntries_Lines>(journalentries.Lines, this); disposables.Add(new DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => { return journalentries.Lines; }, NameProperty = "Lines" }); } return lines; } }

        #region Properties

        /// <summary>
        /// No local copy is kept, so each get and set goes straight to the COM object.
        /// </summary>
        public DateTime ReferenceDate { get => journalentries.ReferenceDate; set => journalentries.ReferenceDate = value; }
        public string Memo { get => journalentries.Memo; set => journalentries.Memo = value; }

        #endregion Properties
    }
}
