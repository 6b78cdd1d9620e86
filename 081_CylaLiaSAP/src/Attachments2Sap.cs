/*
 * Wraps an SAPbobsCOM.Attachments2 COM object and forwards each member to it. The child objects
 * Browser, UserFields and Lines are wrapped on first access, cached, and registered in the
 * inherited disposables list. GetByKey, Add and Update run directly when TransactionManager
 * reports an open transaction for Token, and otherwise go through
 * SingleExecutionWithoutTransaction with that Token. Most forwarded calls then pass the raw object
 * and method name to Execute.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer;
	using CylaLia.BaseLayer.Connection.Transactions;
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Common;
	using CylaLia.SAP.Wrapper;
	using System;
	using PostSharp.Patterns.Diagnostics;
	
	[Wraps(WrapperType=typeof(SAPbobsCOM.Attachments2))]
	[Log("detailed")]
	internal class Attachments2Sap : BaseCOMBridge, Attachments2, IDisposable, IBaseSap
	{
		/// <summary>
		/// Raw COM object that every member reads; SetOriginalSapObject replaces it and DisposeImp
		/// sets it to null.
		/// </summary>
		private SAPbobsCOM.Attachments2 attachments2;
		public SAPbobsCOM.Attachments2 OriginalSapObject
		{
			get
			{
				return this.attachments2;
			}
			private set
			{
				this.attachments2 = value;
			}
		}
		public Attachments2Sap(SAPbobsCOM.Attachments2 __attachments2)
		{
			this.attachments2 = __attachments2;
		}
		private string token;
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}
		private DataBrowser browser;
		public DataBrowser Browser
		{
			get
			{
				if (this.browser == null)
				{
					// Created once and cached, so later reads return the same wrapper instead of
					// wrapping the COM property again.
					this.browser = Wrapper.Wrapper.GetWrapper(this.attachments2.Browser, this);
					// The lambda reads this.attachments2 when it is called, so it sees an object
					// set later by SetOriginalSapObject rather than the one present at
					// registration.
					this.disposables.Add(new DisposeDecriptor {BaseObject=this.browser, GetOriginSAPValueMethod=() => this.attachments2.Browser, NameProperty="Browser"});
				}
				return this.browser;
			}
		}
		private UserFields userfields;
		public UserFields UserFields
		{
			get
			{
				if (this.userfields == null)
				{
					this.userfields = Wrapper.Wrapper.GetWrapper(this.attachments2.UserFields, this);
					this.disposables.Add(new DisposeDecriptor {BaseObject=this.userfields, GetOriginSAPValueMethod=() => this.attachments2.UserFields, NameProperty="UserFields"});
				}
				return this.userfields;
			}
		}
		public int AbsoluteEntry
		{
			get
			{
				return this.attachments2.AbsoluteEntry;
			}
		}
		private Attachments2_Lines lines;
		public Attachments2_Lines Lines
		{
			get
			{
				if (this.lines == null)
				{
					this.lines = Wrapper.Wrapper.GetWrapper(this.attachments2.Lines, this);
					this.disposables.Add(new DisposeDecriptor {BaseObject=this.lines, GetOriginSAPValueMethod=() => this.attachments2.Lines, NameProperty="Lines"});
				}
				return this.lines;
			}
		}
		public void SaveToFile(string bstrFileName)
		{
			this.attachments2.SaveToFile(bstrFileName);
			// Unlike GetByKey, Add and Update, this call does not go through TransactionManager.
			Execute(this.OriginalSapObject, "SaveToFile");
		}
		public void SaveXML(ref string pbstrFileName)
		{
			this.attachments2.SaveXML(ref pbstrFileName);
			Execute(this.OriginalSapObject, "SaveXML");
		}
		/// <summary>
		/// Unlike the other forwarded calls, this returns the XML without calling Execute.
		/// </summary>
		public string GetAsXML()
		{
			return this.attachments2.GetAsXML();
		}
		public bool GetByKey(int lAbsoluteEntry)
		{
			// Inside an open transaction the call runs in place so it joins that transaction.
			if (TransactionManager.InTransaction(this.Token)) {
				bool __retValue = this.attachments2.GetByKey(lAbsoluteEntry);
				Execute(this.OriginalSapObject, "GetByKey");
				return __retValue;
			}
			// With no open transaction for Token, the same call and Execute run as one unit and
			// its result is returned.
			return TransactionManager.SingleExecutionWithoutTransaction<bool>(() => {
				bool __retValue = this.attachments2.GetByKey(lAbsoluteEntry);
				Execute(this.OriginalSapObject, "GetByKey");
				return __retValue;
			}, this.Token);
		}
		/// <summary>
		/// Returns the int result from the SAP Add call unchanged to the caller.
		/// </summary>
		public int Add()
		{
			if (TransactionManager.InTransaction(this.Token)) {
				int __retValue = this.attachments2.Add();
				Execute(this.OriginalSapObject, "Add");
				return __retValue;
			}
			return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
				int __retValue = this.attachments2.Add();
				Execute(this.OriginalSapObject, "Add");
				return __retValue;
			}, this.Token);
		}
		public int Update()
		{
			if (TransactionManager.InTransaction(this.Token)) {
				int __retValue = this.attachments2.Update();
				Execute(this.OriginalSapObject, "Update");
				return __retValue;
			}
			return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
				int __retValue = this.attachments2.Update();
				Execute(this.OriginalSapObject, "Update");
				return __retValue;
			}, this.Token);
		}
		public override void DisposeImp()
		{
			// The COM object is released before the field is cleared, because the release needs
			// the reference.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.attachments2;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion to SAPbobsCOM.Attachments2 is resolved at run time, not at
			// compile time.
			this.attachments2 = (dynamic)newObject;
		}
	}
}
