/*
 * Exposes the remark, contact person, VAT, tax date and series fields of the wrapped payments
 * object as logged pass-through properties. Each getter and setter reads or writes that object
 * directly, with no local state.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;


namespace CylaLia.SAP
{
    internal partial class PaymentsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Payments, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        [Log]
        public string Remarks { get => payments.Remarks; set => payments.Remarks = value; }
        [Log]
        public string JournalRemarks { get => payments.JournalRemarks; set => payments.JournalRemarks = value; }
        [Log]
        public int ContactPersonCode { get => payments.ContactPersonCode; set => payments.ContactPersonCode = value; }
        /// <summary>
        /// ApplyVAT maps between the BaseLayer and SAPbobsCOM yes/no enums in both directions
        /// through Wrapper.ConvertEnum.
        /// </summary>
        [Log]
        public CylaLia.BaseLayer.DI.BoYesNoEnum ApplyVAT { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments.ApplyVAT); set => payments.ApplyVAT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        [Log]
        public DateTime TaxDate { get => payments.TaxDate; set => payments.TaxDate = value; }
        [Log]
        public int Series { get => payments.Series; set => payments.Series = value; }
    }
}
