/*
 * Wraps a SAP Business One BillOfExchangeTrans_BankPages COM object behind the
 * BillOfExchangeTrans_BankPages interface. AccountCode and Sequence pass reads and writes straight
 * to the held COM object. UserFields is wrapped on first read and then cached. The held object can
 * be replaced through SetOriginalSapObject and is released by DisposeImp.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer;
	using CylaLia.BaseLayer.DI;
	using System.Dynamic;
	using System;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Wrapper;
	using System.Diagnostics.Contracts;
	using PostSharp.Patterns.Diagnostics;
	using static PostSharp.Patterns.Diagnostics.FormattedMessageBuilder;
	using static PostSharp.Patterns.Diagnostics.LogLevel;

	[Wraps(WrapperType = typeof(SAPbobsCOM.BillOfExchangeTrans_BankPages))]
	class BillOfExchangeTrans_BankPagesSap : BaseCOMBridge, BillOfExchangeTrans_BankPages, System.IDisposable, IBaseSap
	{
		private SAPbobsCOM.BillOfExchangeTrans_BankPages billofexchangetrans_bankpages;
		public SAPbobsCOM.BillOfExchangeTrans_BankPages OriginalSapObject
		{
			get { return billofexchangetrans_bankpages;}
			  private set { billofexchangetrans_bankpages=value; }
		}
		public BillOfExchangeTrans_BankPagesSap(SAPbobsCOM.BillOfExchangeTrans_BankPages __billofexchangetrans_bankpages): base()
		{
			this.billofexchangetrans_bankpages = __billofexchangetrans_bankpages;
		}
		/// <summary>
		/// Kept only in this wrapper and never passed to the COM object.
		/// </summary>
		private string token;
		 public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token=value;
			}
		 }
		public string AccountCode
		{
			get
			{
				return this.billofexchangetrans_bankpages.AccountCode;
			}
			set
			{
				this.billofexchangetrans_bankpages.AccountCode = value;
			}
		}
		public int Sequence
		{
			get
			{
				return this.billofexchangetrans_bankpages.Sequence;
			}
			set
			{
				this.billofexchangetrans_bankpages.Sequence = value;
			}
		}
		private CylaLia.BaseLayer.DI.UserFields userfields;
		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				// Built once, so later reads return the same wrapper even after
				// SetOriginalSapObject replaces the COM object. The registered delegate instead
				// reads UserFields from whichever object is current.
				if (userfields == null)
				{
					userfields = (CylaLia.BaseLayer.DI.UserFields)(CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>((this.billofexchangetrans_bankpages.UserFields),this));
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject=this.userfields,
						GetOriginSAPValueMethod = () => { return (object)this.billofexchangetrans_bankpages.UserFields; },
						NameProperty = "UserFields"
					});
				}
				return userfields;
			}
		}
		public override void DisposeImp()
		{
			// The field is set to null after release, so GetOriginalSapObject returns null from
			// then on.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.billofexchangetrans_bankpages;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion checks the type only at run time, so an incompatible object
			// fails here rather than at compile time.
			this.billofexchangetrans_bankpages = (dynamic)newObject;
		}
	} 
} 
