/*
 * Wraps an SAP Business One DI API Payments_Accounts COM object behind the
 * CylaLia.BaseLayer.DI.Payments_Accounts interface. Each property reads or writes the wrapped
 * object directly. UserFields is wrapped once and then cached, and it is registered with the
 * inherited disposables list. Add and SetCurrentLine call the COM method first and then pass the
 * same object and the method name to the inherited Execute. The base bridge can get or replace the
 * wrapped object through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases
 * it.
 */
#region Using

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

#endregion


namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.Payments_Accounts))]
	internal class Payments_AccountsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.Payments_Accounts, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		/// <summary>
		/// Every member goes through this field. Once DisposeImp sets it to null, any later
		/// property or method call throws NullReferenceException.
		/// </summary>
		private global::SAPbobsCOM.Payments_Accounts payments_accounts;
		private string token;
		public global::SAPbobsCOM.Payments_Accounts OriginalSapObject
		{
			get
			{
				return payments_accounts;
			}
			private set
			{
				payments_accounts = value;
			}
		}
		public Payments_AccountsSap(SAPbobsCOM.Payments_Accounts __payments_accounts)
		{
			payments_accounts = __payments_accounts;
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
		/// <summary>
		/// Stays null until UserFields is first read, and the same wrapper is returned after that.
		/// </summary>
		private CylaLia.BaseLayer.DI.UserFields userfields;
		public int Count
		{
			get
			{
				// Nothing is cached here, so each read asks the COM object again and reflects its
				// current line.
				return payments_accounts.Count;
			}
		}
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				if (userfields == null)
				{
					// The descriptor's lambda reads the field at call time. It therefore returns
					// the UserFields of whichever COM object is current, including one swapped in
					// through SetOriginalSapObject.
					userfields = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.UserFields>(payments_accounts.UserFields, this); disposables.Add(
					new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return payments_accounts.UserFields; }, NameProperty = "UserFields" }
					);
				}
				return userfields;
			}
		}
		public int LineNum
		{
			get
			{
				return payments_accounts.LineNum;
			}
		}
		public string AccountCode
		{
			get
			{
				return payments_accounts.AccountCode;
			}
			set
			{
				payments_accounts.AccountCode = value;
			}
		}
		public double SumPaid
		{
			get
			{
				return payments_accounts.SumPaid;
			}
			set
			{
				payments_accounts.SumPaid = value;
			}
		}
		public string Decription
		{
			get
			{
				return payments_accounts.Decription;
			}
			set
			{
				payments_accounts.Decription = value;
			}
		}
		public string VatGroup
		{
			get
			{
				return payments_accounts.VatGroup;
			}
			set
			{
				payments_accounts.VatGroup = value;
			}
		}
		public string AccountName
		{
			get
			{
				return payments_accounts.AccountName;
			}
			set
			{
				payments_accounts.AccountName = value;
			}
		}
		public double GrossAmount
		{
			get
			{
				return payments_accounts.GrossAmount;
			}
			set
			{
				payments_accounts.GrossAmount = value;
			}
		}
		public string ProfitCenter
		{
			get
			{
				return payments_accounts.ProfitCenter;
			}
			set
			{
				payments_accounts.ProfitCenter = value;
			}
		}
		public string ProjectCode
		{
			get
			{
				return payments_accounts.ProjectCode;
			}
			set
			{
				payments_accounts.ProjectCode = value;
			}
		}
		public double VatAmount
		{
			get
			{
				return payments_accounts.VatAmount;
			}
			set
			{
				payments_accounts.VatAmount = value;
			}
		}
		public int LocationCode
		{
			get
			{
				return payments_accounts.LocationCode;
			}
		}
		public string ProfitCenter2
		{
			get
			{
				return payments_accounts.ProfitCenter2;
			}
			set
			{
				payments_accounts.ProfitCenter2 = value;
			}
		}
		public string ProfitCenter3
		{
			get
			{
				return payments_accounts.ProfitCenter3;
			}
			set
			{
				payments_accounts.ProfitCenter3 = value;
			}
		}
		public string ProfitCenter4
		{
			get
			{
				return payments_accounts.ProfitCenter4;
			}
			set
			{
				payments_accounts.ProfitCenter4 = value;
			}
		}
		public string ProfitCenter5
		{
			get
			{
				return payments_accounts.ProfitCenter5;
			}
			set
			{
				payments_accounts.ProfitCenter5 = value;
			}
		}
		public double EqualizationVatAmount
		{
			get
			{
				return payments_accounts.EqualizationVatAmount;
			}
		}
		public void Add()
		{
			// The COM Add runs before Execute, so Execute sees the object as it stands after the
			// call.
			payments_accounts.Add(); Execute(OriginalSapObject, "Add");
		}
		public void SetCurrentLine(int LineNum)
		{
			// Follows the same order as Add: the COM cursor moves first, then Execute gets the
			// object and the name.
			payments_accounts.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine");
		}
		public override void DisposeImp()
		{
			// The COM reference is released before the field is cleared, so the release still has
			// a live object to act on.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return payments_accounts;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time. A wrong object type throws
			// RuntimeBinderException here, not at compile time.
			payments_accounts = (dynamic)newObject;
		}
	}
}
