/*
 * Forwards these withholding tax code properties to the wrapped withholdingtaxcodes COM object, so
 * every read and write acts on that object directly, with no local copy.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SapBaseLayer = CylaLia.BaseLayer.DI;
using DiPartner = CylaLia.BaseLayer.DI;
using SboCOM = SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxCodes
    {
        /// <summary>
        /// The BaseLayer and SAPbobsCOM BoYesNoEnum types differ, so the getter converts the COM
        /// value and the setter converts back before storing.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Concessional { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(withholdingtaxcodes.Concessional); set => withholdingtaxcodes.Concessional = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public int Assessee { get => withholdingtaxcodes.Assessee; set => withholdingtaxcodes.Assessee = value; }
        /// <summary>
        /// Account codes pass straight through, so any value, null included, reaches the COM object
        /// unchecked here.
        /// </summary>
        public string APTDSAccount { get => withholdingtaxcodes.APTDSAccount; set => withholdingtaxcodes.APTDSAccount = value; }
        public string APSurchargeAccount { get => withholdingtaxcodes.APSurchargeAccount; set => withholdingtaxcodes.APSurchargeAccount = value; }
        public string APCessAccount { get => withholdingtaxcodes.APCessAccount; set => withholdingtaxcodes.APCessAccount = value; }
        public string APHSCAccount { get => withholdingtaxcodes.APHSCAccount; set => withholdingtaxcodes.APHSCAccount = value; }
    }
}
