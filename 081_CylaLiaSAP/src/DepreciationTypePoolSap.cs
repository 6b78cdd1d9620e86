/*
 * Wraps a SAPbobsCOM DepreciationTypePool object behind the
 * CylaLia.BaseLayer.DI.DepreciationTypePool interface, forwarding Code and Description straight to
 * the wrapped object. The XML file and string loaders and the file writer make the COM call first
 * and then call Execute from BaseCOMBridge with the operation name. The XML string and schema
 * getters return the COM result directly. The wrapped instance is passed in at construction, can
 * be swapped through SetOriginalSapObject, and is released and set to null in DisposeImp.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypePool))]
    class DepreciationTypePoolSap:CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DepreciationTypePool
    {
        ///<summary>Specifies the SAP object</summary>
        private DepreciationTypePool depreciationtypepool;
        /// <summary>
        /// Token is only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string _token;
        #region Constructor/destructor
        public DepreciationTypePool OriginalSapObject 
        { 
           get
           {
                return this.depreciationtypepool; 
           }
            private set
            {
                this.depreciationtypepool = value; 
            }            
        }
        /// <summary>
        /// Stores the given COM object without a null check, and every member forwards to it.
        /// </summary>
        public  DepreciationTypePoolSap(DepreciationTypePool __depreciationtypepool)
         {
            this.depreciationtypepool = __depreciationtypepool;
         }
       #endregion
        #region Interface CylaLia.SAP.Wrapper.CylaLia.BaseLayer.IBaseSap members
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }
        #endregion
	#region Public Members
		///<summary>Returns or sets the depreciation type code</summary>
		///<value type="string">Depreciation type code</value>
         public string Code
         {
			get
			{
                return this.depreciationtypepool.Code; 
			}
			set
			{
                this.depreciationtypepool.Code  = value;
			}
         }
                  
         ///<summary>Returns or sets the depreciation description</summary>
		///<value type="string">Description</value>
         public string Description
         {
			get
			{
                return this.depreciationtypepool.Description; 
			}
			set
			{
                this.depreciationtypepool.Description  = value;
			}
         }
        
		///<summary>Creates an XML file for a depreciation type</summary>
		public void ToXMLFile(string bstrFileName)
		{
			 this.depreciationtypepool.ToXMLFile( bstrFileName);
             // Execute runs only after the COM call has returned, and it receives the wrapped
             // object and the operation name.
             Execute(this.OriginalSapObject, "ToXMLFile");
		}
        

		///<summary>Returns the depreciation type as an XML string</summary>
		public string ToXMLString()
		{
			return this.depreciationtypepool.ToXMLString();
		}
        

		///<summary>Returns the depreciation type XML schema</summary>
		public string GetXMLSchema()
		{
			return this.depreciationtypepool.GetXMLSchema();
		}
        

		///<summary>Creates a depreciation type from an XML file</summary>
		public void FromXMLFile(string bstrFileName)
		{
			 this.depreciationtypepool.FromXMLFile( bstrFileName);
             this.Execute(this.OriginalSapObject, "FromXMLFile");
		}
        

		///<summary>Creates a depreciation type from an XML string</summary>
		public void FromXMLString(string bstrXML)
		{
			 this.depreciationtypepool.FromXMLString( bstrXML);
             this.Execute(this.OriginalSapObject, "FromXMLString");

		}


		#endregion
        #region Object management overwrite
        public override void DisposeImp()
        {
            // The COM object is released first and the reference is cleared afterwards, so
            // GetOriginalSapObject and every forwarding member see null from then on.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
            
        }
        public override object GetOriginalSapObject()
        {
            return this.depreciationtypepool;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not a
            // DepreciationTypePool fails at this assignment with a runtime binder exception.
            this.depreciationtypepool = (dynamic)newObject;
            
        }

        #endregion
    }
}
