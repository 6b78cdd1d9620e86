/*
 * Wraps an SAPbobsCOM.BinLocationFieldParams COM object behind the BinLocationFieldParams
 * interface and forwards property and XML calls to it. The calls that load or save XML also pass
 * the wrapped object and the operation name to Execute once the COM call returns. Token is held
 * only in the wrapper and never reaches the COM object. SetOriginalSapObject can swap the wrapped
 * object, and DisposeImp releases it and clears the reference, so the wrapper must not be used
 * after disposal.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType =typeof(SAPbobsCOM.BinLocationFieldParams))]
    class BinLocationFieldParamsSap : BaseCOMBridge, BinLocationFieldParams
    {

        /// <summary>
        /// Every forwarding member goes through this one reference, so replacing it redirects all
        /// later calls.
        /// </summary>
        private SAPbobsCOM.BinLocationFieldParams binlocationfieldparams = null;

        public SAPbobsCOM.BinLocationFieldParams OriginalSapObject { get { return binlocationfieldparams; }
        private set {
                binlocationfieldparams = value;
            }
        }
		
		public BinLocationFieldParamsSap(SAPbobsCOM.BinLocationFieldParams __binlocationfieldparams)
        {
            binlocationfieldparams = __binlocationfieldparams;
        }

        private string token;

        public  string Token
        {
            set
            {
                token = value;
            }

            get
            {
                return token;
            }
        }
        
        public  int AbsEntry
        {
            set
            {
                binlocationfieldparams.AbsEntry=value;
            }
            get
            {
                return binlocationfieldparams.AbsEntry;
            }
        }
        
        public  void ToXMLFile(string bstrFileName)
        {
            binlocationfieldparams.ToXMLFile(bstrFileName);
            // Execute is reached only when the COM call does not throw, so a failed file write
            // skips it.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }
        
        public  string ToXMLString()
        {
            return binlocationfieldparams.ToXMLString();
        }
        
        public  string GetXMLSchema()
        {
            return binlocationfieldparams.GetXMLSchema();
        }
        
        public  void FromXMLFile(string bstrFileName)
        {
            binlocationfieldparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }
        
        public  void FromXMLString(string bstrXML)
        {
            binlocationfieldparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The COM object is released while the reference is still set, and only then cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
			return binlocationfieldparams;
		}
        
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            binlocationfieldparams = (dynamic)newObject;
        }
	}

}
