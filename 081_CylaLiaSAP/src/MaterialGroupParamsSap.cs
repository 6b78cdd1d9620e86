/*
 * Adapts an SAP DI API MaterialGroupParams COM object to the CylaLia MaterialGroupParams interface
 * by forwarding each member to the single wrapped instance held in a field. After the SAP call,
 * writing a file and loading XML also pass the wrapped object and the method name to the inherited
 * Execute; the string-returning methods do not. Once DisposeImp releases that object, members that
 * use it throw until SetOriginalSapObject supplies another.
 */
using SAPbobsCOM;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialGroupParams))]
    class MaterialGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.MaterialGroupParams
    {

        public SAPbobsCOM.MaterialGroupParams OriginalSapObject
        {
            get { return materialgroupparams; }
            private set { materialgroupparams = value; }

        }

        SAPbobsCOM.MaterialGroupParams
            materialgroupparams;

        public MaterialGroupParamsSap(SAPbobsCOM.MaterialGroupParams materialgroupparams)
        {
            this.materialgroupparams = materialgroupparams;
        }

        
      
        /// <summary>
        /// Stored only in this wrapper and never passed to the SAP object.
        /// </summary>
        public string Token { get; set; }

        public int AbsEntry { get { return materialgroupparams.AbsEntry; } set { materialgroupparams.AbsEntry = value; } }

        /// <summary>
        /// Has no setter here, so callers cannot change the code through this wrapper.
        /// </summary>
        public string MaterialGroupCode { get { return materialgroupparams.MaterialGroupCode; }  }

        public void ToXMLFile(string bstrFileName)
        {
            materialgroupparams.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return materialgroupparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return materialgroupparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            materialgroupparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            materialgroupparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialgroupparams;
        }
        /// <summary>
        /// The dynamic argument is converted to the COM interface type at runtime, so an object of
        /// the wrong type fails here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            materialgroupparams = newObject;
        }
    }
}
