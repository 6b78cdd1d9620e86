/*
 * Wraps an SAP Business One COM NFTaxCategory object behind the NFTaxCategory interface,
 * forwarding property reads and writes straight to it. Locked is converted between the wrapper's
 * BoYesNoEnum and SAP's own on every get and set. The XML load and file-save calls run on the COM
 * object and then pass it to the inherited Execute with the operation's name; the string-returning
 * calls skip Execute.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.NFTaxCategory))]
    class NFTaxCategorySap : BaseCOMBridge, NFTaxCategory, IBaseSap
    {
        private SAPbobsCOM.NFTaxCategory nftaxcategory;
        private string token;

        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns; only this class can replace
        /// it.
        /// </summary>
        public SAPbobsCOM.NFTaxCategory OriginalSapObject { get => nftaxcategory; private set => nftaxcategory = value; }

        public NFTaxCategorySap(SAPbobsCOM.NFTaxCategory __nftaxcategory)
        {
            nftaxcategory = __nftaxcategory;
        }

        public string Token { get => token; set => token = value; }

        public int AbsId => nftaxcategory.AbsId;

        public string Code { get => nftaxcategory.Code; set => nftaxcategory.Code = value; }
        public BoYesNoEnum Locked { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(nftaxcategory.Locked); set => nftaxcategory.Locked = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public int GPCId { get => nftaxcategory.GPCId; set => nftaxcategory.GPCId = value; }

        public void ToXMLFile(string bstrFileName)
        {
            nftaxcategory.ToXMLFile(bstrFileName);
            // Execute runs after the COM call, receiving the wrapped object and the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            String returnValue;

            returnValue = nftaxcategory.ToXMLString();
            return returnValue;
        }

        public String GetXMLSchema()
        {
            String returnValue;

            returnValue = nftaxcategory.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            nftaxcategory.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            nftaxcategory.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared; later member calls then
            // fail on the null field.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object returnValue;

            returnValue = nftaxcategory;
            return returnValue;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting to dynamic makes the assignment convert at runtime, so an object that is not
            // an SAP NFTaxCategory throws here rather than at compile time.
            nftaxcategory = (dynamic)newObject;
        }
    }
}
