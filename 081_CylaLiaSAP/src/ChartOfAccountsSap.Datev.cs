/*
 * Adds account properties to the chart-of-accounts bridge that pass reads and writes straight
 * through to the wrapped chartofaccounts object, keeping no state of their own. The string
 * property is passed as is, while the yes/no flags are translated by Wrapper.ConvertEnum between
 * this library's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum in both directions.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class ChartOfAccountsSap : BaseCOMBridge, ChartOfAccounts, IDisposable, IBaseSap
    {
        public string DatevAccount
        {
            // AttributeExclude removes the PostSharp logging aspect from this getter only, not
            // from the setter.
            [Log(AttributeExclude = true)] get { return chartofaccounts.DatevAccount; }
            // The value goes to the wrapped object unchanged, with no check made here.
            set { chartofaccounts.DatevAccount = value; }
        }

        public BoYesNoEnum DatevAutoAccount
        {
            // Reads convert the SAPbobsCOM value to the library enum and writes convert back, so
            // callers never handle the COM enum type.
            [Log(AttributeExclude = true)] get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.DatevAutoAccount); }
            set { chartofaccounts.DatevAutoAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum DatevFirstDataEntry
        {
            [Log(AttributeExclude = true)] get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.DatevFirstDataEntry); }
            set { chartofaccounts.DatevFirstDataEntry = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum AllowMultipleLinking
        {
            [Log(AttributeExclude = true)] get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.AllowMultipleLinking); }
            set { chartofaccounts.AllowMultipleLinking = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum ProjectRelevant
        {
            [Log(AttributeExclude = true)] get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.ProjectRelevant); }
            set { chartofaccounts.ProjectRelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
