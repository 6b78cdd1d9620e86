/*
 * Adapts a COM fixed-asset account determination parameters object to the
 * CylaLia.BaseLayer.DI.FAAccountDeterminationParams interface by forwarding property and XML calls
 * to the wrapped instance kept in one field. The Token value lives only in this wrapper and never
 * reaches the COM object. Calls that write a file or load XML are followed by the base Execute
 * with the COM object and the method name, while the two string-returning calls are not.
 * DisposeImp releases the COM object and clears the field, so forwarding members must be used
 * before disposal.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FAAccountDeterminationParams))]
    class FAAccountDeterminationParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FAAccountDeterminationParams 
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject and every forwarding member; once DisposeImp
        /// sets it to null, any member that dereferences it throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.FAAccountDeterminationParams faaccountdeterminationparams;
        private string mmi;

        public SAPbobsCOM.FAAccountDeterminationParams OriginalSapObject
        {
            get { return faaccountdeterminationparams; }
            private set { faaccountdeterminationparams = value; }
        }

        public FAAccountDeterminationParamsSap(SAPbobsCOM.FAAccountDeterminationParams __faaccountdeterminationparams)
        {
            faaccountdeterminationparams = __faaccountdeterminationparams;
        }

        public string Token
        {
            get
            {
                return mmi;
            }
            set
            {
                mmi = value;
            }
        }
                    

        public string Code
        {
            get
            {
               return faaccountdeterminationparams.Code;
            }
            set
            {
                faaccountdeterminationparams.Code = value;
            }
        }
                

        /// <summary>
        /// Only a getter is defined, so Description cannot be assigned through this class.
        /// </summary>
        public string Description
        {
            get
            {
               return faaccountdeterminationparams.Description;
            }
            
        }
        
                
        public  void ToXMLFile ( string bstrFileName  ) 
        {  
            faaccountdeterminationparams.ToXMLFile (bstrFileName);
                   Execute(OriginalSapObject, nameof(ToXMLFile));
        }
						
                    
        public  string ToXMLString (  ) 
        {  
            return faaccountdeterminationparams.ToXMLString () ;
        }
						
                    
        public  string GetXMLSchema (  ) 
        {  
            return faaccountdeterminationparams.GetXMLSchema () ;
        }
						
                    
        public  void FromXMLFile ( string bstrFileName  ) 
        {  
            faaccountdeterminationparams.FromXMLFile (bstrFileName);
                   Execute(OriginalSapObject, nameof(FromXMLFile));
        }
						
                    
        public  void FromXMLString ( string bstrXML  ) 
        {  
            faaccountdeterminationparams.FromXMLString (bstrXML);
                   Execute(OriginalSapObject, nameof(FromXMLString));
        }
						

        public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return OriginalSapObject;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// A hard cast: an object of any other type throws InvalidCastException, while null
			// passes the cast and is stored.
			OriginalSapObject = (SAPbobsCOM.FAAccountDeterminationParams)newObject;
		}
	}
}
