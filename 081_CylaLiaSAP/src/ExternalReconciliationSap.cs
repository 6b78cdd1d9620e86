/*
 * Wraps an SAPbobsCOM.ExternalReconciliation COM object behind the
 * CylaLia.BaseLayer.DI.ExternalReconciliation interface and forwards header reads straight to it.
 * The two line collections are wrapped on first access, cached in fields, and registered in the
 * base class's disposables list along with a delegate that re-reads the matching COM property.
 * Enum values pass through Wrapper.ConvertEnum in both directions. ToXMLFile and the FromXML
 * methods call the COM object first and then the base Execute with the method name. DisposeImp
 * releases the COM object and clears the reference.
 */
#pragma warning disable 108, 114

namespace CylaLia.SAP
{
    using System;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExternalReconciliation))]
    internal class ExternalReconciliationSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ExternalReconciliation, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The only COM instance behind every property and method here, so once DisposeImp sets it
        /// to null, any later member access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ExternalReconciliation externalreconciliation;

        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        private CylaLia.BaseLayer.DI.ReconciliationJournalEntryLines reconciliationjournalentrylines;

        private CylaLia.BaseLayer.DI.ReconciliationBankStatementLines reconciliationbankstatementlines;

        public SAPbobsCOM.ExternalReconciliation OriginalSapObject
        {
            get
            {
                return externalreconciliation;
            }
            private set
            {
                externalreconciliation = value;
            }
        }

        /// <summary>
        /// No null check, so a null argument fails only at the first member access.
        /// </summary>
        public ExternalReconciliationSap(SAPbobsCOM.ExternalReconciliation __externalreconciliation)
        {
            externalreconciliation = __externalreconciliation;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public string AccountCode
        {
            get
            {
                return externalreconciliation.AccountCode;
            }
        }

        public int ReconciliationNo
        {
            get
            {
                return externalreconciliation.ReconciliationNo;
            }
        }

        public double amount
        {
            get
            {
                return externalreconciliation.amount;
            }
        }

        public string CurrencyType
        {
            get
            {
                return externalreconciliation.CurrencyType;
            }
        }

        public string ReconciliationType
        {
            get
            {
                return externalreconciliation.ReconciliationType;
            }
        }

        public System.DateTime ReconciliationDate
        {
            get
            {
                return externalreconciliation.ReconciliationDate;
            }
        }

        public System.DateTime CreationDate
        {
            get
            {
                return externalreconciliation.CreationDate;
            }
        }

        public CylaLia.BaseLayer.DI.ReconciliationJournalEntryLines ReconciliationJournalEntryLines
        {
            get
            {
                // Lazy creation means only the first read builds and registers a wrapper, and
                // later reads return the cached one, so the disposables list gets one entry per
                // collection.
                if ((reconciliationjournalentrylines == null))
                {
                    reconciliationjournalentrylines = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReconciliationJournalEntryLines>(externalreconciliation.ReconciliationJournalEntryLines, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
                    {
                        BaseObject = reconciliationjournalentrylines,
                        GetOriginSAPValueMethod = () =>
                        {
                            // The lambda reads the field when it is invoked, not when it is
                            // created, so it returns the lines of whatever object the field holds
                            // at that moment, including one set through SetOriginalSapObject.
                            return externalreconciliation.ReconciliationJournalEntryLines;
                        }
                        ,
                        NameProperty = "ReconciliationJournalEntryLines"
                    }
                    );
                }
                return reconciliationjournalentrylines;
            }
        }

        public CylaLia.BaseLayer.DI.ReconciliationBankStatementLines ReconciliationBankStatementLines
        {
            get
            {
                // Same lazy pattern as the journal entry lines, with its own cache field and its
                // own disposables entry.
                if ((reconciliationbankstatementlines == null))
                {
                    reconciliationbankstatementlines = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReconciliationBankStatementLines>(externalreconciliation.ReconciliationBankStatementLines, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
                    {
                        BaseObject = reconciliationbankstatementlines,
                        GetOriginSAPValueMethod = () =>
                        {
                            return externalreconciliation.ReconciliationBankStatementLines;
                        }
                        ,
                        NameProperty = "ReconciliationBankStatementLines"
                    }
                    );
                }
                return reconciliationbankstatementlines;
            }
        }

        public CylaLia.BaseLayer.DI.ReconciliationAccountTypeEnum ReconciliationAccountType
        {
            get
            {
                // The getter converts SAP to base-layer values and the setter converts the other
                // way, so callers never see the SAPbobsCOM enum.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ReconciliationAccountTypeEnum>(externalreconciliation.ReconciliationAccountType);
            }
            set
            {
                externalreconciliation.ReconciliationAccountType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReconciliationAccountTypeEnum>(value);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            externalreconciliation.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns. If the COM call throws, Execute is
            // skipped.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and FromXML methods, neither ToXMLString nor GetXMLSchema calls
            // Execute afterward.
            return externalreconciliation.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return externalreconciliation.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            externalreconciliation.FromXMLFile(bstrFileName);
            // Both FromXML methods load data into the wrapped object and then call Execute with
            // their own method name.
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            externalreconciliation.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The object is released before the reference is cleared. Reversing the order would
            // pass null to ReleaseCOMObject and leave the COM object unreleased.
            global::CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override System.Object GetOriginalSapObject()
        {
            return externalreconciliation;
        }

        public override void SetOriginalSapObject(System.Object newObject)
        {
            // The dynamic cast is checked only at run time, so an object that does not convert to
            // ExternalReconciliation throws here. The cached line wrappers are not reset.
            externalreconciliation = (dynamic)newObject;
        }
    }
}
