/*
 * Adapts a SAPbobsCOM.AccountCategoryParams COM object to the BaseLayer AccountCategoryParams
 * interface by forwarding properties and XML methods to one held instance. Token is kept only in
 * this wrapper and is never passed to the COM object. ToXMLFile, FromXMLFile and FromXMLString
 * call the base Execute after the forwarded call, while the other methods don't. DisposeImp
 * releases the instance, and SetOriginalSapObject replaces it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccountCategoryParams))]
    class AccountCategoryParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AccountCategoryParams
	{
				SAPbobsCOM.AccountCategoryParams accountcategoryparams;
				
		public SAPbobsCOM.AccountCategoryParams OriginalSapObject { get => accountcategoryparams; private set => accountcategoryparams = value; }
		
        public AccountCategoryParamsSap(SAPbobsCOM.AccountCategoryParams __accountcategoryparams)
		{
						accountcategoryparams = __accountcategoryparams;
		} 

		string token;

		public string Token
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

		public int CategoryCode
		{
			set
			{
				accountcategoryparams.CategoryCode = value;
			}
			get
			{
				return accountcategoryparams.CategoryCode;
			}
		}

		/// <summary>
		/// With no setter, the name can only be read from the wrapped object.
		/// </summary>
		public string CategoryName
		{
			get
			{
				return accountcategoryparams.CategoryName;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			
			accountcategoryparams.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return accountcategoryparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return accountcategoryparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			
			accountcategoryparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			
			accountcategoryparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		
		public override void DisposeImp()
        {
            // The field is cleared after release, so forwarding members must not be called
            // afterwards, since they would dereference null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }
		
		public override object GetOriginalSapObject()
        {
            return accountcategoryparams;
        }
        public override void SetOriginalSapObject(object newObject) 
		{ 
		// The dynamic cast resolves at runtime, so an object that can't convert to
		// AccountCategoryParams throws here.
		accountcategoryparams = (dynamic)newObject;
		} 

	}
}
