/*
 * Presents a SAPbobsCOM journal entry line through the CylaLia JournalEntries_Lines interface by
 * passing each property read and write straight to the wrapped COM object. That object is supplied
 * at construction and exposed as OriginalSapObject. The UserFields wrapper is built on first
 * access, then cached and registered in the inherited disposables collection.
 */
using SAP_JournalEntries_Lines = SAPbobsCOM.JournalEntries_Lines;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAP_JournalEntries_Lines))]
    partial class JournalEntries_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines, IBaseSap
    {
        SAP_JournalEntries_Lines journalentries_lines;

        public SAP_JournalEntries_Lines OriginalSapObject { get { return journalentries_lines; } private set { journalentries_lines = value; } }

        public JournalEntries_LinesSap(SAP_JournalEntries_Lines __journalentries_lines)
        {
            journalentries_lines = __journalentries_lines;
        }

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the SAP object.
        /// </summary>
        public string Token { get { return tokenValue; } set { tokenValue = value; } }

        string tokenValue;

        CylaLia.BaseLayer.DI.UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // Caching means every caller gets the same wrapper, and it is registered in
                // disposables only once.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(journalentries_lines.UserFields, this);
                    // The descriptor stores the wrapper, a delegate that reads UserFields again
                    // from the SAP line, and the property name.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return journalentries_lines.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        CylaLia.BaseLayer.DI.CashFlowAssignments primaryformitems;
        public int Count
        {
            get
            {
                // Read live from the COM object, so no count is kept here.
                return journalentries_lines.Count;
            }
        }
        /// <summary>
        /// AttributeExclude removes Line_ID from the PostSharp Log aspect applied to the type.
        /// </summary>
        [Log(AttributeExclude = true)]
        public int Line_ID { get { return journalentries_lines.Line_ID; } }

        public string AccountCode
        {
            get
            {
                return journalentries_lines.AccountCode;
            }

            set
            {
                journalentries_lines.AccountCode = value;
            }
        }

        public double Debit
        {
            get
            {
                return journalentries_lines.Debit;
            }

            set
            {
                journalentries_lines.Debit = value;
            }
        }
    }
}
