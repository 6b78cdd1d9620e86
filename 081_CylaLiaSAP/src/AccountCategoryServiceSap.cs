/*
 * Wraps an SAPbobsCOM AccountCategoryService so callers use the wrapper interfaces instead of raw
 * COM objects. Each call unwraps its argument to the underlying SAP object, invokes the COM
 * service, and wraps any returned object through Wrapper.GetWrapper with this service as parent.
 * Returned objects from the category calls are registered in disposables with a delegate that can
 * repeat the COM call, and those calls then pass their method name to Execute. DisposeImp releases
 * the held COM object and clears the reference.
 */
namespace CylaLia.SAP
{
  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Common;
  using CylaLia.SAP.Wrapper;

  using CylaLia.BaseLayer.DI;

  using System;

  [Wraps(WrapperType = typeof(SAPbobsCOM.AccountCategoryService))]
  internal class AccountCategoryServiceSap : BaseCOMBridge, AccountCategoryService
  {
    private SAPbobsCOM.AccountCategoryService accountcategoryservice;
    /// <summary>
    /// Hides the base member with a typed view of the same field that GetOriginalSapObject returns;
    /// the private setter exists so DisposeImp can null it.
    /// </summary>
    public new SAPbobsCOM.AccountCategoryService OriginalSapObject
    {
      get
      {
        return accountcategoryservice;
      }
      private set
      {
        accountcategoryservice = value;
      }
    }

    public AccountCategoryServiceSap(SAPbobsCOM.AccountCategoryService __accountcategoryservice)
    {
      accountcategoryservice = __accountcategoryservice;
    }
    public string Token
    {
      get;set;
    }


    public object GetDataInterface(AccountCategoryServiceDataInterfaces enumMSDI)
    {
      // The wrapper enum is mapped to the SAP enum by ConvertEnum before the COM call, and the
      // result is wrapped with this service as parent.
      return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((accountcategoryservice.GetDataInterface(
        CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AccountCategoryServiceDataInterfaces>(enumMSDI))), this);
    }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((accountcategoryservice.GetDataInterfaceFromXMLFile(bstrFileName)), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((accountcategoryservice.GetDataInterfaceFromXMLString(bstrXMLString)), this);
        }
        public AccountCategoryParams AddCategory(AccountCategory pIAccountCategory)
        {
            // The argument must be an AccountCategorySap; for null or any other implementation the
            // as-cast yields null and reading OriginalSapObject throws NullReferenceException.
            SAPbobsCOM.AccountCategory _piaccountcategory = (pIAccountCategory as AccountCategorySap).OriginalSapObject;
            var output = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccountCategoryParams>(accountcategoryservice.AddCategory(_piaccountcategory), this);
            // The descriptor pairs the wrapped result with a delegate that, when invoked, issues
            // another AddCategory call with the same captured SAP argument.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = output,
                GetOriginSAPValueMethod = delegate () { return accountcategoryservice.AddCategory(_piaccountcategory); },
                NameMethod = "AddCategory",
            });
            // Execute runs only after the result is wrapped and registered.
            Execute(OriginalSapObject, "AddCategory");
            return output;
        }
        public void UpdateCategory(AccountCategory pIAccountCategory)
        {
            SAPbobsCOM.AccountCategory _piaccountcategory = (pIAccountCategory as AccountCategorySap).OriginalSapObject;
            // UpdateCategory returns nothing, so no wrapper or disposable entry is created.
            accountcategoryservice.UpdateCategory(_piaccountcategory);
            Execute(OriginalSapObject, "UpdateCategory");
        }
        public void DeleteCategory(AccountCategoryParams pIAccountCategoryParams)
        {
            SAPbobsCOM.AccountCategoryParams _piaccountcategoryparams = (pIAccountCategoryParams as AccountCategoryParamsSap).OriginalSapObject;
            accountcategoryservice.DeleteCategory(_piaccountcategoryparams);
            Execute(OriginalSapObject, "DeleteCategory");
        }
        public AccountCategory GetCategory(AccountCategoryParams pIAccountCategoryParams)
        {
            SAPbobsCOM.AccountCategoryParams _piaccountcategoryparams = (pIAccountCategoryParams as AccountCategoryParamsSap).OriginalSapObject;
            // Same unwrap, wrap and register pattern as AddCategory, keyed by the parameters
            // object.
            var output = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccountCategory>(accountcategoryservice.GetCategory(_piaccountcategoryparams), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = output,
                GetOriginSAPValueMethod = delegate () { return accountcategoryservice.GetCategory(_piaccountcategoryparams); },
                NameMethod = "GetCategory",
            });
            Execute(OriginalSapObject, "GetCategory");
            return output;
        }
        public AccountCategoriesParams GetCategoryList()
        {
            // Takes no argument, so there is nothing to unwrap before the COM call.
            var output = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccountCategoriesParams>(accountcategoryservice.GetCategoryList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = output,
                GetOriginSAPValueMethod = delegate () { return accountcategoryservice.GetCategoryList(); },
                NameMethod = "GetCategoryList",
            });
            Execute(OriginalSapObject, "GetCategoryList");
            return output;
        }


    
    public override void DisposeImp()
    {
      // After this the field is null, so any later service call on this instance throws
      // NullReferenceException.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return accountcategoryservice;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // Any object that is not an AccountCategoryService makes this cast throw
      // InvalidCastException.
      accountcategoryservice = (SAPbobsCOM.AccountCategoryService)newObject;
    }
  }
}
