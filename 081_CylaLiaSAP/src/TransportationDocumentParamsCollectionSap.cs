/*
 * Wraps an SAPbobsCOM TransportationDocumentParamsCollection COM object and forwards Count, Item,
 * Add and the XML calls to it. Item and Add wrap the returned element through Wrapper.GetWrapper
 * with this collection as parent. They record it in the inherited disposables list, together with
 * a lambda that fetches the COM value again, and then call Execute with the method name.
 * DisposeImp releases the wrapped COM object. The underlying object can be read and replaced
 * through GetOriginalSapObject and SetOriginalSapObject.
 */
#pragma warning disable 1591
#pragma warning disable 108
#pragma warning disable 114
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;

    using CylaLia.BaseLayer.DI;


    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TransportationDocumentParamsCollection))]
    internal partial class TransportationDocumentParamsCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TransportationDocumentParamsCollection, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The wrapped COM collection that every member forwards to; the constructor or
        /// SetOriginalSapObject sets it, and DisposeImp clears it to null.
        /// </summary>
        private SAPbobsCOM.TransportationDocumentParamsCollection transportationdocumentparamscollection;

        /// <summary>
        /// Only stored and returned by Token; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.TransportationDocumentParamsCollection OriginalSapObject
        {
            get
            {
                return this.transportationdocumentparamscollection;
            }
            private set
            {
                this.transportationdocumentparamscollection = value;
            }
        }

        public TransportationDocumentParamsCollectionSap(SAPbobsCOM.TransportationDocumentParamsCollection
            __transportationdocumentparamscollection)
        {
            this.transportationdocumentparamscollection = __transportationdocumentparamscollection;
        }

        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get { return transportationdocumentparamscollection.Count; }
        }

        public @CylaLia.BaseLayer.DI.TransportationDocumentParams Item(object vtIndex)
        {
            object result;
            // vtIndex is passed to the COM Item call unchanged, so its accepted types and range
            // are those of the COM collection.
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentParams>(this.transportationdocumentparamscollection.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a lambda that fetches the same element again
            // by the same vtIndex.
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return this.transportationdocumentparamscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            // Execute is called only after the element has been registered in disposables.
            Execute(OriginalSapObject, "Item");
            return (@TransportationDocumentParams)result;
        }

        public @CylaLia.BaseLayer.DI.TransportationDocumentParams Add()
        {
            object result;
            // Each call to Add creates a new COM element and returns a new wrapper for it.
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentParams>(this.transportationdocumentparamscollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return this.transportationdocumentparamscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return (@TransportationDocumentParams)result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            transportationdocumentparamscollection.ToXMLFile(bstrFileName);
            // Unlike ToXMLString and GetXMLSchema, this export passes through Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            object result;
            // The COM string is returned as is, without a wrapper or an Execute call.
            result = this.transportationdocumentparamscollection.ToXMLString();
            return (string)result;
        }

        public string GetXMLSchema()
        {
            object result;
            result = this.transportationdocumentparamscollection.GetXMLSchema();
            return (string)result;
        }

        public override void DisposeImp()
        {
            // The COM object is released first, and the reference is then set to null so the
            // released object is not reached through this wrapper.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result;
            result = transportationdocumentparamscollection;
            return (object)result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // An object that is not a TransportationDocumentParamsCollection causes an
            // InvalidCastException here.
            this.transportationdocumentparamscollection = (SAPbobsCOM.TransportationDocumentParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this collection throws; elements are reached through Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
#pragma warning restore 1591
