/*
 * Exposes chart-of-accounts fields by forwarding every read and write to the wrapped
 * chartofaccounts object, with yes/no flags converted between the wrapper's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum through Wrapper.ConvertEnum in both directions. UserFields differs: its
 * wrapper is created on first read, cached in the userfields field and registered in the shared
 * disposables list. The Log attribute with AttributeExclude set keeps the PostSharp logging aspect
 * off each of these properties.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ChartOfAccountsSap: BaseCOMBridge, ChartOfAccounts
    {
        [Log(AttributeExclude = true)]
        public string Details
        {
            get
            {
                return chartofaccounts.Details;
            }
            set
            {
                chartofaccounts.Details = value;
            }
        }
        [Log(AttributeExclude = true)]
        public string ProjectCode
        {
            get
            {
                return chartofaccounts.ProjectCode;
            }
            set
            {
                chartofaccounts.ProjectCode = value;
            }
        }
        [Log(AttributeExclude = true)]
        public BoYesNoEnum RevaluationCoordinated
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.RevaluationCoordinated);
            }
            set
            {
                chartofaccounts.RevaluationCoordinated = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log(AttributeExclude = true)]
        public BoYesNoEnum LockManualTransaction
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.LockManualTransaction);
            }
            set
            {
                chartofaccounts.LockManualTransaction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log(AttributeExclude = true)]
        public string FormatCode
        {
            get
            {
                return chartofaccounts.FormatCode;
            }
            set
            {
                chartofaccounts.FormatCode = value;
            }
        }
        [Log(AttributeExclude = true)]
        public UserFields UserFields
        {
            get
            {
                // The cached field starts at default, which is null for a reference type, so the
                // wrapper is built on the first read only and every later read returns that same
                // instance.
                if (userfields == default)
                {
                    userfields = chartofaccounts.UserFields.GetWrapper<SAPbobsCOM.UserFields>(this);
                    // The entry stores the wrapper together with a lambda that reads
                    // chartofaccounts.UserFields again when invoked, so the disposal logic can
                    // reach the underlying SAP object rather than a copy. The name "UserFields"
                    // labels the entry.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => chartofaccounts.UserFields,
                        NameProperty = "UserFields"
                    });
                }

                return userfields;
            }
        }
    }
}
