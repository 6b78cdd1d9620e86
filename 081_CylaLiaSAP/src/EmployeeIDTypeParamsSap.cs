/*
 * Adapts an SAPbobsCOM.EmployeeIDTypeParams COM object to the CylaLia DI EmployeeIDTypeParams
 * interface. IDType and the XML calls go straight through to the wrapped object. The calls that
 * write a file or load XML then pass the wrapped object and their method name to the BaseCOMBridge
 * Execute hook. The wrapped object can be swapped through SetOriginalSapObject and is released by
 * DisposeImp.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeIDTypeParams))]
    internal class EmployeeIDTypeParamsSap : BaseCOMBridge,CylaLia.BaseLayer.DI.EmployeeIDTypeParams
    {
        SAPbobsCOM.EmployeeIDTypeParams employeeidtypeparams;
        public SAPbobsCOM.EmployeeIDTypeParams OriginalSapObject 
        { 
            get { return employeeidtypeparams; }
            private set { employeeidtypeparams = value; } 
        }

        public EmployeeIDTypeParamsSap(SAPbobsCOM.EmployeeIDTypeParams __employeeidtypeparams) { employeeidtypeparams = __employeeidtypeparams; }
        /// <summary>
        /// Held only in this wrapper and never passed to the COM object, so it is not part of the
        /// XML these methods write or load.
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
        public string IDType
        {
            get
            {
                
                return employeeidtypeparams.IDType;
                
    
                    
    
            }
            set
            {
                
                employeeidtypeparams.IDType = value;
                
    
                    
    
            }
    
        }
        public void ToXMLFile(string bstrFileName)
        {
            
            employeeidtypeparams.ToXMLFile(bstrFileName);
            // Runs after the COM call, so if that call throws, Execute is not reached.
            base.Execute(OriginalSapObject, "ToXMLFile");
            
        }
        /// <summary>
        /// Like GetXMLSchema, this skips the Execute hook that the file and load calls use.
        /// </summary>
        public string ToXMLString()
        {
            
            return employeeidtypeparams.ToXMLString();
            
        }
        public string GetXMLSchema()
        {
            
            return employeeidtypeparams.GetXMLSchema();
            
        }
        public void FromXMLFile(string bstrFileName)
        {
            
            employeeidtypeparams.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
            
        }
        public void FromXMLString(string bstrXML)
        {
            
            employeeidtypeparams.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
            

        }
        public override void DisposeImp()
        {
            
            // Clears the field after release so later use of this wrapper does not reach the
            // released COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            
        }
        public override object GetOriginalSapObject()
        {
            
            return employeeidtypeparams;
            
        }
        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic cast converts at run time, so an object that is not an
            // EmployeeIDTypeParams fails here rather than at compile time.
            employeeidtypeparams = (dynamic)newObject;
            
        }
    }
}
