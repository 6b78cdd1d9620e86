/*
 * Exposes the region fields, a control key and two user-number fields of a house bank account by
 * forwarding each property read and write to the wrapped housebankaccounts object. Nothing is
 * cached, so reads show the wrapped object's current values and writes reach it at once. Only BISR
 * needs translating, because its enum type differs between the base layer and the SAP library.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System.Diagnostics.CodeAnalysis;

namespace CylaLia.SAP
{
    internal partial class HouseBankAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.HouseBankAccounts, IBaseSap
    {
        public string County
        {
            // Excluding getters from the PostSharp Log aspect keeps plain reads out of the log,
            // while setters carry no such exclusion.
            [Log(AttributeExclude = true)]
            get
            {
                return housebankaccounts.County;
            }
            set
            {
                housebankaccounts.County = value;
            }
        }

        /// <summary>
        /// Country has no setter, so it can be read but not changed through this class.
        /// </summary>
        public string Country
        {
            [Log(AttributeExclude = true)]
            get
            {
                return housebankaccounts.Country;
            }
        }

        public string State
        {
            [Log(AttributeExclude = true)]
            get
            {
                return housebankaccounts.State;
            }
            set
            {
                housebankaccounts.State = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum BISR
        {
            [Log(AttributeExclude = true)]
            get
            {
                // Converts the SAP library's enum value into the base-layer BoYesNoEnum, so
                // callers never handle SAPbobsCOM types.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(housebankaccounts.BISR);
            }
            set
            {
                // Converts the other way, turning the base-layer value into SAPbobsCOM.BoYesNoEnum
                // before it is stored.
                housebankaccounts.BISR = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string ControlKey
        {
            [Log(AttributeExclude = true)]
            get
            {
                return housebankaccounts.ControlKey;
            }
            set
            {
                housebankaccounts.ControlKey = value;
            }
        }

        public string UserNo1
        {
            [Log(AttributeExclude = true)]
            get
            {
                return housebankaccounts.UserNo1;
            }
            set
            {
                housebankaccounts.UserNo1 = value;
            }
        }

        public string UserNo2
        {
            [Log(AttributeExclude = true)]
            get
            {
                return housebankaccounts.UserNo2;
            }
            set
            {
                housebankaccounts.UserNo2 = value;
            }
        }
    }
}
