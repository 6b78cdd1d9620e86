/*
 * Wraps a SAPbobsCOM.ActivityStatus COM object behind the ActivityStatus interface, passing
 * property reads and writes straight to it. Add, Update and GetByKey ask
 * TransactionManager.InTransaction about the Token. If it returns true, the COM call runs inline;
 * otherwise the same work goes as a lambda to SingleExecutionWithoutTransaction. After most COM
 * calls, Execute receives the raw object and the method name. The UserFields and Browser wrappers
 * are built on first use and recorded in disposables, and DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;


using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

using System.Diagnostics.CodeAnalysis;

namespace CylaLia.SAP
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Not aplicable")]
  [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Not aplicable")]
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ActivityStatus))]
  [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Add", Justification = "Wrapper of SAP B1 SDK")]
  [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Not aplicable")]
  internal class ActivityStatusSap : BaseCOMBridge, ActivityStatus
  {
    /// <summary>
    /// Every member reads this field at call time, so replacing it through SetOriginalSapObject
    /// redirects all later calls.
    /// </summary>
    private SAPbobsCOM.ActivityStatus activitystatus;
    private string token;
    /// <summary>
    /// Cached child wrappers; both are null until first access.
    /// </summary>
    private UserFields userfields;
    private DataBrowser browser;

    public SAPbobsCOM.ActivityStatus OriginalSapObject
    {
      get
      {
        return activitystatus;
      }

      private set
      {
        activitystatus = value;
      }
    }
    /// <summary>
    /// Only the COM object is stored here; Token stays null until set and the child wrappers are
    /// built on demand.
    /// </summary>
    public ActivityStatusSap(SAPbobsCOM.ActivityStatus __activitystatus)
    {
      activitystatus = __activitystatus;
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

    public string StatusDescription
    {
      get
      {
        return activitystatus.StatusDescription;
      }

      set
      {
        activitystatus.StatusDescription = value;
      }
    }

    public int StatusId
    {
      get
      {
        return activitystatus.StatusId;
      }
    }

    public string StatusName
    {
      get
      {
        return activitystatus.StatusName;
      }

      set
      {
        activitystatus.StatusName = value;
      }
    }

    public UserFields UserFields
    {
      get
      {
        // The first access builds the wrapper with this as parent and registers a descriptor whose
        // lambda rereads activitystatus.UserFields when invoked; later accesses return the cached
        // wrapper even if the COM object has since been swapped.
        if (userfields == null)
        {
          userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(activitystatus.UserFields, this);
          disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => activitystatus.UserFields, NameProperty = "UserFields" });
        }

        return userfields;
      }
    }
    public DataBrowser Browser
    {
      get
      {
        // Same lazy build-and-register pattern as UserFields, under the name "Browser".
        if (browser == null)
        {
          browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(activitystatus.Browser, this);
          disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => activitystatus.Browser, NameProperty = "Browser" });
        }

        return browser;
      }
    }
    public int Add()
    {
      int result;
      // Both branches yield the integer from AddCore: the first returns it directly, the second
      // takes it back as the delegate's return value.
      if (TransactionManager.InTransaction(Token))
      {
        int added = AddCore();
        return added;
      }
      else
      {
        result = TransactionManager.SingleExecutionWithoutTransaction(() =>
        {
          int added = AddCore();
          return added;
        }, Token);

      }

      return result;
    }

    public bool GetByKey(int ActivityID)
    {
      bool result;
      if (TransactionManager.InTransaction(Token))
      {
        // The lookup result is captured before Execute runs and is returned afterwards.
        bool found = activitystatus.GetByKey(ActivityID);
        Execute(OriginalSapObject, "GetByKey");
        return found;
      }
      else
      {
        result = TransactionManager.SingleExecutionWithoutTransaction(() =>
        {
          bool found = activitystatus.GetByKey(ActivityID);
          Execute(OriginalSapObject, "GetByKey");
          return found;
        }, Token);

      }

      return result;
    }

    public void SaveXML(ref string FileName)
    {

      // FileName is passed by ref, so any value the COM call writes back reaches the caller; no
      // transaction check is made here.
      activitystatus.SaveXML(ref FileName);
      Execute(OriginalSapObject, "SaveXML");

    }

    public int Update()
    {
      int result;
      if (TransactionManager.InTransaction(Token))
      {
        int updated = UpdateCore();
        return updated;
      }
      else
      {
        result = TransactionManager.SingleExecutionWithoutTransaction(() =>
        {
          int updated = UpdateCore();
          return updated;
        }, Token);

      }

      return result;
    }

    public string GetAsXML()
    {
      string xml;

      // Returns the COM result without calling Execute.
      xml = activitystatus.GetAsXML();

      return xml;
    }

    public void SaveToFile(string FileName)
    {

      activitystatus.SaveToFile(FileName);
      Execute(OriginalSapObject, "SaveToFile");

    }

    public override void DisposeImp()
    {

      // After this the field is null, so any later member that touches activitystatus throws
      // NullReferenceException.
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      object result;

      result = activitystatus;

      return result;
    }

    public override void SetOriginalSapObject(object newObject)
    {

      // The dynamic conversion is checked at runtime, so an object of the wrong type fails here
      // rather than at compile time.
      activitystatus = (dynamic)newObject;

    }

    private int AddCore()
    {
      // Shared by both Add branches so the COM call and Execute happen the same way inside or
      // outside a transaction.
      int result = activitystatus.Add();
      Execute(OriginalSapObject, "Add");
      return result;
    }

    private int UpdateCore()
    {
      // Same role for Update: the SDK's integer result is returned unchanged after Execute.
      int result = activitystatus.Update();
      Execute(OriginalSapObject, "Update");
      return result;
    }
  }
}
