/*
 * Exposes receivable-side withholding tax account codes, a location number and a return type by
 * passing each get and set straight through to the wrapped withholdingtaxcodes object, so every
 * access reads or writes that object directly with no value kept here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap : BaseCOMBridge, WithholdingTaxCodes
    {
        #region "Properties"
        public string ARTDSAccount
        {
            get { return withholdingtaxcodes.ARTDSAccount; }
            set { withholdingtaxcodes.ARTDSAccount = value; }
        }
        public string ARSurchargeAccount
        {
            get { return withholdingtaxcodes.ARSurchargeAccount; }
            set { withholdingtaxcodes.ARSurchargeAccount = value; }
        }
        public string ARCessAccount
        {
            get { return withholdingtaxcodes.ARCessAccount; }
            set { withholdingtaxcodes.ARCessAccount = value; }
        }
        public string ARHSCAccount
        {
            get { return withholdingtaxcodes.ARHSCAccount; }
            set { withholdingtaxcodes.ARHSCAccount = value; }
        }
        /// <summary>
        /// The int is passed through as is, with no range check in this layer.
        /// </summary>
        public int Location
        {
            get { return withholdingtaxcodes.Location; }
            set { withholdingtaxcodes.Location = value; }
        }
        public ReturnTypeEnum ReturnType
        {
            // Reads convert the wrapped object's SAPbobsCOM return type into this layer's
            // ReturnTypeEnum through Wrapper.ConvertEnum, and the setter converts the other way,
            // so callers of this property only handle the layer's enum.
            get { return Wrapper.Wrapper.ConvertEnum<ReturnTypeEnum>(withholdingtaxcodes.ReturnType); }
            set { withholdingtaxcodes.ReturnType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReturnTypeEnum>(value); }
        }
        #endregion
    }
}
