/*
 * Exposes six GST account codes of a withholding tax code as pass-through properties: each getter
 * reads from and each setter writes to the withholdingtaxcodes object, so no value is stored here
 * and any change lands on that object at once. Nothing is validated, trimmed or null-checked on
 * the way.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;


namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxCodes
    {
        /// <summary>
        /// AP and AR accounts are separate properties, so setting one side leaves the other side's
        /// account unchanged.
        /// </summary>
        public string APCGSTAccount
        {
            get
            { return withholdingtaxcodes.APCGSTAccount; }
            set
            { withholdingtaxcodes.APCGSTAccount = value; }
        }

        public string APSGSTAccount
        {
            get
            { return withholdingtaxcodes.APSGSTAccount; }
            set
            { withholdingtaxcodes.APSGSTAccount = value; }
        }

        public string ARIGSTAccount
        {
            get
            { return withholdingtaxcodes.ARIGSTAccount; }
            set
            { withholdingtaxcodes.ARIGSTAccount = value; }
        }

        public string ARCGSTAccount
        {
            get
            { return withholdingtaxcodes.ARCGSTAccount; }
            set
            { withholdingtaxcodes.ARCGSTAccount = value; }
        }

        public string ARSGSTAccount
        {
            get
            { return withholdingtaxcodes.ARSGSTAccount; }
            set
            { withholdingtaxcodes.ARSGSTAccount = value; }
        }

        /// <summary>
        /// Of these properties, only this one carries a UTGST account, and only on the AP side.
        /// </summary>
        public string APUTGSTAccount
        {
            get
            { return withholdingtaxcodes.APUTGSTAccount; }
            set
            { withholdingtaxcodes.APUTGSTAccount = value; }
        }
    }
}
