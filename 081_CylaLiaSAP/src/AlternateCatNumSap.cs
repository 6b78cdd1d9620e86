/*
 * Wraps an SAPbobsCOM.AlternateCatNum COM object behind the CylaLia.BaseLayer.DI.AlternateCatNum
 * interface, forwarding its scalar properties straight to the COM object. Browser and UserFields
 * are wrapped lazily on first access and registered in disposables. Add, Update, Remove and
 * GetByKey run the COM call directly when Token is inside a transaction, and through
 * TransactionManager.SingleExecutionWithoutTransaction otherwise. Most operations pass the object
 * and the operation name to Execute after the COM call, and DisposeImp releases the COM object.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.AlternateCatNum))]
	internal class AlternateCatNumSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AlternateCatNum

	{
		/// <summary>
		/// The wrapped COM object, which SetOriginalSapObject can replace and DisposeImp sets to
		/// null.
		/// </summary>
		private SAPbobsCOM.AlternateCatNum alternatecatnum = null;

		public SAPbobsCOM.AlternateCatNum OriginalSapObject
		{
			get => alternatecatnum;
			private set => alternatecatnum = value;
		}


		public AlternateCatNumSap(SAPbobsCOM.AlternateCatNum __alternatecatnum)
		{
			alternatecatnum = __alternatecatnum;
		}

		#region Properties

		private string idi;

		/// <summary>
		/// Passed to TransactionManager to decide whether operations run inside an open
		/// transaction.
		/// </summary>
		public string Token
		{
			get => idi;
			set => idi = value;
		}

		public string ItemCode
		{
			get => alternatecatnum.ItemCode;
			set => alternatecatnum.ItemCode = value;
		}

		public string CardCode
		{
			get => alternatecatnum.CardCode;
			set => alternatecatnum.CardCode = value;
		}

		public string Substitute
		{
			get => alternatecatnum.Substitute;
			set => alternatecatnum.Substitute = value;
		}

		private CylaLia.BaseLayer.DI.DataBrowser browser;

		public CylaLia.BaseLayer.DI.DataBrowser Browser
		{
			get
			{
				if (browser == null)
				{
					// Built once and cached, so later reads return the same wrapper. The
					// descriptor's lambda reads alternatecatnum.Browser when it runs, so it sees
					// whatever object the field holds at that time, including one set later by
					// SetOriginalSapObject.
					browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(alternatecatnum.Browser, this);
					disposables.Add(new DisposeDecriptor()
					{
						GetOriginSAPValueMethod = () => { return alternatecatnum.Browser; },
						NameProperty = nameof(alternatecatnum.Browser),
						BaseObject = browser
					});
				}

				return browser;
			}
		}

		private CylaLia.BaseLayer.DI.UserFields userfields;

		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				if (userfields == null)
				{
					// Same lazy caching and descriptor registration as Browser, here for the
					// UserFields sub-object.
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(alternatecatnum.UserFields, this);
					disposables.Add(new DisposeDecriptor()
					{
						GetOriginSAPValueMethod = () => { return alternatecatnum.UserFields; },
						NameProperty = nameof(alternatecatnum.UserFields),
						BaseObject = userfields
					});
				}

				return userfields;
			}
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayBPCatalogNumber
		{
			// Enum values are converted in both directions between the BaseLayer and SAPbobsCOM
			// BoYesNoEnum types.
			get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(alternatecatnum.DisplayBPCatalogNumber);
			set => alternatecatnum.DisplayBPCatalogNumber = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
		}

		#endregion Properties

		public int Add()
		{
			// With an open transaction for Token, the COM Add runs directly. Otherwise the same
			// steps run inside SingleExecutionWithoutTransaction. Either way the COM return code
			// is passed back unchanged.
			if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
			{
				int Result = alternatecatnum.Add();
				Execute(OriginalSapObject, "Add");
				return Result;
			}
			else
			{
				return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
					int Result = alternatecatnum.Add();
					Execute(OriginalSapObject, "Add");
					return Result;
				}, this.Token);
			}
		}


		/// <summary>
		/// FileName is passed by reference, so any value the COM call writes back reaches the
		/// caller.
		/// </summary>
		public void SaveXML(ref string FileName)
		{
			alternatecatnum.SaveXML(ref FileName);
			Execute(OriginalSapObject, "SaveXML");
		}

		public int Update()
		{
			if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
			{
				int Result = alternatecatnum.Update();
				Execute(OriginalSapObject, "Update");
				return Result;
			}
			else
			{
				return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
					int Result = alternatecatnum.Update();
					Execute(OriginalSapObject, "Update");
					return Result;
				}, this.Token);
			}
		}

		public int Remove()
		{
			if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
			{
				int Result = alternatecatnum.Remove();
				Execute(OriginalSapObject, "Remove");
				return Result;
			}
			else
			{
				return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
					int Result = alternatecatnum.Remove();
					Execute(OriginalSapObject, "Remove");
					return Result;
				}, this.Token);
			}
		}

		/// <summary>
		/// Follows the same transaction routing as Add. The bool from the COM GetByKey is returned
		/// as is.
		/// </summary>
		public bool GetByKey(string ItemCode, string CardCode, string Substitute)
		{
			if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
			{
				bool Result = alternatecatnum.GetByKey(ItemCode, CardCode, Substitute);
				Execute(OriginalSapObject, "GetByKey");
				return Result;
			}
			else
			{
				return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(() => {
					bool Result = alternatecatnum.GetByKey(ItemCode, CardCode, Substitute);
					Execute(OriginalSapObject, "GetByKey");
					return Result;
				}, this.Token);
			}
		}

		public string GetAsXML()
		{
			// The XML string comes straight from the COM object and is returned without a call to
			// Execute.
			string Result = alternatecatnum.GetAsXML();

			return Result;
		}

		public void SaveToFile(string FileName)
		{
			alternatecatnum.SaveToFile(FileName);
			Execute(OriginalSapObject, "SaveToFile");
		}

		public override void DisposeImp()
		{
			// The COM object is released before the reference is cleared.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return alternatecatnum;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException if newObject is not an
			// SAPbobsCOM.AlternateCatNum. Cached Browser and UserFields wrappers are kept as they
			// are.
			alternatecatnum = (SAPbobsCOM.AlternateCatNum)newObject;
		}
	}
}
