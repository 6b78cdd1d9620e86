/*
 * Wraps an SAPbobsCOM.EmployeeRolesInfo COM object behind the CylaLia DI EmployeeRolesInfo
 * interface. Most properties read and write straight through to the COM object. Token is kept only
 * in the wrapper. UserFields is wrapped on first use and registered for disposal. DisposeImp
 * releases the COM object, after which the forwarding members have no object to call.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeRolesInfo))]
    class EmployeeRolesInfoSap : BaseCOMBridge , CylaLia.BaseLayer.DI.EmployeeRolesInfo
    {   
       SAPbobsCOM.EmployeeRolesInfo employeerolesinfo;
       /// <summary>
       /// The new modifier hides any same-named base member, so code typed as BaseCOMBridge does
       /// not reach this property.
       /// </summary>
       new public SAPbobsCOM.EmployeeRolesInfo OriginalSapObject
       {
          get 
          { return this.employeerolesinfo; }
          private set 
          { this.employeerolesinfo = value;  }
      }
       public EmployeeRolesInfoSap(SAPbobsCOM.EmployeeRolesInfo __employeerolesinfo)
       {
           this.employeerolesinfo = __employeerolesinfo;
       }
       
      
       public int Count
      {
         get { return this.employeerolesinfo.Count; }
      }
       /// <summary>
       /// Stored in the wrapper field only and never passed to the COM object.
       /// </summary>
       public string Token
      {
          get { return token; }
          set { token=value;  }
      }
       public int RoleID
      {
          get { return this.employeerolesinfo.RoleID; }
          set { this.employeerolesinfo.RoleID=value;  }
      }
       public int EmployeeID
      {
          get { return this.employeerolesinfo.EmployeeID; }
          set { this.employeerolesinfo.EmployeeID=value;  }
      }
       public int LineNum
      {
          get { return this.employeerolesinfo.LineNum; }
      }
       string token;
      CylaLia.BaseLayer.DI.UserFields userfields;
public UserFields UserFields  
        {
            get
            {

              // The wrapper is built once and cached. The descriptor's delegate re-reads the live
              // COM property, so disposal can fetch the current value rather than the one wrapped
              // here.
              if (this.userfields == null)  
              {
                var userfieldssap = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(employeerolesinfo.UserFields, this);
                this.userfields = userfieldssap;
                disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.employeerolesinfo.UserFields;}, NameProperty = "UserFields" });
              }  
              return this.userfields;              
            }       
        }
      public void SetCurrentLine(int LineNum)
      {
         this.employeerolesinfo.SetCurrentLine(LineNum);
         // Execute runs only after the COM call returns, and it receives the method name.
         this.Execute(OriginalSapObject, "SetCurrentLine");
      }
      public void Add()
      {
         this.employeerolesinfo.Add();
         this.Execute(OriginalSapObject, "Add");
      }      
      override public void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
      override public object GetOriginalSapObject() 
        {
            return OriginalSapObject;
        }
        override public void SetOriginalSapObject(object newObject) 
        {
            // The dynamic cast is checked at runtime, so an object of another type fails here, not
            // at compile time.
            this.employeerolesinfo = (dynamic)newObject;
        }
    }
}
