/*
 * Wraps an SAPbobsCOM asset document params collection behind the CylaLia DI interface and
 * forwards count, element lookup, add and XML export to the COM object. Item and Add wrap each
 * returned element through Wrapper.GetWrapper with this object as parent. They also record a
 * descriptor in the inherited disposables list. Item, Add and ToXMLFile then call Execute with the
 * COM object and the method name, while the two XML string methods return the COM result directly.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDocumentParamsCollection))]
    class AssetDocumentParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AssetDocumentParamsCollection
    {
        /// <summary>
        /// This single field backs OriginalSapObject, GetOriginalSapObject, SetOriginalSapObject
        /// and every forwarded call, so replacing it redirects all of them.
        /// </summary>
        private SAPbobsCOM.AssetDocumentParamsCollection assetdocumentparamscollection;
        private string token;
        public SAPbobsCOM.AssetDocumentParamsCollection OriginalSapObject
        {
            get
            {
                return assetdocumentparamscollection;
            }

            private set
            {
                assetdocumentparamscollection = value;
            }
        }
        public AssetDocumentParamsCollectionSap(SAPbobsCOM.AssetDocumentParamsCollection __assetdocumentparamscollection)
        {
            assetdocumentparamscollection = __assetdocumentparamscollection;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        public int Count
        {
            get
            {
                return assetdocumentparamscollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.AssetDocumentParams Item(object vtIndex)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentParams>(assetdocumentparamscollection.Item(vtIndex), this);
            // The descriptor pairs the element wrapper with a delegate that calls Item again with
            // the same vtIndex, and NameMethod records which collection method produced the
            // element.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => assetdocumentparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public CylaLia.BaseLayer.DI.AssetDocumentParams Add()
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentParams>(assetdocumentparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => assetdocumentparamscollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetdocumentparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var result = assetdocumentparamscollection.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = assetdocumentparamscollection.GetXMLSchema();
            return result;
        }

        /// <summary>
        /// After the COM object is released the field is null, so Count, Item and the other
        /// forwarding members cannot be used once this has run.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetdocumentparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails at run time
            // rather than at compile time.
            this.assetdocumentparamscollection = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so callers read elements through Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
