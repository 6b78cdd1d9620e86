/*
 * Adapts an SAP DI API ECMCodeParams COM object to the CylaLia.BaseLayer.DI.ECMCodeParams
 * interface by forwarding each member to the one wrapped instance. Token is the exception: it is
 * stored in this wrapper and never reaches the COM object. Three XML methods return nothing, and
 * each one passes the object and its own method name to the inherited Execute after the COM call.
 * The two XML methods that return strings hand back the COM result directly. After DisposeImp the
 * field is null, so member calls throw until SetOriginalSapObject supplies a new object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(ECMCodeParams))]
    internal class ECMCodeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ECMCodeParams , IBaseSap
    {
        private ECMCodeParams ecmcodeparams;
        public ECMCodeParams OriginalSapObject
        {
            get
            {

                return ecmcodeparams;
            }

            private set
            {

                ecmcodeparams = value;
                
            }
        }

        public ECMCodeParamsSap(ECMCodeParams __ecmcodeparams)
        {
            ecmcodeparams = __ecmcodeparams;
            
        }
        /// <summary>
        /// AbsEntry and the XML methods neither read nor send this value.
        /// </summary>
        private string token;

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
        public int AbsEntry
        {
            get
            {

                return ecmcodeparams.AbsEntry;
            }

            set
            {

                ecmcodeparams.AbsEntry = value;
                
            }
        }
        public void ToXMLFile(string bstrFileName)
        { 
            ecmcodeparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so an exception there skips Execute.
            Execute(OriginalSapObject, "ToXMLFile");
            
        }
        
        public string ToXMLString()
        { 
            string result;
            result = ecmcodeparams.ToXMLString();
            
            return result;
        }
        
        public string GetXMLSchema()
        { 
            string result;
            result = ecmcodeparams.GetXMLSchema();
            
            return result;
        }
        
        public void FromXMLFile(string bstrFileName)
        { 
            ecmcodeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
            
        }
        
        public void FromXMLString(string bstrXML)
        { 
            ecmcodeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            
        }
        public override void DisposeImp()
        { 
            // The release goes through OriginalSapObject before it is nulled; swapping these two
            // lines would pass null to ReleaseCOMObject.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            
        }
        
        public override object GetOriginalSapObject()
        { 
            object result;
            result = ecmcodeparams;
            
            return result;
        }
        
        public override void SetOriginalSapObject(object newObject)
        { 
            // The dynamic conversion is checked only at runtime, so an object that is not an
            // ECMCodeParams fails here rather than at compile time.
            ecmcodeparams = (dynamic)newObject;
            
        }
    }
}
