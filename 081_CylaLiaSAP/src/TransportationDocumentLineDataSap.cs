/*
 * Wraps one SAP DI API transportation document line object and forwards each property read or
 * write to it. DocType is converted between the SAP enum and the CylaLia enum in both directions.
 * Loading from an XML file or string and saving to an XML file call Execute with the SAP object
 * and the operation name after the native call returns. The XML string and schema getters return
 * the native result directly. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// Class wraps TransportationDocumentLineData
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.TransportationDocumentLineData)), Log]
    class TransportationDocumentLineDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TransportationDocumentLineData
    {
        #region Interface BaseDiSap
        /// <summary>
        /// SAP DI API object
        /// </summary>
        private SAPbobsCOM.TransportationDocumentLineData transportationdocumentlinedata;
        /// <summary>
        /// Returns the same field the members use; the setter is private so that only DisposeImp
        /// clears it.
        /// </summary>
        public SAPbobsCOM.TransportationDocumentLineData OriginalSapObject
        {
            get
            {
                return this.transportationdocumentlinedata;
            }
            private set
            {
                this.transportationdocumentlinedata = value;
            }
        }

        /// <summary>
        /// Stores the given COM object as is; every member afterwards reads and writes through this
        /// reference.
        /// </summary>
        public TransportationDocumentLineDataSap(SAPbobsCOM.TransportationDocumentLineData __transportationdocumentlinedata)
        {
            this.transportationdocumentlinedata = __transportationdocumentlinedata;
        }
        #endregion

        /// <summary>
        /// Backing field for Token; the value is kept only in this wrapper and is never passed to
        /// the SAP object.
        /// </summary>
        private string saz;
        public string Token
        {
            get { return saz; }
            set { saz = value; }
        }
        /// <summary>
        /// Read-only here, like LineId and ItemCode: the wrapper exposes no setter for these
        /// values.
        /// </summary>
        public int TranspDocNumber
        {
            get { return this.transportationdocumentlinedata.TranspDocNumber; }
        }

        public int LineId
        {
            get { return this.transportationdocumentlinedata.LineId; }
        }

        public CylaLia.BaseLayer.DI.DocumentObjectTypeEnum DocType
        {
            // ConvertEnum maps the SAP enum value to the CylaLia enum on read, and the setter maps
            // it back the other way.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.DocumentObjectTypeEnum>(this.transportationdocumentlinedata.DocType); }
            set
            {
                this.transportationdocumentlinedata.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DocumentObjectTypeEnum>(value);
            }
        }

        public int DocNumber
        {
            get { return this.transportationdocumentlinedata.DocNumber; }
            set { this.transportationdocumentlinedata.DocNumber = value; }
        }

        public int DocLineNumber
        {
            get { return this.transportationdocumentlinedata.DocLineNumber; }
            set { this.transportationdocumentlinedata.DocLineNumber = value; }
        }

        public string ItemCode
        {
            get { return this.transportationdocumentlinedata.ItemCode; }
        }

        public double TransportedQuantity
        {
            get { return this.transportationdocumentlinedata.TransportedQuantity; }
            set { this.transportationdocumentlinedata.TransportedQuantity = value; }
        }

        public int DocOrderNum
        {
            get { return this.transportationdocumentlinedata.DocOrderNum; }
            set { this.transportationdocumentlinedata.DocOrderNum = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.transportationdocumentlinedata.ToXMLFile(bstrFileName);
            // Passes the SAP object and the operation name to Execute only after the native write
            // has returned.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and string loaders, this result is returned without a call to
            // Execute.
            string retValue = this.transportationdocumentlinedata.ToXMLString();
            return retValue;
        }

        public string GetXMLSchema()
        {
            string retValue = this.transportationdocumentlinedata.GetXMLSchema();
            return retValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.transportationdocumentlinedata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.transportationdocumentlinedata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #region BaseCOMBridge Members
        public override void DisposeImp()
        {
            // Releases the COM object first, then sets the field to null through the private
            // setter.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.transportationdocumentlinedata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at runtime, so an object that is not a
            // TransportationDocumentLineData throws at this assignment.
            this.transportationdocumentlinedata = (dynamic)newObject;

        }
        #endregion
    }
}
