/*
 * Exposes the withholding-tax deduction settings of the wrapped admininfo object through the
 * CylaLia AdminInfo interface, with no state of its own. Yes/no flags are converted between the
 * SAPbobsCOM and CylaLia enums on every get and set.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo, IBaseSap
    {
        /// <summary>
        /// Each read and write goes straight to admininfo, so no value is cached here.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum WithholdingTaxVendorDdct { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.WithholdingTaxVendorDdct); set => admininfo.WithholdingTaxVendorDdct = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public CylaLia.BaseLayer.DI.BoYesNoEnum CustomersDeductionatSource { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.CustomersDeductionatSource); set => admininfo.CustomersDeductionatSource =Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// No range or null checks are made.
        /// </summary>
        public double WithholdingTaxTdctPercnt { get => admininfo.WithholdingTaxTdctPercnt; set => admininfo.WithholdingTaxTdctPercnt = value; }
        public DateTime WithholdingTaxDdctExpired { get => admininfo.WithholdingTaxDdctExpired; set => admininfo.WithholdingTaxDdctExpired = value; }
        public string WithholdingTaxDdctOffice { get => admininfo.WithholdingTaxDdctOffice; set => admininfo.WithholdingTaxDdctOffice = value; }
    }
}
