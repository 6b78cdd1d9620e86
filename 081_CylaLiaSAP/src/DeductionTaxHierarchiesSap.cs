/*
 * Wraps a SAPbobsCOM.DeductionTaxHierarchies COM object behind the BaseLayer.DI interface. Scalar
 * properties read and write the COM object directly. Browser, UserFields and Lines are wrapped on
 * first access, cached, and recorded in disposables. Add, Update and GetByKey call the COM method
 * and then Execute with the operation name. They run inline when Token's transaction is open,
 * otherwise through SingleExecutionWithoutTransaction. DisposeImp releases the COM object and
 * clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DeductionTaxHierarchies))]
internal  class DeductionTaxHierarchiesSap : BaseCOMBridge, BaseLayer.DI.DeductionTaxHierarchies, IDisposable, BaseLayer.IBaseSap
{private SAPbobsCOM.DeductionTaxHierarchies deductiontaxhierarchies;
/// <summary>
/// Passed to TransactionManager by GetByKey, Add and Update to look up whether a transaction is
/// open for this caller.
/// </summary>
private string token;
private BaseLayer.DI.DataBrowser browser;
private BaseLayer.DI.UserFields userfields;
private BaseLayer.DI.DeductionTaxHierarchies_Lines lines;
public SAPbobsCOM.DeductionTaxHierarchies OriginalSapObject{ get{
 return deductiontaxhierarchies;
}

 private set
{
deductiontaxhierarchies = value;
}

 } public DeductionTaxHierarchiesSap(SAPbobsCOM.DeductionTaxHierarchies __deductiontaxhierarchies)
{
deductiontaxhierarchies = __deductiontaxhierarchies;
}

public string Token

{ get{
 return token;
}

 set
{
token = value;
}

 }

public BaseLayer.DI.DataBrowser Browser{ get{
// The null check builds the child wrapper once per instance, so later reads return the same cached
// wrapper.
if (browser == null)
{
browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(deductiontaxhierarchies.Browser,this);
// The descriptor pairs the cached wrapper with a delegate that re-reads the live COM property,
// under the name "Browser".
disposables.Add(new DisposeDecriptor() {BaseObject=browser,GetOriginSAPValueMethod=()=>deductiontaxhierarchies.Browser,NameProperty="Browser" });
}
 return browser;
}

 }

public BaseLayer.DI.UserFields UserFields{ get{
if (userfields == null)
{
userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(deductiontaxhierarchies.UserFields,this);
disposables.Add(new DisposeDecriptor() {BaseObject=userfields,GetOriginSAPValueMethod=()=>deductiontaxhierarchies.UserFields,NameProperty="UserFields" });
}
 return userfields;
}

 }

public int AbsEntry{ get{
return deductiontaxhierarchies.AbsEntry;
}

 }

public string BPCode{ get{
return deductiontaxhierarchies.BPCode;
}

set
{
deductiontaxhierarchies.BPCode = value;
}

 }

public string HierarchyCode{ get{
return deductiontaxhierarchies.HierarchyCode;
}

set
{
deductiontaxhierarchies.HierarchyCode = value;
}

 }

public string HierarchyName{ get{
return deductiontaxhierarchies.HierarchyName;
}

set
{
deductiontaxhierarchies.HierarchyName = value;
}

 }

public DateTime ValidFrom{ get{
return deductiontaxhierarchies.ValidFrom;
}

set
{
deductiontaxhierarchies.ValidFrom = value;
}

 }

public DateTime ValidUntil{ get{
return deductiontaxhierarchies.ValidUntil;
}

set
{
deductiontaxhierarchies.ValidUntil = value;
}

 }

public BaseLayer.DI.DeductionTaxHierarchies_Lines Lines{ get{
if (lines == null)
{
// The wrapper is created with this instance as its parent, in the same way as Browser and
// UserFields.
lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeductionTaxHierarchies_Lines>(deductiontaxhierarchies.Lines,this);
disposables.Add(new DisposeDecriptor() {BaseObject=lines,GetOriginSAPValueMethod=()=>deductiontaxhierarchies.Lines,NameProperty="Lines" });
}
 return lines;
}

 }

public double DeductionPercent{ get{
return deductiontaxhierarchies.DeductionPercent;
}

set
{
deductiontaxhierarchies.DeductionPercent = value;
}

 }

public double MaximumTotal{ get{
return deductiontaxhierarchies.MaximumTotal;
}

set
{
deductiontaxhierarchies.MaximumTotal = value;
}

 }

public DateTime LastUpdated{ get{
return deductiontaxhierarchies.LastUpdated;
}

 }

public void SaveToFile(string bstrFileName)
{
deductiontaxhierarchies.SaveToFile(bstrFileName);
// Execute runs only after the COM call returns, with the wrapped object and the method name.
Execute(OriginalSapObject, "SaveToFile");
}

public void SaveXML(ref string pbstrFileName)
{
deductiontaxhierarchies.SaveXML(ref pbstrFileName);
Execute(OriginalSapObject, "SaveXML");
}

public string GetAsXML()
{

return deductiontaxhierarchies.GetAsXML();
}

public bool GetByKey(int lAbsEntry)
{
// The parameter is copied into a local that the lambda below captures, so the deferred call uses
// this exact key.
var absEntry = lAbsEntry;
Func<bool> getByKey=()=>{
bool result;
result = deductiontaxhierarchies.GetByKey(absEntry);
Execute(OriginalSapObject, "GetByKey");
return result;
};

// Inside an open transaction the lookup runs immediately. Otherwise it is handed, with Token, to
// SingleExecutionWithoutTransaction, whose bool result is returned.
if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
return getByKey();
return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(getByKey,Token);
}

public int Add()
{

Func<int> add=AddCore;

if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
return add();
return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(add,Token);
}

private int AddCore()
{
int result;
// The DI API return code is passed back unchanged; it is 0 on success.
result = deductiontaxhierarchies.Add();
Execute(OriginalSapObject, "Add");
return result;
}

public int Update()
{

Func<int> update=UpdateCore;

// Same dispatch as Add: run inline within an open transaction, else through
// SingleExecutionWithoutTransaction.
if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
return update();
return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(update,Token);
}

private int UpdateCore()
{
int result;
result = deductiontaxhierarchies.Update();
Execute(OriginalSapObject, "Update");
return result;
}

public override void DisposeImp()
{
// The COM reference is released before the field is nulled, so GetOriginalSapObject returns null
// afterward.
CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject = null;
}

public override object GetOriginalSapObject()
{
return deductiontaxhierarchies;
}

public override void SetOriginalSapObject(object newObject)
{
// The cast throws InvalidCastException for any other type. Cached child wrappers are not rebuilt
// here.
deductiontaxhierarchies=(SAPbobsCOM.DeductionTaxHierarchies)newObject;
}

}
}
