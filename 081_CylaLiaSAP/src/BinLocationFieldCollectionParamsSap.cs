/*
 * Wraps an SAPbobsCOM BinLocationFieldCollectionParams COM object behind the DI interface, passing
 * each call through to it. Item and Add wrap the returned child with this object as its parent.
 * They also record a descriptor in disposables and then call Execute with the method name.
 * DisposeImp releases the COM object and clears the field.
 */
using System;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    using Base = CylaLia.SAP.BaseCom.BaseCOMBridge;
    using DI = CylaLia.BaseLayer.DI;

    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationFieldCollectionParams))]
    partial class BinLocationFieldCollectionParamsSap: Base, DI.BinLocationFieldCollectionParams, IBaseSap
    {
        SAPbobsCOM.BinLocationFieldCollectionParams binlocationfieldcollectionparams;

        public SAPbobsCOM.BinLocationFieldCollectionParams OriginalSapObject { get => binlocationfieldcollectionparams; private set => binlocationfieldcollectionparams = value; }

        public BinLocationFieldCollectionParamsSap(SAPbobsCOM.BinLocationFieldCollectionParams __binlocationfieldcollectionparams)
        {
            binlocationfieldcollectionparams = __binlocationfieldcollectionparams;
        }
        private string token;
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// Read live from the COM collection on every access, so it reflects any Add calls made
        /// since.
        /// </summary>
        public int Count { get => binlocationfieldcollectionparams.Count; }

        public DI.BinLocationFieldParams Item(object vtIndex)
        {
            var ou = CylaLia.SAP.Wrapper.Wrapper.GetWrapper( binlocationfieldcollectionparams.Item(vtIndex),this);
            // The stored lambda can fetch the same child again from whatever COM object the field
            // holds at that time, using the captured vtIndex.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ou, GetOriginSAPValueMethod = () => binlocationfieldcollectionparams.Item(vtIndex), NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return (DI.BinLocationFieldParams)ou;
        }

        public DI.BinLocationFieldParams Add()
        {
            var ou = CylaLia.SAP.Wrapper.Wrapper.GetWrapper( binlocationfieldcollectionparams.Add(), this);
            // Invoking the stored lambda calls Add on the COM collection again.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ou, GetOriginSAPValueMethod = () => binlocationfieldcollectionparams.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return (DI.BinLocationFieldParams)ou;
        }

        public void ToXMLFile(string bstrFileName)
        {
            binlocationfieldcollectionparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            var oRe = binlocationfieldcollectionparams.ToXMLString();
            return oRe;
        }

        public string GetXMLSchema()
        {

            var oRe = binlocationfieldcollectionparams.GetXMLSchema();
            return oRe;
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After this, Count, Item, Add and the XML methods read a null field until
            // SetOriginalSapObject supplies a new object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var oRe = (object)binlocationfieldcollectionparams;
            return oRe;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            binlocationfieldcollectionparams = (SAPbobsCOM.BinLocationFieldCollectionParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported here; callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
