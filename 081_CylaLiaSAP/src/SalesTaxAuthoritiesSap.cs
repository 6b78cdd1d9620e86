/*
 * Adapts an SAPbobsCOM.SalesTaxAuthorities COM object to the CylaLia SalesTaxAuthorities interface
 * by forwarding each property to the wrapped object. Yes/no fields are mapped between the two
 * BoYesNoEnum types with Wrapper.ConvertEnum. The Browser, UserFields and TaxDefinitions child
 * objects are wrapped on first read and registered in the inherited disposables list. Add,
 * GetByKey and Update check TransactionManager.InTransaction with Token: inside a transaction they
 * call the COM method directly, otherwise they run the same body through
 * SingleExecutionWithoutTransaction. DisposeImp releases the COM object and nulls the field, so
 * the instance must not be used afterwards.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.SalesTaxAuthorities))]
	class SalesTaxAuthoritiesSap : BaseCOMBridge, SalesTaxAuthorities
	{
		/// <summary>
		/// Backing field for OriginalSapObject, read by every property and method;
		/// SetOriginalSapObject replaces it and DisposeImp sets it to null.
		/// </summary>
		SAPbobsCOM.SalesTaxAuthorities salestaxauthorities; 
		/// <summary>
		/// Cached child wrappers stay null until the matching property is first read, then are
		/// reused on every later read.
		/// </summary>
		CylaLia.BaseLayer.DI.DataBrowser browser;
		CylaLia.BaseLayer.DI.UserFields userfields;
		CylaLia.BaseLayer.DI.TaxDefinitions taxdefinitions;
		public SAPbobsCOM.SalesTaxAuthorities OriginalSapObject { get { return salestaxauthorities; } private set { salestaxauthorities = value; } }
		/// <summary>
		/// Passed to every TransactionManager call so the manager can tell which transaction
		/// context this object belongs to; it stays null until Token is set.
		/// </summary>
		string token;
		public SalesTaxAuthoritiesSap(SAPbobsCOM.SalesTaxAuthorities __salestaxauthorities) { salestaxauthorities = __salestaxauthorities;  }

		public string Token { get { return token; } set { token = value;  } }

		public string UseTaxAccount { get { return salestaxauthorities.UseTaxAccount; } set { salestaxauthorities.UseTaxAccount = value;  } }

		public int UserSignature { get { return salestaxauthorities.UserSignature; } }

		public int Type { get { return salestaxauthorities.Type; } set { salestaxauthorities.Type = value;  } }

		public string AOrRTaxAccount { get { return salestaxauthorities.AOrRTaxAccount; } set { salestaxauthorities.AOrRTaxAccount = value;  } }

		public double Rate { get { return salestaxauthorities.Rate; } set { salestaxauthorities.Rate = value;  } }

		public string AOrPTaxAccount { get { return salestaxauthorities.AOrPTaxAccount; } set { salestaxauthorities.AOrPTaxAccount = value;  } }

		public double NonDeductiblePrecent { get { return salestaxauthorities.NonDeductiblePrecent; } set { salestaxauthorities.NonDeductiblePrecent = value;  } }

		public string NonDeductibleAccount { get { return salestaxauthorities.NonDeductibleAccount; } set { salestaxauthorities.NonDeductibleAccount = value;  } }

		public string Name { get { return salestaxauthorities.Name; } set { salestaxauthorities.Name = value;  } }

		public string DeferredTaxAccount { get { return salestaxauthorities.DeferredTaxAccount; } set { salestaxauthorities.DeferredTaxAccount = value;  } }

		public string Code { get { return salestaxauthorities.Code; } set { salestaxauthorities.Code = value;  } }

		/// <summary>
		/// The descriptor's lambda reads salestaxauthorities.Browser when it runs, not when it is
		/// built, so it sees whatever COM object the field holds at that moment, such as one set by
		/// SetOriginalSapObject.
		/// </summary>
		public CylaLia.BaseLayer.DI.DataBrowser Browser { get { if (browser==null){browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(salestaxauthorities.Browser, this); disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => salestaxauthorities.Browser, NameProperty = "Browser" } ); } return browser; } }

		public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields==null){userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salestaxauthorities.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => salestaxauthorities.UserFields, NameProperty = "UserFields" } ); } return userfields; } }

		public double MinTaxableAmount { get { return salestaxauthorities.MinTaxableAmount; } set { salestaxauthorities.MinTaxableAmount = value;  } }

		public double MaxTaxableAmount { get { return salestaxauthorities.MaxTaxableAmount; } set { salestaxauthorities.MaxTaxableAmount = value;  } }

		public double FlatTaxAmount { get { return salestaxauthorities.FlatTaxAmount; } set { salestaxauthorities.FlatTaxAmount = value;  } }

		public CylaLia.BaseLayer.DI.TaxDefinitions TaxDefinitions { get { if (taxdefinitions==null){taxdefinitions = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxDefinitions>(salestaxauthorities.TaxDefinitions, this); disposables.Add(new DisposeDecriptor() { BaseObject = taxdefinitions, GetOriginSAPValueMethod = () => salestaxauthorities.TaxDefinitions, NameProperty = "TaxDefinitions" } ); } return taxdefinitions; } }

		/// <summary>
		/// The getter converts the SAP enum into the CylaLia enum and the setter converts back, so
		/// callers never handle SAPbobsCOM enum types.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum InclInPrice { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxauthorities.InclInPrice); } set { salestaxauthorities.InclInPrice = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);  } }

		public CylaLia.BaseLayer.DI.BoYesNoEnum Exempt { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxauthorities.Exempt); } set { salestaxauthorities.Exempt = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);  } }

		public string APExpAccount { get { return salestaxauthorities.APExpAccount; } set { salestaxauthorities.APExpAccount = value;  } }

		public string ARExpAccount { get { return salestaxauthorities.ARExpAccount; } set { salestaxauthorities.ARExpAccount = value;  } }

		public CylaLia.BaseLayer.DI.BoYesNoEnum InclInGrossRevenue { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxauthorities.InclInGrossRevenue); } set { salestaxauthorities.InclInGrossRevenue = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);  } }

		public int TextCode { get { return salestaxauthorities.TextCode; } set { salestaxauthorities.TextCode = value;  } }

		public double ReverseChargePercent { get { return salestaxauthorities.ReverseChargePercent; } set { salestaxauthorities.ReverseChargePercent = value;  } }

		public string SalesTaxRCMAccount { get { return salestaxauthorities.SalesTaxRCMAccount; } set { salestaxauthorities.SalesTaxRCMAccount = value;  } }

		public string SalesTaxRCMClrAccount { get { return salestaxauthorities.SalesTaxRCMClrAccount; } set { salestaxauthorities.SalesTaxRCMClrAccount = value;  } }

		public CylaLia.BaseLayer.DI.BoYesNoEnum InclInFirstInstallment { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxauthorities.InclInFirstInstallment); } set { salestaxauthorities.InclInFirstInstallment = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);  } }

		public int Add()
		{
			
// Inside an open transaction the COM call runs directly, because the transaction already supplies
// the execution context.
if (TransactionManager.InTransaction(Token))
{
var __result = salestaxauthorities.Add();
Execute(OriginalSapObject, "Add");
return __result;
}
// Execute runs inside the lambda, so it is part of the same single execution as the COM Add; the
// COM int result is returned unchanged.
int result = TransactionManager.SingleExecutionWithoutTransaction<int>(() => { var __result = salestaxauthorities.Add();
Execute(OriginalSapObject, "Add");
return __result;}, Token);
return result;
		}

		/// <summary>
		/// Loads the record identified by the Code and Type pair into the wrapped object; the COM
		/// bool result is returned unchanged.
		/// </summary>
		public bool GetByKey(string Code , int Type)
		{
			
if (TransactionManager.InTransaction(Token))
{
bool __result = salestaxauthorities.GetByKey(Code, Type) ; 
Execute(OriginalSapObject, "GetByKey") ;
return __result;
}
// Same body as the transactional branch, wrapped so TransactionManager controls its execution
// outside a transaction.
bool result = TransactionManager.SingleExecutionWithoutTransaction<bool>(()=>{ bool __result = salestaxauthorities.GetByKey(Code, Type) ; 
Execute(OriginalSapObject, "GetByKey") ;
return __result;}, Token); return result;
		}

		/// <summary>
		/// FileName is passed by ref, so whatever value the COM call leaves in it reaches the
		/// caller; this call does not go through TransactionManager.
		/// </summary>
		public void SaveXML(ref string FileName)
		{
			
salestaxauthorities.SaveXML(ref FileName);
Execute(OriginalSapObject, "SaveXML");
			
		}

		public int Update()
		{
			
// Follows the same two-branch pattern as Add, with Update in place of Add.
if (TransactionManager.InTransaction(Token))
{
var __result = salestaxauthorities.Update();
Execute(OriginalSapObject, "Update");
return __result;
}
int result = TransactionManager.SingleExecutionWithoutTransaction<int>(() => { var __result = salestaxauthorities.Update();
Execute(OriginalSapObject, "Update");
return __result;}, Token);
return result;
		}

		/// <summary>
		/// Unlike the other methods, this one neither checks a transaction nor calls Execute; it
		/// only returns the COM string.
		/// </summary>
		public string GetAsXML()
		{
			
var __result = salestaxauthorities.GetAsXML();
return __result;
			
		}

		/// <summary>
		/// Runs directly on the COM object with no TransactionManager check, then reports the
		/// method name to Execute.
		/// </summary>
		public void SaveToFile(string FileName)
		{
			
salestaxauthorities.SaveToFile(FileName);
Execute(OriginalSapObject, "SaveToFile");
			
		}
		/// <summary>
		/// Releases the COM object through Memory.ReleaseCOMObject, then clears the reference
		/// through the private setter so the released object is not reachable from this wrapper.
		/// </summary>
		public override void DisposeImp()
		{
			
Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject = null;
		}

		/// <summary>
		/// Returns the current field value, which is null after DisposeImp.
		/// </summary>
		public override object GetOriginalSapObject()
		{
			
var __result = salestaxauthorities;
return __result;
		}
		/// <summary>
		/// The cast throws InvalidCastException for any other object type; cached child wrappers
		/// are left as they are.
		/// </summary>
		public override void SetOriginalSapObject(object newObject)
		{
			
salestaxauthorities = (SAPbobsCOM.SalesTaxAuthorities)newObject;
		}
	}
}
