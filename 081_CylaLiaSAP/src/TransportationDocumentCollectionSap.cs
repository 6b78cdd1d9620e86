/*
 * Wraps a SAP Business One DI API TransportationDocumentCollection COM object behind the library's
 * TransportationDocumentCollection interface. Count, the XML string and the schema are read
 * straight from the wrapped object. Item and Add wrap each returned element, register it in the
 * inherited disposables list with a delegate that can fetch it again, and then pass the collection
 * and method name to Execute. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.SAP {

    [Log]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TransportationDocumentCollection))]
    class TransportationDocumentCollectionSap : BaseCOMBridge, TransportationDocumentCollection, IBaseSap {

        /// <summary>
        /// The wrapped COM collection. GetOriginalSapObject, SetOriginalSapObject and the
        /// OriginalSapObject property all read or replace this field.
        /// </summary>
        SAPbobsCOM.TransportationDocumentCollection transportationdocumentcollection;
        public int Count {
            get {
                return this.transportationdocumentcollection.Count;
            }
        }

        public SAPbobsCOM.TransportationDocumentCollection OriginalSapObject { get => transportationdocumentcollection; private set => transportationdocumentcollection = value; }

        public TransportationDocumentCollectionSap(SAPbobsCOM.TransportationDocumentCollection __transportationdocumentcollection)
        {
            this.transportationdocumentcollection = __transportationdocumentcollection;
        }


        private String token;

        public String Token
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


        public TransportationDocumentData Item(object vtIndex) {

            var temp = transportationdocumentcollection.Item(vtIndex);
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentData>(temp, this);
            // The descriptor keeps a lambda that calls Item again with the same captured vtIndex,
            // so the base class can later get a fresh underlying element for this wrapper.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => transportationdocumentcollection.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject, nameof(Item));
            return result;
        }

        public TransportationDocumentData Add(){
            var temp_result = transportationdocumentcollection.Add();
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentData>(temp_result, this);
            // The re-fetch lambda calls Add again rather than looking the element up, so each time
            // it is invoked it calls Add on the collection.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => transportationdocumentcollection.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return result;
        }

        public void ToXMLFile(String bstrFileName) {
            this.transportationdocumentcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }


        /// <summary>
        /// ToXMLString and GetXMLSchema return the COM result directly and skip the Execute call
        /// that ToXMLFile makes.
        /// </summary>
        public String ToXMLString() {
            var result = this.transportationdocumentcollection.ToXMLString();
            return result;
        }

        public String GetXMLSchema() {
            var result = this.transportationdocumentcollection.GetXMLSchema();
            return result;
        }

        public override void DisposeImp() {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            return transportationdocumentcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of another type
            // fails only when this assignment runs.
            transportationdocumentcollection = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws; to walk the elements, use Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
