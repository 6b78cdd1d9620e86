/*
 * Wraps an SAP DI API tax-code-determination parameter collection, forwarding each call to the
 * held COM object. Item and Add wrap the returned SAP line and record it in the inherited
 * disposables list, and Item, Add and ToXMLFile then call Execute with the method name. DisposeImp
 * releases the COM object, after which no member may be used.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia_BaseLayer = CylaLia.BaseLayer;



namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationsTCDParams))]
    class TaxCodeDeterminationsTCDParamsSap : BaseCOMBridge, CylaLia_BaseLayer.DI.TaxCodeDeterminationsTCDParams
    {
        /// <summary>
        /// Set once by the constructor, replaceable through SetOriginalSapObject, and nulled by
        /// DisposeImp.
        /// </summary>
        public SAPbobsCOM.TaxCodeDeterminationsTCDParams OriginalSapObject { get; private set; }
        public TaxCodeDeterminationsTCDParamsSap(SAPbobsCOM.TaxCodeDeterminationsTCDParams __taxcodedeterminationstcdparams):base()
        {
            OriginalSapObject = __taxcodedeterminationstcdparams;
        }
        public string Token { get; set; }
        public int Count { get { return  OriginalSapObject.Count; } }

        public CylaLia_BaseLayer.DI.TaxCodeDeterminationTCDParams Item(object vtIndex)
        {
            dynamic SAPbobsCOM_TaxCodeDeterminationsTCDParams_Item_BaseObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDParams>(OriginalSapObject.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a lambda that repeats the same Item call using
            // the captured vtIndex, plus the method name.
            disposables.Add(new DisposeDecriptor() { BaseObject = SAPbobsCOM_TaxCodeDeterminationsTCDParams_Item_BaseObject, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return SAPbobsCOM_TaxCodeDeterminationsTCDParams_Item_BaseObject;
        }
        public CylaLia_BaseLayer.DI.TaxCodeDeterminationTCDParams Add()
        {
            dynamic SAPbobsCOM_TaxCodeDeterminationsTCDParams_Add_BaseObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDParams>(OriginalSapObject.Add(), this);
            // Registered the same way as in Item, except the stored lambda repeats Add() rather
            // than reading an existing line.
            disposables.Add(new DisposeDecriptor() { BaseObject = SAPbobsCOM_TaxCodeDeterminationsTCDParams_Add_BaseObject, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return SAPbobsCOM_TaxCodeDeterminationsTCDParams_Add_BaseObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Passes straight through; unlike ToXMLFile, no Execute call follows.
        /// </summary>
        public string ToXMLString()
        {
            return OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so the release still has
            // the object to act on.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at runtime, so an object of another type fails here
            // instead of at compile time.
            OriginalSapObject = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; read lines by looping Item from zero up to Count.
            throw new System.NotSupportedException();
        }
    }
}
