/*
 * Wraps an SAP Business One DI API deduction tax group COM object behind the BaseLayer
 * DeductionTaxGroups interface. Scalar properties read and write the wrapped object directly, and
 * GroupCode converts its enum between the two type systems. Browser and UserFields are wrapped on
 * first access and registered in the base class's disposables list. GetByKey, Add and Update each
 * run the SAP call and then pass the object and method name to the base Execute. DisposeImp
 * releases the COM object.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using Microsoft.CSharp.RuntimeBinder;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DeductionTaxGroups))]
	internal class DeductionTaxGroupsSap:BaseCOMBridge, CylaLia.BaseLayer.DI.DeductionTaxGroups
	{
		private SAPbobsCOM.DeductionTaxGroups deductiontaxgroups;
		private string kyy;
		private CylaLia.BaseLayer.DI.DataBrowser browser;
		private CylaLia.BaseLayer.DI.UserFields userfields;

		public SAPbobsCOM.DeductionTaxGroups OriginalSapObject { get { return deductiontaxgroups;  } private set  {deductiontaxgroups = value;}}
        public DeductionTaxGroupsSap(SAPbobsCOM.DeductionTaxGroups __deductiontaxgroups){ deductiontaxgroups = __deductiontaxgroups;}
					/// <summary>
					/// Token is the key TransactionManager uses to decide whether a transaction is
					/// open, so it should be set before GetByKey, Add or Update.
					/// </summary>
					public string Token{get{return kyy;} set {kyy=value;}}
		/// <summary>
		/// The wrapper is built once and cached; the descriptor stores a lambda that reads
		/// deductiontaxgroups.Browser when it is called, not the value captured here.
		/// </summary>
		public CylaLia.BaseLayer.DI.DataBrowser Browser{get {if (browser == null) {browser= Wrapper.Wrapper.GetWrapper(deductiontaxgroups.Browser, this); disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return deductiontaxgroups.Browser; }, NameProperty = "Browser" });};return browser;}}
		public CylaLia.BaseLayer.DI.UserFields UserFields{get {if (userfields == null) {userfields= Wrapper.Wrapper.GetWrapper(deductiontaxgroups.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return deductiontaxgroups.UserFields; }, NameProperty = "UserFields" });};return userfields;}}
		/// <summary>
		/// GroupKey has no setter; the key is chosen by passing it to GetByKey.
		/// </summary>
		public int GroupKey { get { return deductiontaxgroups.GroupKey;  } }
		/// <summary>
		/// Both directions go through ConvertEnum, so each SAP member needs a matching BaseLayer
		/// member.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoDeductionTaxGroupCodeEnum GroupCode { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDeductionTaxGroupCodeEnum>(deductiontaxgroups.GroupCode);  }set {deductiontaxgroups.GroupCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDeductionTaxGroupCodeEnum>(value);} }
		public string GroupName { get { return deductiontaxgroups.GroupName;  }set {deductiontaxgroups.GroupName = value;} }
		public Double MaxRedin { get { return deductiontaxgroups.MaxRedin;  }set {deductiontaxgroups.MaxRedin = value;} }
		public string GroupExtendedCode { get { return deductiontaxgroups.GroupExtendedCode;  }set {deductiontaxgroups.GroupExtendedCode = value;} }
		public void SaveToFile(string bstrFileName)
		{
			deductiontaxgroups.SaveToFile(bstrFileName);
			Execute(OriginalSapObject, "SaveToFile");
		}
		public void SaveXML(ref string pbstrFileName)
		{
			deductiontaxgroups.SaveXML(ref pbstrFileName);
			Execute(OriginalSapObject, "SaveXML");
		}
		public string GetAsXML()
		{
			try {var returnValue =  deductiontaxgroups.GetAsXML(); return returnValue;} catch (Exception e) {throw;}
		}
		public bool GetByKey(int lGroupKey)
		{
			// If InTransaction(Token) is true, the lookup runs inline; otherwise it runs inside
			// SingleExecutionWithoutTransaction under the same token.
			try
			{ return TransactionManager.InTransaction(Token) ? ExecuteGetByKey(lGroupKey): TransactionManager.SingleExecutionWithoutTransaction(()=>ExecuteGetByKey(lGroupKey), Token);}
			catch (Exception e){ throw; }
		}
		/// <summary>
		/// Execute runs even when SAP returns false for a missing key, and the bool is returned
		/// unchanged.
		/// </summary>
		private bool ExecuteGetByKey(int lGroupKey){bool returnValue= deductiontaxgroups.GetByKey(lGroupKey);Execute(OriginalSapObject, "GetByKey"); return returnValue;}
		public int Add()
		{
			try { return TransactionManager.InTransaction(Token) ? ExecuteAdd(): TransactionManager.SingleExecutionWithoutTransaction(()=>ExecuteAdd(), Token);}
			catch (Exception e){ throw; }
		}
		/// <summary>
		/// The integer SAP result code is returned as is, so callers must check it themselves.
		/// </summary>
		private int ExecuteAdd(){int returnValue= deductiontaxgroups.Add();Execute(OriginalSapObject, "Add");return returnValue;}
		public int Update()
		{
			try { return TransactionManager.InTransaction(Token) ? ExecuteUpdate(): TransactionManager.SingleExecutionWithoutTransaction(()=>ExecuteUpdate(), Token);}
			catch (Exception e){ throw; }
		}
		private int ExecuteUpdate(){int returnValue= deductiontaxgroups.Update();Execute(OriginalSapObject, "Update");return returnValue;}
				public override void DisposeImp()
		{
			// The field is cleared after release, so any later property access throws
			// NullReferenceException.
			try { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;}
			catch (Exception e) {throw;}
		}
		public override object GetOriginalSapObject() {
			try { return this.deductiontaxgroups;}
			catch (Exception e) {throw;}
		}
		public override void SetOriginalSapObject(object newObject) {
			// The dynamic conversion is checked at run time, and an object of another type makes
			// it throw.
			try { this.deductiontaxgroups = (dynamic)newObject;}
			catch (Exception e) {throw;}
		}
	}
}
