/*
 * Wraps a SAPbobsCOM EnhancedDiscountGroupParams COM object behind the CylaLia DI interface by
 * forwarding properties and XML import and export calls to it. The XML calls that return nothing
 * (file export, file import and string import) also pass the wrapped object and the method name to
 * the base bridge's Execute once the COM call returns. DisposeImp releases the COM object, and the
 * Get and Set methods let the base bridge read or swap it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EnhancedDiscountGroupParams))]
    class EnhancedDiscountGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EnhancedDiscountGroupParams
    {
        SAPbobsCOM.EnhancedDiscountGroupParams enhanceddiscountgroupparams;
        /// <summary>
        /// Kept only in this wrapper and never written to the COM object.
        /// </summary>
        string token;
        public SAPbobsCOM.EnhancedDiscountGroupParams OriginalSapObject { get { return enhanceddiscountgroupparams; } private set { enhanceddiscountgroupparams = value; } }
        public EnhancedDiscountGroupParamsSap(SAPbobsCOM.EnhancedDiscountGroupParams __enhanceddiscountgroupparams)
        {
            enhanceddiscountgroupparams = __enhanceddiscountgroupparams;

        }
        public string Token { get { return token; } set { token = value; } }
        public int AbsEntry { get { return enhanceddiscountgroupparams.AbsEntry; } set { enhanceddiscountgroupparams.AbsEntry = value; } }
        /// <summary>
        /// Read-only, and converted with ConvertEnum on every read.
        /// </summary>
        public CylaLia.BaseLayer.DI.DiscountGroupTypeEnum Type { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.DiscountGroupTypeEnum>(enhanceddiscountgroupparams.Type); } }
        public string ObjectCode { get { return enhanceddiscountgroupparams.ObjectCode; } }

        public void ToXMLFile(string bstrFileName)
        {
            enhanceddiscountgroupparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call succeeds, because an exception from the call skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string retVal = enhanceddiscountgroupparams.ToXMLString();
            return retVal;

        }
        public string GetXMLSchema()
        {
            string retVal = enhanceddiscountgroupparams.GetXMLSchema();
            return retVal;

        }
        public void FromXMLFile(string bstrFileName)
        {
            enhanceddiscountgroupparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");

        }
        public void FromXMLString(string bstrXML)
        {
            enhanceddiscountgroupparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }
        public override void DisposeImp()
        {
            // The field is null afterwards, so any later member access throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return enhanceddiscountgroupparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {

            // The conversion is bound at run time, so an incompatible object fails here rather
            // than at compile time.
            enhanceddiscountgroupparams = (dynamic)newObject;
        }

    }
}
