/*
 * Wraps a SAP Business One COM collection of transportation document lines behind the library's
 * own TransportationDocumentLineDataCollection interface. Item and Add fetch the underlying COM
 * line, wrap it through Wrapper.GetWrapper with this object as parent, record a dispose descriptor
 * holding a delegate that can fetch the COM value again, then call the inherited Execute with the
 * method name. XML export calls go straight to the COM object, and only ToXMLFile is followed by
 * Execute. The wrapped COM reference is shared state that SetOriginalSapObject may replace and
 * DisposeImp releases and clears.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP {

    [Wraps(WrapperType = typeof(SAPbobsCOM.TransportationDocumentLineDataCollection))]
    [LogAttribute]
    internal class TransportationDocumentLineDataCollectionSap : BaseCom.BaseCOMBridge, TransportationDocumentLineDataCollection, IDisposable, IBaseSap
    {
        private SAPbobsCOM.TransportationDocumentLineDataCollection transportationdocumentlinedatacollection;
        public SAPbobsCOM.TransportationDocumentLineDataCollection OriginalSapObject { get { return transportationdocumentlinedatacollection; } private set { transportationdocumentlinedatacollection = value; } }

        private string token;

        public TransportationDocumentLineDataCollectionSap(SAPbobsCOM.TransportationDocumentLineDataCollection __transportationdocumentlinedatacollection)
        {
            transportationdocumentlinedatacollection = __transportationdocumentlinedatacollection;
        }

        public string Token { get { return token; } set { token = value; } }

        private object AddOriginalLine() => transportationdocumentlinedatacollection.Add();

        public int Count => transportationdocumentlinedatacollection.Count;

        /// <summary>
        /// The lambda captures vtIndex, so the same position can be read again from whichever COM
        /// collection the field holds at that time, since SetOriginalSapObject can replace it.
        /// </summary>
        public TransportationDocumentLineData Item(object vtIndex)
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentLineData>(
                transportationdocumentlinedatacollection.Item(vtIndex)
                , this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => { return transportationdocumentlinedatacollection.Item(vtIndex); },
                NameMethod = "Item"

            });
            Execute(OriginalSapObject, "Item");
            return ret;
        }

        public TransportationDocumentLineData Add()
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransportationDocumentLineData>(transportationdocumentlinedatacollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = AddOriginalLine,
                NameMethod = "Add"
            });

            Execute(OriginalSapObject, "Add");
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            transportationdocumentlinedatacollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return transportationdocumentlinedatacollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return transportationdocumentlinedatacollection.GetXMLSchema();
        }

        /// <summary>
        /// Releases the COM reference through Memory.ReleaseCOMObject and nulls the field, so any
        /// later member call on this wrapper meets a null collection.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return transportationdocumentlinedatacollection;
        }

        /// <summary>
        /// The cast throws InvalidCastException if newObject is not the SAP collection type, while
        /// a null passes and leaves the field null.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            transportationdocumentlinedatacollection = (SAPbobsCOM.TransportationDocumentLineDataCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
