/*
 * Wraps a SAP DI API bin location parameters COM object so callers can use it through the base
 * layer's BinLocationParams interface. AbsEntry, BinCode and the XML methods all forward to the
 * wrapped object. XML file writing and XML loading also pass the wrapped object and the method
 * name to Execute. DisposeImp releases the COM object and clears the reference, so the wrapper
 * cannot be used after it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using BL = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationParams))]
    class BinLocationParamsSap : BaseCOMBridge, BL.BinLocationParams
    {
        /// <summary>
        /// Backing field shared by every member. It is set by the constructor or
        /// SetOriginalSapObject and is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.BinLocationParams binlocationparams;
        #region properities
        public SAPbobsCOM.BinLocationParams OriginalSapObject
        {
            get { return binlocationparams; }
            private set { binlocationparams = value; }
        }
        #endregion

        #region constructors
        public BinLocationParamsSap(SAPbobsCOM.BinLocationParams __binlocationparams)
        {
            binlocationparams = __binlocationparams;
        }
        #endregion

        #region properities
        /// <summary>
        /// Held only on the wrapper and never passed to the COM object, so the XML output does not
        /// include it.
        /// </summary>
        private string dpString;

        public string Token
        {
            get { return dpString; }
            set { dpString = value; }
        }

        #endregion

        #region properities
        public int AbsEntry
        {
            get { return binlocationparams.AbsEntry; }
            set { binlocationparams.AbsEntry = value; }
        }

        public string BinCode
        {
            get { return binlocationparams.BinCode; }
            set { binlocationparams.BinCode = value; }
        }
        #endregion

  
        public void ToXMLFile(string bstrFileName)
        {
            
            binlocationparams.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and gets the method name as text.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            
            // Unlike the loading methods, this returns the COM result directly without calling
            // Execute.
            return binlocationparams.ToXMLString();
            
        }

        public string GetXMLSchema()
        {
            
            return binlocationparams.GetXMLSchema();
            
        }

        public void FromXMLFile(string bstrFileName)
        {
            
            binlocationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
            
        }

        public void FromXMLString(string bstrXML)
        {
            
            binlocationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            
        }
            
        public override void DisposeImp()
        {
            
            // The object must be released before the reference is cleared, or null would be
            // passed.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            
        }

        public override object GetOriginalSapObject()
        {
            
            return binlocationparams;
            
        }

        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic conversion is checked only at runtime, so a wrong object type fails here
            // and not at compile time.
            binlocationparams = (dynamic)newObject;
            
        }
    }
}
