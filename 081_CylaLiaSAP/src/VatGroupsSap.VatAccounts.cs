/*
 * Exposes a VAT group's Report349 code and its posting account fields as properties of the CylaLia
 * VatGroups interface. Each accessor reads or writes the matching member of the wrapped vatgroups
 * object, so this class holds no state of its own for these values.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class VatGroupsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.VatGroups, IDisposable, IBaseSap
    {
        /// <summary>
        /// The PostSharp Log attribute adds logging around this property's accessors, as on the
        /// account properties below.
        /// </summary>
        [Log]
        public global::CylaLia.BaseLayer.DI.Report349CodeListEnum Report349Code
        {
            get
            {
                // The CylaLia and SAPbobsCOM enums are separate types, so each direction goes
                // through ConvertEnum with the target enum as its type argument.
                return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.Report349CodeListEnum>(vatgroups.Report349Code);
            }
            set
            {
                vatgroups.Report349Code = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.Report349CodeListEnum>(value);
            }
        }

        [Log]
        public string VATInRevenueAccount
        {
            get
            {
                return vatgroups.VATInRevenueAccount;
            }
            set
            {
                // Account strings pass through unchanged, with no null or format check here, so
                // whatever the caller sets reaches vatgroups as is.
                vatgroups.VATInRevenueAccount = value;
            }
        }

        [Log]
        public string DownPaymentTaxOffsetAccount
        {
            get
            {
                return vatgroups.DownPaymentTaxOffsetAccount;
            }
            set
            {
                vatgroups.DownPaymentTaxOffsetAccount = value;
            }
        }

        [Log]
        public string CashDiscountAccount
        {
            get
            {
                return vatgroups.CashDiscountAccount;
            }
            set
            {
                vatgroups.CashDiscountAccount = value;
            }
        }

        [Log]
        public string VATDeductibleAccount
        {
            get
            {
                return vatgroups.VATDeductibleAccount;
            }
            set
            {
                vatgroups.VATDeductibleAccount = value;
            }
        }
    }
}
