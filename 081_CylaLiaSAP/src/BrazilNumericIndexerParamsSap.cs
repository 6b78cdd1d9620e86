/*
 * Wraps a SAP Business One BrazilNumericIndexerParams COM object behind the library's own
 * BrazilNumericIndexerParams interface. Properties read and write straight through to the COM
 * object, and the indexer type is converted between the wrapper's enum and the SAPbobsCOM enum.
 * The XML file and string loaders and the file writer call the COM method, then pass the object
 * and method name to the base class Execute. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    ///  wrapper class for the BrazilNumericIndexerParams object
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BrazilNumericIndexerParams))]
    internal class BrazilNumericIndexerParamsSap : BaseCOMBridge, BrazilNumericIndexerParams
    {
        //wrapped object
        SAPbobsCOM.BrazilNumericIndexerParams brazilnumericindexerparams;

        /// <summary>
        /// This property, GetOriginalSapObject and SetOriginalSapObject all read or replace the
        /// same field.
        /// </summary>
        public SAPbobsCOM.BrazilNumericIndexerParams OriginalSapObject { get => brazilnumericindexerparams; private set => brazilnumericindexerparams = value; }

        public BrazilNumericIndexerParamsSap(SAPbobsCOM.BrazilNumericIndexerParams __brazilnumericindexerparams)
        {
            brazilnumericindexerparams = __brazilnumericindexerparams;
        }
        /// <summary>
        /// Token is kept only in this wrapper, in the field declared further down, and never
        /// reaches the COM object.
        /// </summary>
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// Wrapper.ConvertEnum maps the value in each direction, so both enum types need matching
        /// members.
        /// </summary>
        public BrazilNumericIndexerTypes IndexerType { get => Wrapper.Wrapper.ConvertEnum<BrazilNumericIndexerTypes>(brazilnumericindexerparams.IndexerType); set => brazilnumericindexerparams.IndexerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilNumericIndexerTypes>(value); }

        public int Code { get => brazilnumericindexerparams.Code; set => brazilnumericindexerparams.Code = value; }

        public string Description { get => brazilnumericindexerparams.Description; }

        public void ToXMLFile(string bstrFileName)
        {
            brazilnumericindexerparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string ret;
            // ToXMLString and GetXMLSchema return the COM result cast to string and do not call
            // Execute.
            ret = (string)brazilnumericindexerparams.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            string ret;
            ret = (string)brazilnumericindexerparams.GetXMLSchema();
            return ret;
        }

        public void FromXMLFile(string bstrFileName)
        {
            brazilnumericindexerparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            brazilnumericindexerparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


        private string token;

        public override void DisposeImp()
        {
            // Setting the field to null after release makes later property access fail rather than
            // touch a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilnumericindexerparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type; null is accepted.
            this.brazilnumericindexerparams = (SAPbobsCOM.BrazilNumericIndexerParams)newObject;
        }
    }
}
