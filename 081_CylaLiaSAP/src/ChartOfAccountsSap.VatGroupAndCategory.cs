/*
 * Exposes an account's VAT-group, category, transaction-code and loading-type settings as
 * properties that read and write straight through to the wrapped chartofaccounts object, so no
 * state is kept here. Yes/no flags are converted both ways between this layer's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum with Wrapper.Wrapper.ConvertEnum. Strings and ints pass through
 * unchanged.
 */
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ChartOfAccountsSap :  BaseCOMBridge, ChartOfAccounts 
    {
        public BoYesNoEnum AllowChangeVatGroup
        {
            get
            {
                // The getter and setter convert in opposite directions, so callers never handle
                // SAPbobsCOM enum types.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.AllowChangeVatGroup);
            }
            set
            {
                chartofaccounts.AllowChangeVatGroup = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The value is assigned as given, with no check in this layer.
        /// </summary>
        public string DefaultVatGroup
        {
            get
            {
                return chartofaccounts.DefaultVatGroup;
            }
            set
            {
                chartofaccounts.DefaultVatGroup = value;
            }
        }

        public int Category
        {
            get
            {
                return chartofaccounts.Category;
            }
            set
            {
                chartofaccounts.Category = value;
            }
        }

        public string TransactionCode
        {
            get
            {
                return chartofaccounts.TransactionCode;
            }
            set
            {
                chartofaccounts.TransactionCode = value;
            }
        }

        /// <summary>
        /// Uses the same two-way enum conversion as AllowChangeVatGroup.
        /// </summary>
        public BoYesNoEnum LoadingType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.LoadingType);
            }
            set
            {
                chartofaccounts.LoadingType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
