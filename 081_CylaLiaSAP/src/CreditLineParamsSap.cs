/*
 * Wraps a SAPbobsCOM CreditLineParams COM object behind the CylaLia.BaseLayer.DI.CreditLineParams
 * interface. AbsId and the XML methods forward to the held COM object. Each XML method that
 * returns nothing then passes the wrapped object and its own name to the inherited Execute. The
 * base bridge reads and replaces the held object through GetOriginalSapObject and
 * SetOriginalSapObject. DisposeImp releases it, after which the wrapper holds null.
 */
#pragma warning disable 

using System;

using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
#region CylaLia.SAP.SAP.CreditLineParamsSap

	[global::CylaLia.SAP.Wrapper.Wraps(WrapperType=typeof(global::SAPbobsCOM.CreditLineParams))]
    internal class CreditLineParamsSap: global::CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.CreditLineParams
    {
    
        /// <summary>
        /// Every member reads this field, and DisposeImp sets it to null, so members must not be
        /// called after disposal.
        /// </summary>
        private global::SAPbobsCOM.CreditLineParams creditlineparams;
        /// <summary>
        /// Kept only in the wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        
#region Property WrappedProperty
    	
    	    public global::SAPbobsCOM.CreditLineParams OriginalSapObject
        	    {
        		    get
        		    {
        				    
        			
        			    return creditlineparams;
        				
        		    }
        		
        		    // The setter is private, so outside the constructor and SetOriginalSapObject,
        		    // only DisposeImp changes the object, by clearing it.
        		    private set
        		    {
        				
        			creditlineparams = value;
        				
        		    }
        	    }
    	
#endregion Property Wrapped Property
    
        /// <summary>
        /// Stores the reference as given, with no null check, so a null argument fails only at the
        /// first member call.
        /// </summary>
        public CreditLineParamsSap(global::SAPbobsCOM.CreditLineParams __creditlineparams)
        {
            
            creditlineparams  = __creditlineparams;
            
        } 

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

        public int AbsId
        {
            get
            {
                
                return creditlineparams.AbsId;
            }
            set
            {
                
                creditlineparams.AbsId = value;
            }
        }


         
     public void ToXMLFile(string bstrFileName)
     {
         creditlineparams.ToXMLFile(bstrFileName);
		 
		    // Execute runs only after the COM call returns, so it is skipped if ToXMLFile throws.
		    Execute(OriginalSapObject, "ToXMLFile");
		      
             
     }

     public string ToXMLString()
     {
         var tmpResult = creditlineparams.ToXMLString();              
         return tmpResult;
     }

     public string GetXMLSchema()
     {
         var tmpResult = creditlineparams.GetXMLSchema();              
         return tmpResult;
     }

     public void FromXMLFile(string bstrFileName)
     {
         creditlineparams.FromXMLFile(bstrFileName);
		 
		    Execute(OriginalSapObject, "FromXMLFile");
		      
             
     }

     public void FromXMLString(string bstrXML)
     {
         creditlineparams.FromXMLString(bstrXML);
		 
		    Execute(OriginalSapObject, "FromXMLString");
		      
             
     }


        
    	
        #region CylaLia.SAP.BaseCom.BaseCOMBridge.DisposeImp override
        public override void DisposeImp()
        {
	        // Released first, while the reference is still available, and nulled afterwards so
	        // later reads see that nothing is held.
	        CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion CylaLia.SAP.BaseCom.BaseCOMBridge.DisposeImp override 
        
        #region CylaLia.SAP.BaseCom.BaseCOMBridge.GetOriginalSapObject override
        public override object GetOriginalSapObject()
        {
	        return creditlineparams;
        }
        #endregion CylaLia.SAP.BaseCom.BaseCOMBridge.GetOriginalSapObject override
  
        #region CylaLia.SAP.BaseCom.BaseCOMBridge.SetOriginalSapObject override
        public override void SetOriginalSapObject(object newObject)
        {
	        // A newObject that is not a CreditLineParams makes this cast throw
	        // InvalidCastException, leaving the held object unchanged.
	        creditlineparams  = (global::SAPbobsCOM.CreditLineParams) newObject;
        }
        #endregion CylaLia.SAP.BaseCom.BaseCOMBridge.SetOriginalSapObject override
        
    }
#endregion CylaLia.SAP.SAP.CreditLineParamsSap
}
#pragma warning restore 
