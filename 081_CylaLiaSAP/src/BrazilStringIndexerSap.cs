/*
 * Wraps a COM BrazilStringIndexer behind the CylaLia BaseLayer interface by holding the COM object
 * in one field and forwarding properties and XML calls to it. IndexerType values are converted
 * between the two enum types on every read and write. DisposeImp releases the held object, and
 * Get/SetOriginalSapObject let the base bridge read or swap it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilStringIndexer))]
    [Log("detailed")]
    internal class BrazilStringIndexerSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilStringIndexer
    {
        private SAPbobsCOM.BrazilStringIndexer brazilstringindexer;

        public SAPbobsCOM.BrazilStringIndexer OriginalSapObject
        {
            get => this.brazilstringindexer;
            private set => this.brazilstringindexer = value;
        }

        public BrazilStringIndexerSap(SAPbobsCOM.BrazilStringIndexer __brazilstringindexer) => this.brazilstringindexer = __brazilstringindexer;

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token { get => this.token; set => this.token = value; }

        /// <summary>
        /// Conversion runs in both directions through Wrapper.ConvertEnum, so the COM value is
        /// never stored here and each get re-reads it.
        /// </summary>
        public CylaLia.BaseLayer.DI.BrazilStringIndexerTypes IndexerType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BrazilStringIndexerTypes>(this.brazilstringindexer.IndexerType); set => this.brazilstringindexer.IndexerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilStringIndexerTypes>(value); }
        public string Code { get => this.brazilstringindexer.Code; set => this.brazilstringindexer.Code = value; }
        public string Description { get => this.brazilstringindexer.Description; set => this.brazilstringindexer.Description = value; }
        public int ID { get => this.brazilstringindexer.ID; }

        public void ToXMLFile(string bstrFileName)
        {
            this.brazilstringindexer.ToXMLFile(bstrFileName);
            // The same object goes to Execute with the method name after the COM call, while
            // ToXMLString and GetXMLSchema skip this step.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = this.brazilstringindexer.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = this.brazilstringindexer.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.brazilstringindexer.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.brazilstringindexer.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Once the field is null, any later property or method call on this wrapper throws a
            // NullReferenceException.
            this.OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            object result = this.brazilstringindexer;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast means an object of the wrong type is only rejected at run time.
            this.brazilstringindexer = (dynamic)newObject;
        }

    }
}
