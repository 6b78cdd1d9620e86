/*
 * Wraps an SAPbobsCOM.Currencies COM object behind the library's own Currencies interface. Most
 * properties read and write straight through to it, and the enum properties are converted between
 * the library's enums and the SDK's enums. Browser and UserFields are wrapped lazily on first
 * access and registered in disposables. Add, GetByKey, Update and Remove call the SDK directly
 * when Token is already in a transaction, and otherwise go through
 * TransactionManager.SingleExecutionWithoutTransaction. Each operation, and the two file-saving
 * methods, then call Execute with the operation's name. DisposeImp releases the COM object and
 * clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
	{
	/// <summary>
	/// The attribute names the SDK type this bridge corresponds to.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.Currencies))]
	class CurrenciesSap : BaseCOMBridge, Currencies, IBaseSap
		{
		/// <summary>
		/// The wrapped COM object that every member reads through. It is set by the constructor or
		/// by SetOriginalSapObject, and it is null after DisposeImp.
		/// </summary>
		SAPbobsCOM.Currencies currencies;	

		#region IBaseSap Members

		public override object GetOriginalSapObject()
			{
			return currencies;
			}

		public override void SetOriginalSapObject(object newObject)
			{
			// The dynamic cast means an object of the wrong type fails at run time with a binder
			// exception, not at compile time.
			currencies = (dynamic) newObject;
			}




		public override void DisposeImp()
			{
			// Goes through OriginalSapObject, which is the same field. Clearing it afterwards
			// makes any later member access fail on null instead of touching a released COM
			// object.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
			}

		#endregion

		public SAPbobsCOM.Currencies OriginalSapObject
			{
			get { return currencies; }
			private set { currencies = value; }
			}

		public CurrenciesSap(SAPbobsCOM.Currencies __currencies)
			{
			currencies = __currencies;
			}

		#region Currancies Members

		/// <summary>
		/// Held only on the wrapper and never passed to the COM object. The data operations pass it
		/// to TransactionManager to pick the execution path.
		/// </summary>
		string token;
		public string Token
			{
			get { return token; }
			set { token = value; }
			}

		public string Code
			{
			get
				{
				return currencies.Code;
				}
			set
				{
				currencies.Code = value;
				}
			}

		public string Name
			{
			get
				{
				return currencies.Name;
				}
			set
				{
				currencies.Name = value;
				}
			}

		public string DocumentsCode
			{
			get
				{
				return currencies.DocumentsCode;
				}
			set
				{
				currencies.DocumentsCode = value;
				}
			}

		DataBrowser browser;
		public DataBrowser Browser
			{
			get
				{
				// The first get wraps the SDK child with this object as parent, and later gets
				// return the cached wrapper. The registered lambda reads currencies.Browser when
				// it is invoked, so it sees whatever object is wrapped at that time.
				if (browser == null)
					{
					browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(currencies.Browser, this);
					disposables.Add(new DisposeDecriptor() { BaseObject = browser, NameProperty = "Browser", GetOriginSAPValueMethod = () => { return currencies.Browser; } });
					}
				return browser;
				}
			}

		UserFields userfields;
		public UserFields UserFields
			{
			get
				{
				// Same lazy wrap-and-register pattern as Browser, keyed by the name "UserFields".
				if (userfields == null)
					{
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(currencies.UserFields, this);
					disposables.Add(new DisposeDecriptor() { BaseObject = userfields, NameProperty = "UserFields", GetOriginSAPValueMethod = () => { return currencies.UserFields; } });
					}
				return userfields;
				}
			}

		public string InternationalDescription
			{
			get
				{
				return currencies.InternationalDescription;
				}
			set
				{
				currencies.InternationalDescription = value;
				}
			}

		public string HundredthName
			{
			get
				{
				return currencies.HundredthName;
				}
			set
				{
				currencies.HundredthName = value;
				}
			}

		public string EnglishName
			{
			get
				{
				return currencies.EnglishName;
				}
			set
				{
				currencies.EnglishName = value;
				}
			}

		public string EnglishHundredthName
			{
			get
				{
				return currencies.EnglishHundredthName;
				}
			set
				{
				currencies.EnglishHundredthName = value;
				}
			}

		public string PluralInternationalDescription
			{
			get
				{
				return currencies.PluralInternationalDescription;
				}
			set
				{
				currencies.PluralInternationalDescription = value;
				}
			}

		public string PluralHundredthName
			{
			get
				{
				return currencies.PluralHundredthName;
				}
			set
				{
				currencies.PluralHundredthName = value;
				}
			}

		public string PluralEnglishName
			{
			get
				{
				return currencies.PluralEnglishName;
				}
			set
				{
				currencies.PluralEnglishName = value;
				}
			}

		public string PluralEnglishHundredthName
			{
			get
				{
				return currencies.PluralEnglishHundredthName;
				}
			set
				{
				currencies.PluralEnglishHundredthName = value;
				}
			}

		public CurrenciesDecimalsEnum Decimals
			{
			get
				{
				// ConvertEnum maps the SDK value to the library enum, and the setter maps the
				// other way, so callers never handle SAPbobsCOM enum types.
				return Wrapper.Wrapper.ConvertEnum<CurrenciesDecimalsEnum>(currencies.Decimals);
				}
			set
				{
				currencies.Decimals = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CurrenciesDecimalsEnum>(value);
				}
			}

		public RoundingSysEnum Rounding
			{
			get
				{
				return Wrapper.Wrapper.ConvertEnum<RoundingSysEnum>(currencies.Rounding);
				}
			set
				{
				currencies.Rounding = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RoundingSysEnum>(value);
				}
			}

		public BoYesNoEnum RoundingInPayment
			{
			get
				{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(currencies.RoundingInPayment);
				}
			set
				{
				currencies.RoundingInPayment = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
				}
			}

		public double MaxIncomingAmtDiff
			{
			get
				{
				return currencies.MaxIncomingAmtDiff;
				}
			set
				{
				currencies.MaxIncomingAmtDiff = value;
				}
			}

		public double MaxOutgoingAmtDiff
			{
			get
				{
				return currencies.MaxOutgoingAmtDiff;
				}
			set
				{
				currencies.MaxOutgoingAmtDiff = value;
				}
			}

		public double MaxIncomingAmtDiffPercent
			{
			get
				{
				return currencies.MaxIncomingAmtDiffPercent;
				}
			set
				{
				currencies.MaxIncomingAmtDiffPercent = value;
				}
			}

		public double MaxOutgoingAmtDiffPercent
			{
			get
				{
				return currencies.MaxOutgoingAmtDiffPercent;
				}
			set
				{
				currencies.MaxOutgoingAmtDiffPercent = value;
				}
			}

		public int Add()
			{


			// Inside an open transaction the SDK call runs directly. Outside one, the same body
			// runs as a single execution through TransactionManager. Either way, Execute follows
			// the SDK call and the SDK's int return code comes back unchanged.
			if (TransactionManager.InTransaction(Token))
				{
				int result = currencies.Add();
				Execute(OriginalSapObject, "Add");
				return result;
				}

			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			  {
				  int result = currencies.Add();
				  Execute(OriginalSapObject, "Add");
				  return result;
			  }, Token);


			}

		/// <summary>
		/// Uses the same two paths as Add, but returns the SDK's bool, which tells whether the
		/// record with this currency code was loaded.
		/// </summary>
		public bool GetByKey(string Currency)
			{

			if (TransactionManager.InTransaction(Token))
				{
				bool result = currencies.GetByKey(Currency);
				Execute(OriginalSapObject, "GetByKey");
				return result;
				}

			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			 {


				 bool result = currencies.GetByKey(Currency);

				 Execute(OriginalSapObject, "GetByKey");
				 return result;

			 },
			 Token);

			}

		public int Update()
			{


			// Same transaction routing as Add. Update writes the currently loaded record, so
			// GetByKey normally precedes it.
			if (TransactionManager.InTransaction(Token))
				{
				int result = currencies.Update();
				Execute(OriginalSapObject, "Update");
				return result;
				}

			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			  {
				  int result = currencies.Update();
				  Execute(OriginalSapObject, "Update");
				  return result;
			  }, Token);


			}

		public int Remove()
			{


			// Same routing again, with "Remove" as the name passed to Execute.
			if (TransactionManager.InTransaction(Token))
				{
				int result = currencies.Remove();
				Execute(OriginalSapObject, "Remove");
				return result;
				}

			return TransactionManager.SingleExecutionWithoutTransaction(() =>
			  {
				  int result = currencies.Remove();
				  Execute(OriginalSapObject, "Remove");
				  return result;
			  }, Token);


			}

		/// <summary>
		/// Not routed through TransactionManager. FileName is passed by ref, so any value the SDK
		/// writes back reaches the caller.
		/// </summary>
		public void SaveXML(ref string FileName)
			{
			currencies.SaveXML(ref FileName);
			Execute(OriginalSapObject, "SaveXML");
			}

		public string GetAsXML()
			{
			// Unlike SaveXML and SaveToFile, this does not call Execute.
			string result = currencies.GetAsXML();
			return result;
			}

		public void SaveToFile(string FileName)
			{
			// No transaction routing here. Execute runs only after the SDK call returns.
			currencies.SaveToFile(FileName);
			Execute(OriginalSapObject, "SaveToFile");
			}
		#endregion
		}
	}
