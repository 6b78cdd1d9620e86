/*
 * Wraps an SAPbobsCOM PMC_AreaData COM object behind the CylaLia PMC_AreaData interface, passing
 * property reads and writes and the XML calls straight to it. After each file or string XML call
 * that returns nothing, the wrapper calls the base Execute with the wrapped object and the
 * method's name; the calls that return a string skip it. The wrapped object can be replaced
 * through SetOriginalSapObject and is released in DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
  [Wraps(WrapperType= typeof(SAPbobsCOM.PMC_AreaData))]
  [Log]
  internal class PMC_AreaDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PMC_AreaData
  {
     
    private SAPbobsCOM.PMC_AreaData pmc_areadata;
    /// <summary>
    /// Only stored and returned; no other member here reads it.
    /// </summary>
    private string token;
    public SAPbobsCOM.PMC_AreaData OriginalSapObject { get => pmc_areadata; private set => pmc_areadata = value; }
 
    public PMC_AreaDataSap(SAPbobsCOM.PMC_AreaData __pmc_areadata)
    {
      pmc_areadata = __pmc_areadata;
    }
 

    public string Token
    {
      get =>  token;
      set => token = value;
    }
 
		public int AreaID { get=> pmc_areadata.AreaID; set=>pmc_areadata.AreaID=value;} 
		public string AreaName { get=> pmc_areadata.AreaName; set=>pmc_areadata.AreaName=value;} 
			
    
    public  void  ToXMLFile(string bstrFileName)
    {
      pmc_areadata.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject,"ToXMLFile");
    }
 
		public  string  ToXMLString()
		{
		 return  pmc_areadata.ToXMLString();
    
		}
 
		public  string  GetXMLSchema()
		{
		 return  pmc_areadata.GetXMLSchema();
    
		}
 
    
    public  void  FromXMLFile(string bstrFileName)
    {
      pmc_areadata.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject,"FromXMLFile");
    }
 
    
    public  void  FromXMLString(string bstrXML)
    {
      pmc_areadata.FromXMLString(bstrXML);
      Execute(OriginalSapObject,"FromXMLString");
    }
 
        /// <summary>
    /// Dispose function to release com  objects.
    /// </summary>
    public override void DisposeImp()
    {
      // The field is cleared after release, so the wrapper must not be used after disposal.
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return pmc_areadata;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion checks the type only at run time, so passing the wrong object
      // throws here.
      pmc_areadata = (dynamic)newObject;
    }
  }
}
