/*
 * Adapts a SAPbobsCOM PMC_TaskData COM object to the CylaLia PMC_TaskData interface, and every
 * member reads or writes that one wrapped instance. The void XML import and export methods call
 * the COM object first and then pass it, with the method name, to the base class's Execute. The
 * string-returning XML methods skip Execute.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP 
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_TaskData))]

    class PMC_TaskDataSap : BaseCOMBridge,
        CylaLia.BaseLayer.DI.PMC_TaskData
    {
     #region Attributes
    
    SAPbobsCOM.PMC_TaskData pmc_taskdata;

    public SAPbobsCOM.PMC_TaskData OriginalSapObject
    {
    	get{return pmc_taskdata;}
        private set{ pmc_taskdata = value; }
    	
    }           
#endregion
           
    public PMC_TaskDataSap
    (
        SAPbobsCOM.PMC_TaskData __pmc_taskdata
    )
    {  
            pmc_taskdata = __pmc_taskdata;         
    }
           
           /// <summary>
           /// Token lives only in this wrapper and is never copied to the COM object.
           /// </summary>
           private string token;

public string Token

{
get {return token ;} 
set {token  = value;}
}

public int TaskID
{
get {
                return pmc_taskdata.TaskID ;
} 
set {pmc_taskdata.TaskID  = value;}
}

public string TaskName
{
get {
                return pmc_taskdata.TaskName ;
} 
set {pmc_taskdata.TaskName  = value;}
}

public void ToXMLFile( string bstrFileName)
{ 
pmc_taskdata.ToXMLFile(bstrFileName); 
// Execute runs only if the COM call returns, so it is skipped when ToXMLFile throws.
Execute(OriginalSapObject, "ToXMLFile");		
}

public string ToXMLString()
{
string returnValue;
returnValue = pmc_taskdata.ToXMLString(); 
return returnValue;
}

public string GetXMLSchema()
{
string returnValue;
returnValue = pmc_taskdata.GetXMLSchema(); 
return returnValue;
}

public void FromXMLFile( string bstrFileName)
{ 
pmc_taskdata.FromXMLFile(bstrFileName); 
Execute(OriginalSapObject, "FromXMLFile");		
}

public void FromXMLString( string bstrXML)
{ 
pmc_taskdata.FromXMLString(bstrXML); 
Execute(OriginalSapObject, "FromXMLString");		
}

        public override void DisposeImp()
        {
// This call nulls the wrapped object, so any later property or method call throws
// NullReferenceException.
Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;        }

        #region IBaseSap Members

        public override object GetOriginalSapObject()
        {
            return pmc_taskdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // there. A null is stored as is.
            pmc_taskdata = (dynamic)newObject;
        }

        #endregion
    }
}
