/*
 * Wraps a COM SalesStages object behind the BaseLayer SalesStages interface. Scalar properties
 * pass straight through, and yes/no values are converted between the two BoYesNoEnum types.
 * Browser and UserFields are wrapped lazily and registered in the inherited disposables list, each
 * with a delegate that re-reads the live COM property. Add, Update and GetByKey run directly when
 * TransactionManager reports a transaction for Token; otherwise they run inside
 * SingleExecutionWithoutTransaction. The base class reaches the COM object through the overridden
 * get and set methods, and DisposeImp releases it.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.SalesStages))]
	internal class SalesStagesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesStages, IDisposable, IBaseSap
	{
		/// <summary>
		/// Every member delegates to this COM object. It is null after DisposeImp.
		/// </summary>
		private SAPbobsCOM.SalesStages salesstages;
		private string token;
		/// <summary>
		/// Both wrapper fields stay null until their property is first read, then stay cached.
		/// </summary>
		private CylaLia.BaseLayer.DI.DataBrowser browser;
		private CylaLia.BaseLayer.DI.UserFields userfields;
		public SAPbobsCOM.SalesStages OriginalSapObject
		{
			get
			{
				return this.salesstages;
			}
			private set
			{
				this.salesstages = value;
			}
			
		}
		public SalesStagesSap(SAPbobsCOM.SalesStages __salesstages)
		{
			this.salesstages = __salesstages;
		}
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
		public CylaLia.BaseLayer.DI.DataBrowser Browser
		{
			get
			{
				if (this.browser == null)
				{
					this.browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(this.salesstages.Browser,this);
					// The delegate reads salesstages.Browser when it is invoked, not when it is
					// created, so it sees the object that is current after SetOriginalSapObject
					// swaps it.
					this.disposables.Add(new DisposeDecriptor
					{
						BaseObject = this.browser,
						GetOriginSAPValueMethod = (() => 
						{ 
							return this.salesstages.Browser;
						}),
						NameProperty = "Browser"
					});
				}
				return this.browser;
			}
		}
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				if (this.userfields == null)
				{
					this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.salesstages.UserFields,this);
					this.disposables.Add(new DisposeDecriptor
					{
						BaseObject = this.userfields,
						GetOriginSAPValueMethod = (() => 
						{ 
							return this.salesstages.UserFields;
						}),
						NameProperty = "UserFields"
					});
				}
				return this.userfields;
			}
		}
		/// <summary>
		/// Only a getter is exposed, so callers cannot assign the sequence number through this
		/// wrapper.
		/// </summary>
		public int SequenceNo
		{
			get
			{
				return this.salesstages.SequenceNo;
			}
		}
		public string Name
		{
			get
			{
				return this.salesstages.Name;
			}
			set
			{
				this.salesstages.Name = value;
			}
			
		}
		public int Stageno
		{
			get
			{
				return this.salesstages.Stageno;
			}
			set
			{
				this.salesstages.Stageno = value;
			}
			
		}
		public double ClosingPercentage
		{
			get
			{
				return this.salesstages.ClosingPercentage;
			}
			set
			{
				this.salesstages.ClosingPercentage = value;
			}
			
		}
		public CylaLia.BaseLayer.DI.BoYesNoEnum Cancelled
		{
			get
			{
				// ConvertEnum maps in both directions; the getter converts to the BaseLayer enum
				// and the setter converts back to the COM enum.
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.salesstages.Cancelled);
			}
			set
			{
				this.salesstages.Cancelled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
			
		}
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsSales
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.salesstages.IsSales);
			}
			set
			{
				this.salesstages.IsSales = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
			
		}
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsPurchasing
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.salesstages.IsPurchasing);
			}
			set
			{
				this.salesstages.IsPurchasing = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
			
		}
		public void SaveToFile(string bstrFileName)
		{
			this.salesstages.SaveToFile(bstrFileName);
			// Execute runs only after the COM call returns, receiving the wrapped object and the
			// operation name.
			this.Execute(this.OriginalSapObject,"SaveToFile");
		}
		public void SaveXML(ref string pbstrFileName)
		{
			this.salesstages.SaveXML(ref pbstrFileName);
			this.Execute(this.OriginalSapObject,"SaveXML");
		}
		public string GetAsXML()
		{
			return this.salesstages.GetAsXML();
		}
		public bool GetByKey(int lNum)
		{
			int num = lNum;
			// With an open transaction for this token the lookup runs at once. Otherwise the same
			// body runs through SingleExecutionWithoutTransaction, and its bool is returned
			// unchanged.
			if (TransactionManager.InTransaction(this.Token))
			{
				bool result = this.salesstages.GetByKey(num);
				this.Execute(this.OriginalSapObject, "GetByKey");
				return result;
			}
			return TransactionManager.SingleExecutionWithoutTransaction<bool>(delegate 
			{
				bool result = this.salesstages.GetByKey(num);
				this.Execute(this.OriginalSapObject, "GetByKey");
				return result;
			}, this.Token);
		}
		public int Add()
		{
			if (TransactionManager.InTransaction(this.Token))
			{
				// The COM int result is returned as is. Execute is called whatever that code is,
				// as long as Add does not throw.
				int result = this.salesstages.Add();
				this.Execute(this.OriginalSapObject,"Add");
				return result;
			}
			return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
			{
				int result = this.salesstages.Add();
				this.Execute(this.OriginalSapObject,"Add");
				return result;
			}, this.Token);
		}
		public int Update()
		{
			if (TransactionManager.InTransaction(this.Token))
			{
				int result = this.salesstages.Update();
				this.Execute(this.OriginalSapObject,"Update");
				return result;
			}
			return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
			{
				int result = this.salesstages.Update();
				this.Execute(this.OriginalSapObject,"Update");
				return result;
			}, this.Token);
		}
		public override void DisposeImp()
		{
			// After this, any property or method that touches salesstages would dereference null.
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.salesstages;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object of the wrong type
			// fails here rather than at compile time.
			this.salesstages = (dynamic)newObject;
		}
	}
}
