/*
 * Adapts a COM BrazilNumericIndexer object to the library's own BrazilNumericIndexer interface by
 * holding it in one field and forwarding property reads, writes and XML calls to it. Enum values
 * are mapped in both directions with Wrapper.ConvertEnum, while Token lives only in this wrapper.
 * The base class reaches the wrapped object through GetOriginalSapObject and SetOriginalSapObject,
 * and DisposeImp releases it, after which the forwarding members would dereference null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilNumericIndexer))]
    class BrazilNumericIndexerSap : BaseCOMBridge, BrazilNumericIndexer
    {
        private SAPbobsCOM.BrazilNumericIndexer brazilnumericindexer;
        public SAPbobsCOM.BrazilNumericIndexer OriginalSapObject
        {
            get { return brazilnumericindexer; }
            private set { brazilnumericindexer = value; }
        }

        public BrazilNumericIndexerSap(SAPbobsCOM.BrazilNumericIndexer __brazilnumericindexer)
        {
            brazilnumericindexer = __brazilnumericindexer;
        }
        /// <summary>
        /// Token is never passed to the COM object, so the XML methods neither read nor write it.
        /// </summary>
        string token;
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
        
        public CylaLia.BaseLayer.DI.BrazilNumericIndexerTypes IndexerType
        {
            get
            {
                // The getter converts the COM enum value to the library enum of the same name, and
                // the setter converts it back.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BrazilNumericIndexerTypes>(brazilnumericindexer.IndexerType);
            }
            set
            {
                brazilnumericindexer.IndexerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilNumericIndexerTypes>(value);
            }
        }

        public int Code
        {
            get
            {
                return brazilnumericindexer.Code;
            }
            set
            {
                brazilnumericindexer.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return brazilnumericindexer.Description;
            }
            set
            {
                brazilnumericindexer.Description = value;
            }
        }

        public int ID
        {
            get
            {
                return brazilnumericindexer.ID;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            brazilnumericindexer.ToXMLFile(bstrFileName);
            // After the COM call, Execute receives the wrapped object and the method name.
            // ToXMLString and GetXMLSchema return the COM result without this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return brazilnumericindexer.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return brazilnumericindexer.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            brazilnumericindexer.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            brazilnumericindexer.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The field is cleared after the release so that later calls meet null rather than a
            // released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilnumericindexer;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // BrazilNumericIndexer fails when it is assigned here.
            brazilnumericindexer = (dynamic)newObject;
        }
    }
}
