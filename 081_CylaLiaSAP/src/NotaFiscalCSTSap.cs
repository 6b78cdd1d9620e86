/*
 * Wraps an SAPbobsCOM.NotaFiscalCST COM object behind the CylaLia.BaseLayer.DI.NotaFiscalCST
 * interface. Most properties read and write straight through to the COM object. UserFields and
 * Browser are wrapped on first use, cached, and registered in disposables. Add, Update, Remove and
 * GetByKey check whether Token is inside a transaction and otherwise run through
 * TransactionManager.SingleExecutionWithoutTransaction. DisposeImp releases the COM object and
 * clears the reference.
 */
using System;
using System.Collections.Generic;

using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.NotaFiscalCST))]
    class NotaFiscalCSTSap : BaseCOMBridge,
          CylaLia.BaseLayer.DI.NotaFiscalCST
     {
        #region Fields
		
		#region private fields
		/// <summary>
		/// Every pass-through member uses this reference, so after DisposeImp sets it to null they
		/// throw NullReferenceException until SetOriginalSapObject supplies a new object.
		/// </summary>
		private SAPbobsCOM.NotaFiscalCST  @notafiscalcst;
		/// <summary>
		/// Passed to TransactionManager to decide which path Add, Update, Remove and GetByKey take.
		/// </summary>
		private string @token;
		private CylaLia.BaseLayer.DI.UserFields @userfields;
		private CylaLia.BaseLayer.DI.DataBrowser @browser;
		#endregion
		#endregion
		
		#region Constructors
		public NotaFiscalCSTSap(SAPbobsCOM.NotaFiscalCST @__notafiscalcst)
		{
			this.@notafiscalcst = @__notafiscalcst;
		}
		#endregion
		
		#region Getter And Setters
		public string Token
		{
			get { return @token; }
			set { @token = value; }
		}
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get 
			{
				// Built only on the first read; later reads return the cached wrapper. The
				// descriptor's lambda gives the registry a way to re-read the COM property rather
				// than holding the raw value.
				if (@userfields == null)
				{
					@userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(@notafiscalcst.@UserFields, this);
					disposables.Add(new DisposeDecriptor { BaseObject = @userfields, GetOriginSAPValueMethod = () => @notafiscalcst.@UserFields, NameProperty = "UserFields" });
				}
				return @userfields; 
			}
		}
		public string Code
		{
			get { return @notafiscalcst.@Code; }
			set { @notafiscalcst.@Code = value; }
		}
		public string Situation
		{
			get { return @notafiscalcst.@Situation; }
			set { @notafiscalcst.@Situation = value; }
		}
		public CylaLia.BaseLayer.DI.DataBrowser Browser
		{
			get 
			{
				// Same lazy pattern as UserFields: one wrapper per instance, registered once.
				if (@browser == null)
				{
					@browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(@notafiscalcst.@Browser, this);
					disposables.Add(new DisposeDecriptor { BaseObject = @browser, GetOriginSAPValueMethod = () => @notafiscalcst.@Browser, NameProperty = "Browser" });
				}
				return @browser; 
			}
		}
		public int TaxCategory
		{
			get { return @notafiscalcst.@TaxCategory; }
			set { @notafiscalcst.@TaxCategory = value; }
		}
		public string CSTCodeOutgoing
		{
			get { return @notafiscalcst.@CSTCodeOutgoing; }
			set { @notafiscalcst.@CSTCodeOutgoing = value; }
		}
		public string DescriptionOutgoing
		{
			get { return @notafiscalcst.@DescriptionOutgoing; }
			set { @notafiscalcst.@DescriptionOutgoing = value; }
		}
		#endregion
		#region Methods
		public int Add()
		{
			// Inside a transaction, the COM call runs directly so it joins that transaction.
			// Execute is called with the method name only after the COM call has returned its
			// result.
			if(TransactionManager.InTransaction(this.Token)) {
			int @result =  @notafiscalcst.Add();
			Execute(this.OriginalSapObject, "Add");
			return @result; 
			}
			else
			{
				// With no transaction, the same two steps run as a single execution through
				// TransactionManager, and its return value is passed back.
				return TransactionManager.SingleExecutionWithoutTransaction(() =>
				{
					int @result =  @notafiscalcst.Add();
					Execute(this.OriginalSapObject, "Add");
					return @result; 
				}, this.Token);
			}
		}

        public int Update()
		{
			if(TransactionManager.InTransaction(this.Token)) {
			int @result =  @notafiscalcst.Update();
			Execute(this.OriginalSapObject, "Update");
			return @result; 
			}
			else
			{
				return TransactionManager.SingleExecutionWithoutTransaction(() =>
				{
					int @result =  @notafiscalcst.Update();
					Execute(this.OriginalSapObject, "Update");
					return @result; 
				}, this.Token);
			}
		}

        public int Remove()
		{
			if(TransactionManager.InTransaction(this.Token)) {
			int @result =  @notafiscalcst.Remove();
			Execute(this.OriginalSapObject, "Remove");
			return @result; 
			}
			else
			{
				return TransactionManager.SingleExecutionWithoutTransaction(() =>
				{
					int @result =  @notafiscalcst.Remove();
					Execute(this.OriginalSapObject, "Remove");
					return @result; 
				}, this.Token);
			}
		}

        /// <summary>
        /// Returns the COM lookup's bool. False is passed back unchanged rather than raised as an
        /// error.
        /// </summary>
        public bool GetByKey(int @ID)
		{
			if(TransactionManager.InTransaction(this.Token)) {
			bool @result =  @notafiscalcst.GetByKey(@ID);
			Execute(this.OriginalSapObject, "GetByKey");
			return @result; 
			}
			else
			{
				return TransactionManager.SingleExecutionWithoutTransaction(() =>
				{
					bool @result =  @notafiscalcst.GetByKey(@ID);
					Execute(this.OriginalSapObject, "GetByKey");
					return @result; 
				}, this.Token);
			}
		}

        /// <summary>
        /// Unlike the other methods, this neither consults TransactionManager nor calls Execute.
        /// </summary>
        public string GetAsXML()
		{
			string @result =  @notafiscalcst.GetAsXML();
			; return @result; 
		}

        public void SaveXML(ref string @FileName)
		{
			 // FileName is passed by reference, so the COM method can write a value back into the
			 // caller's variable.
			 @notafiscalcst.SaveXML(ref @FileName);
			Execute(this.OriginalSapObject, "SaveXML");
			; 
		}

        public void SaveToFile(string @FileName)
		{
			 @notafiscalcst.SaveToFile(@FileName);
			Execute(this.OriginalSapObject, "SaveToFile");
			; 
		}

        #endregion
		
        #region Interface Methods
        #region IBaseSap Members
		public override void DisposeImp()
		{
			// The object is released before the reference is cleared. Reversing the order would
			// pass null to ReleaseCOMObject.
			CylaLia.SAP.Common.Memory.@ReleaseCOMObject(OriginalSapObject);
			@OriginalSapObject = null;
		}

        public SAPbobsCOM.NotaFiscalCST	OriginalSapObject
        {
			get {return @notafiscalcst; }
			private set { @notafiscalcst = value; }
        }
        
        public override object GetOriginalSapObject()
        {
            return this.@notafiscalcst;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException if newObject is of another type. A null
            // value is accepted and leaves the wrapper in the same state as after disposal.
            this.@notafiscalcst = (SAPbobsCOM.NotaFiscalCST)newObject;
        }
        #endregion
        #endregion
     }
}
