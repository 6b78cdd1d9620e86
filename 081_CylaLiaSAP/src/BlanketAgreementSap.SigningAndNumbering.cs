/*
 * Exposes signing, amendment, numbering, handwritten, period and payment-method fields of the
 * underlying blanket agreement object as interface properties, forwarding each read and write
 * straight to it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using BD = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class BlanketAgreementSap : BaseCOMBridge, BD.BlanketAgreement
    {
        public DateTime SigningDate { get => blanketagreement.SigningDate; set => blanketagreement.SigningDate = value; }
        public int AmendmentTo { get => blanketagreement.AmendmentTo; set => blanketagreement.AmendmentTo = value; }
        public int Series { get => blanketagreement.Series; set => blanketagreement.Series = value; }
        public int DocNum { get => blanketagreement.DocNum; set => blanketagreement.DocNum = value; }
        /// <summary>
        /// The value is converted between the base-layer and SAPbobsCOM yes/no enums in both
        /// directions, so callers never handle the SAPbobsCOM type.
        /// </summary>
        public BD.BoYesNoEnum HandWritten { get => Wrapper.Wrapper.ConvertEnum<BD.BoYesNoEnum>(blanketagreement.HandWritten); set => blanketagreement.HandWritten = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Read-only here: no setter is exposed.
        /// </summary>
        public string PeriodIndicator { get => blanketagreement.PeriodIndicator; }
        public string PaymentMethod { get => blanketagreement.PaymentMethod; set => blanketagreement.PaymentMethod = value; }
    }
}
