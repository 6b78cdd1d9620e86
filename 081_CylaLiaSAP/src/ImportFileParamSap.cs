/*
 * Forwards the ImportFileParam interface to a held SAPbobsCOM.ImportFileParam COM object. Loads
 * from XML and ToXMLFile also pass the object and the call's name to the inherited Execute, while
 * the other reads return the COM result directly. DisposeImp releases the object, and the base
 * class can swap it through SetOriginalSapObject.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.ImportFileParam))]
    class ImportFileParamSap : BaseCOMBridge, ImportFileParam , CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every member reads or writes through this reference, so it is null after disposal.
        /// </summary>
        private SAPbobsCOM.ImportFileParam importfileparam;
        public SAPbobsCOM.ImportFileParam OriginalSapObject
        {
            get
            {
                return this.importfileparam;
            }
            private set
            {
                this.importfileparam = value;
            }
        }

        public ImportFileParamSap(SAPbobsCOM.ImportFileParam __importfileparam)
        {
            this.OriginalSapObject = __importfileparam;
        }
        string token;
        /// <summary>
        /// Stored only in this wrapper and never passed to the COM object.
        /// </summary>
        public string Token { get { return this.token; } set { token = value; } }
        public string FilePath
        {
            get
            {
                return OriginalSapObject.FilePath;
            }
            set
            {
                 this.OriginalSapObject.FilePath = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so an exception from that call skips it.
            base.Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            string @string;
            @string = this.OriginalSapObject.ToXMLString();
            return @string;
        }

        public string GetXMLSchema()
        {
            string xMLSchema;
            xMLSchema = this.OriginalSapObject.GetXMLSchema();
            return xMLSchema;
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject,"FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.OriginalSapObject.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject,"FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Later calls on this wrapper then throw NullReferenceException rather than reaching a
            // released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an argument that is not an
            // ImportFileParam throws here, not at compile time.
            this.OriginalSapObject = (dynamic)newObject;
        }
    }
}
