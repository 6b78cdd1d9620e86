/*
 * Wraps an SAP Business One asset document line collection behind the CylaLia DI interface and
 * passes each call through to the COM object. Item and Add wrap the returned line, record it in
 * the base class's disposables list with a delegate that can fetch the SAP value again, then call
 * Execute with the method name. DisposeImp releases the COM object and clears the field, so the
 * wrapper must not be used after disposal.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDocumentLineCollection))]
    class AssetDocumentLineCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AssetDocumentLineCollection
    {
        private SAPbobsCOM.AssetDocumentLineCollection assetdocumentlinecollection;
        /// <summary>
        /// The private setter writes the same field every passthrough call reads, so DisposeImp's
        /// null assignment affects them all.
        /// </summary>
        public SAPbobsCOM.AssetDocumentLineCollection OriginalSapObject { get => assetdocumentlinecollection; private set => assetdocumentlinecollection = value; }
        public AssetDocumentLineCollectionSap(SAPbobsCOM.AssetDocumentLineCollection __assetdocumentlinecollection)
        {
            assetdocumentlinecollection = __assetdocumentlinecollection;
        }
        string token;
        public string Token { get => token; set => token = value; }

        public int Count { get => assetdocumentlinecollection.Count; }

        public CylaLia.BaseLayer.DI.AssetDocumentLine Item(object vtIndex)
        {
            // vtIndex goes unchanged to the SAP Item call, so which index values are valid is
            // decided by the COM collection.
            var wrapperInstance = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentLine>(assetdocumentlinecollection.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a delegate that repeats the SAP call, so
            // base-class code can get the SAP value again by method name.
            base.disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = wrapperInstance,
                GetOriginSAPValueMethod = () => assetdocumentlinecollection.Item(vtIndex),
                NameMethod = "Item",

            });

            // Execute runs only after the wrapper has been registered in the disposables list.
            Execute(OriginalSapObject, "Item");


            return wrapperInstance;
        }

        public CylaLia.BaseLayer.DI.AssetDocumentLine Add()
        {
            var newObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentLine>(assetdocumentlinecollection.Add(), this);
            base.disposables.Add(new DisposeDecriptor
            {
                BaseObject = newObject,
                GetOriginSAPValueMethod = () => assetdocumentlinecollection.Add(),
                NameMethod = "Add",

            });

            Execute(OriginalSapObject, "Add");
            return newObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetdocumentlinecollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, the two string getters do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            return assetdocumentlinecollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return assetdocumentlinecollection.GetXMLSchema();
        }


        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetdocumentlinecollection;
        }


        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers type checking, so an argument of the wrong type fails at
            // runtime on assignment.
            assetdocumentlinecollection = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not supported; walk the lines with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
