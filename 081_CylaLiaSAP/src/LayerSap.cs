using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Layer))]
    class LayerSap : BaseCOMBridge, Layer, IBaseSap
    {
        private SAPbobsCOM.Layer layer;

        public SAPbobsCOM.Layer OriginalSapObject { get => layer; private set => layer = value; }

        /// <summary>
        /// The wrapper keeps this reference for its whole life and releases it in DisposeImp, so
        /// the caller must not release it separately.
        /// </summary>
        public LayerSap(SAPbobsCOM.Layer __layer)
        {
            layer = __layer;
        }

        #region Properties

        /// <summary>
        /// Gets or sets specific token.
        /// </summary>
        public string Token
        {
            // Token is held only in this wrapper and is never written to or read from the COM
            // layer.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets transaction sequence number.
        /// </summary>
        public int TransactionSequenceNum
        {
            // Every property reads or writes the live COM object directly, so values are never
            // cached in this wrapper.
            get { return layer.TransactionSequenceNum; }

            set { layer.TransactionSequenceNum = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the DIAPI layer.
        /// </summary>
        public int LayerID
        {
            get { return layer.LayerID; }
            set { layer.LayerID = value; }
        }

        /// <summary>
        /// Gets the document number for the corresponding document in the document queue in a layer.
        /// </summary>
        public string DocNumber
        {
            get { return layer.DocNumber; }
        }

        /// <summary>
        /// Gets the document type for the corresponding document in the document queue in a layer.
        /// </summary>
        public TransTypesEnum DocType
        {
            // The raw COM document type is mapped onto the business-layer enum, so callers never
            // see the COM enum type.
            get { return Wrapper.Wrapper.ConvertEnum<TransTypesEnum>(layer.DocType); }
        }

        /// <summary>
        /// Gets the creation date for the corresponding document in the document queue in a layer.
        /// </summary>
        public DateTime EntryDate
        {
            get { return layer.EntryDate; }
        }

        /// <summary>
        /// Gets the cost of the current row in the document based on the layer.
        /// </summary>
        public double CurrentCost
        {
            get { return layer.CurrentCost; }
        }

        /// <summary>
        /// Gets the open quantity of the current row in the document based on the layer.
        /// </summary>
        public double OpenQty
        {
            get { return layer.OpenQty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Outputs the data of an object to a file in XML format.
        /// </summary>
        /// <param name="bstrFileName">File name</param>
        public void ToXMLFile(string bstrFileName)
        {
            layer.ToXMLFile(bstrFileName);
            // Execute runs after the wrapped call has already finished, so it receives the object
            // in its post-import state.
            Execute(OriginalSapObject, "ToXMLFile");
        }


        /// <summary>
        /// Returns an object or a document row in XML format in a string.
        /// </summary>
        public string ToXMLString()
        {
            string ret = layer.ToXMLString();
            return ret;
        }

        /// <summary>
        /// Returns the XML schema of the specified user object.
        /// </summary>
        public string GetXMLSchema()
        {
            string ret = layer.GetXMLSchema();
            return ret;
        }

        /// <summary>
        /// Reads in the data from an XML file as an object or document row.
        /// </summary>
        /// <param name="bstrFileName">File name</param>
        public void FromXMLFile(string bstrFileName)
        {
            layer.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// Imports an object or row in XML format from a string back into an UDO.
        /// </summary>
        /// <param name="bstrXML">XML document as string</param>
        public void FromXMLString(string bstrXML)
        {
            layer.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }



        public override void DisposeImp()
        {
            // Releases the underlying COM object, so later member calls that read the wrapped
            // layer go through a null reference and throw.
            Memory.ReleaseCOMObject(OriginalSapObject);

            // Clearing the field after release keeps GetOriginalSapObject from returning a
            // reference to an already released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return layer;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object that is not an SAPbobsCOM.Layer fails
            // only at run time, when the conversion is attempted.
            layer = (dynamic)newObject;
        }

        #endregion
    }
}
