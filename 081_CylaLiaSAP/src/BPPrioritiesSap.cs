/*
 * Wraps an SAP Business One BPPriorities COM object behind the BPPriorities interface, forwarding
 * each property and method to it. Save, load and data-changing calls are followed by Execute with
 * the original object and the method name. GetByKey, Add, Update and Remove run directly when
 * TransactionManager reports a transaction for Token, and otherwise run inside
 * SingleExecutionWithoutTransaction. Browser and UserFields are wrapped on first use and
 * registered in disposables. DisposeImp releases the COM object and leaves the reference null.
 */
namespace CylaLia.SAP
{
  using CylaLia.BaseLayer;
  using CylaLia.BaseLayer.Connection.Transactions;
  using CylaLia.BaseLayer.DI;
  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Wrapper;
  using PostSharp.Patterns.Diagnostics;
  using System;
  using System.Collections.Generic;

  [Wraps(WrapperType = typeof(SAPbobsCOM.BPPriorities))]
  internal class BPPrioritiesSap : BaseCOMBridge, BPPriorities
  {
    /// <summary>
    /// Single reference to the wrapped COM object, read by every member and replaceable through
    /// SetOriginalSapObject.
    /// </summary>
    private SAPbobsCOM.BPPriorities bppriorities;

    [Log]
    public SAPbobsCOM.BPPriorities OriginalSapObject { get { return bppriorities; } private set { bppriorities = value; } }

    [Log]
    public BPPrioritiesSap(SAPbobsCOM.BPPriorities __bppriorities)
    {
      bppriorities = __bppriorities;
    }

    private string _token;

    /// <summary>
    /// Key handed to TransactionManager to find the caller's transaction; it is null until a caller
    /// sets it.
    /// </summary>
    [Log]
    public string Token
    {
      get { return _token; }
      set { _token = value; }
    }

    private DataBrowser browser;

    [Log]
    public DataBrowser Browser
    {
      get
      {
        // The wrapper is built once and cached. The descriptor's delegate reads
        // bppriorities.Browser when it is called, so it follows a COM object swapped in later.
        if (browser == null)
        {
          browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(bppriorities.Browser, this);
          disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return bppriorities.Browser; }, NameProperty = "Browser" });
        }
        return browser;
      }
    }

    private UserFields userfields;

    [Log]
    public UserFields UserFields
    {
      get
      {
        if (userfields == null)
        {
          // Same lazy pattern as Browser: one wrapper per instance, registered under the name
          // "UserFields".
          userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(bppriorities.UserFields, this);
          disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return bppriorities.UserFields; }, NameProperty = "UserFields" });
        }
        return userfields;
      }
    }

    [Log]
    public int Priority
    {
      get { return bppriorities.Priority; }
      set { bppriorities.Priority = value; }
    }

    [Log]
    public string PriorityDescription
    {
      get { return bppriorities.PriorityDescription; }
      set { bppriorities.PriorityDescription = value; }
    }

    [Log]
    public void SaveToFile(string bstrFileName)
    {
      bppriorities.SaveToFile(bstrFileName);
      // Execute runs only after the COM call returns normally.
      Execute(OriginalSapObject, "SaveToFile");
   
    }

    [Log]
    public void SaveXML(ref string pbstrFileName)
    {
      // The file name is passed by reference, so any value the COM call writes back reaches the
      // caller.
      bppriorities.SaveXML(ref pbstrFileName);
      Execute(OriginalSapObject, "SaveXML");      
    }

    [Log]
    public string GetAsXML()
    {
      return bppriorities.GetAsXML();
    }

    [Log]
    public bool GetByKey(int lCode)
    {
      // The lambda in the non-transaction branch captures this local copy of lCode.
      int code = lCode;
      // Inside a transaction the lookup runs as is. Otherwise SingleExecutionWithoutTransaction
      // runs the lookup and Execute together and returns the lambda's bool.
      if (TransactionManager.InTransaction(Token))
      {
        var function = bppriorities.GetByKey(code);
        Execute(this.OriginalSapObject, "GetByKey");
        return function;
      }
      else
        return TransactionManager.SingleExecutionWithoutTransaction(() =>
          {
            var function = bppriorities.GetByKey(code);
            Execute(this.OriginalSapObject, "GetByKey");
            return function;
          }, Token);
    }

    [Log]
    public int Add()
    {
      if (TransactionManager.InTransaction(Token))
      {
        // The int returned by the COM Add is passed back unchanged.
        var res = bppriorities.Add();
        Execute(this.OriginalSapObject, "Add");
        return res;
      }
      else
        return TransactionManager.SingleExecutionWithoutTransaction(() => {var res = bppriorities.Add();
        Execute(this.OriginalSapObject, "Add");
        return res;}, Token);
    }

    [Log]
    public int Update()
    {
      if (TransactionManager.InTransaction(Token))
      {
        var res = bppriorities.Update();
        Execute(this.OriginalSapObject, "Update");
        return res;
      }
      else
        return TransactionManager.SingleExecutionWithoutTransaction(() => {var res = bppriorities.Update();
        Execute(this.OriginalSapObject, "Update");
        return res;}, Token);
    }

    [Log]
    public int Remove()
    {
      if (TransactionManager.InTransaction(Token))
      {
        var res = bppriorities.Remove();
        Execute(this.OriginalSapObject, "Remove");
        return res;
      }
      else
        return TransactionManager.SingleExecutionWithoutTransaction(() => {var res = bppriorities.Remove();
        Execute(this.OriginalSapObject, "Remove");
        return res;}, Token);
    }

    [Log]
    public override void DisposeImp()
    {
      // The COM object is released before the reference is cleared.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
      OriginalSapObject = null;
    }

    [Log]
    public override object GetOriginalSapObject()
    {
      return bppriorities;
    }

    [Log]
    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast converts at runtime, so an object that is not a BPPriorities fails at
      // this assignment.
      bppriorities = (dynamic)newObject;
    }

  }
}
