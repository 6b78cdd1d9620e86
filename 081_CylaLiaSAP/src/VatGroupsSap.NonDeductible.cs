/*
 * Forwards the get and set of each non-deductible tax property straight to the vatgroups object,
 * without caching or checks.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class VatGroupsSap : BaseCom.BaseCOMBridge, VatGroups
    {
        public double NonDeduct { get => vatgroups.NonDeduct; set => vatgroups.NonDeduct = value; }
        public string AcquisitionTax { get => vatgroups.AcquisitionTax; set => vatgroups.AcquisitionTax = value; }
        public string GoodsShipment { get => vatgroups.GoodsShipment; set => vatgroups.GoodsShipment = value; }
        public string NonDeductAcc { get => vatgroups.NonDeductAcc; set => vatgroups.NonDeductAcc = value; }
        public string DeferredTaxAcc { get => vatgroups.DeferredTaxAcc; set => vatgroups.DeferredTaxAcc = value; }
        /// <summary>
        /// Correction alone needs conversion: Wrapper.ConvertEnum maps the value to the wrapper's
        /// BoYesNoEnum on read and to SAPbobsCOM.BoYesNoEnum on write.
        /// </summary>
        public BoYesNoEnum Correction { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(vatgroups.Correction); set => vatgroups.Correction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
