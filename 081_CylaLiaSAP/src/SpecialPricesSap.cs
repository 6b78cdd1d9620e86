/*
 * Adapts a SpecialPrices COM object from the SAPbobsCOM library to the
 * CylaLia.BaseLayer.DI.SpecialPrices interface, so callers work with the base-layer types instead
 * of the COM types. Scalar properties read and write the wrapped object directly, enum properties
 * are converted through Wrapper.ConvertEnum in both directions, and child objects are wrapped once
 * on first access and then cached. Add, Update, Remove and GetByKey check the Token with
 * TransactionManager. Inside a transaction they run the COM call inline; otherwise they hand the
 * same work to SingleExecutionWithoutTransaction. DisposeImp releases the COM object, after which
 * no member that touches it can be used.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;


namespace CylaLia.SAP
{
	#region SAP Api Wrapper Class

	/// <summary>
	/// The Wraps attribute ties this wrapper to the COM type it adapts.
	/// </summary>
	[Wraps( WrapperType = typeof( SAPbobsCOM.SpecialPrices ) )]
	internal class SpecialPricesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SpecialPrices
	{
		#region SAP Object

		/// <summary>
		/// The single COM instance that every property and method reads and writes.
		/// SetOriginalSapObject can replace it, and DisposeImp clears it.
		/// </summary>
		private SAPbobsCOM.SpecialPrices specialprices;


		/// <summary>
		/// Declared with new, so it hides the base member, and it returns the typed COM object
		/// instead of object.
		/// </summary>
		public new SAPbobsCOM.SpecialPrices OriginalSapObject
		{
			get { return this.specialprices; }
			private set { this.specialprices = value; }
		}
		#endregion
		#region Ctor

		/// <summary> 
		/// Ctor. 
		/// </summary> 
		/// <param name="__specialprices">SAPbobsCOM.SpecialPrices</param> 
		public SpecialPricesSap( SAPbobsCOM.SpecialPrices __specialprices )
		{
			this.specialprices = __specialprices;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Holds no COM state. The API methods pass it to TransactionManager to decide whether a
		/// transaction is active for this caller, so set it before calling Add, Update, Remove or
		/// GetByKey.
		/// </summary>
		private string token;
		public string Token
		{
			get { return this.token; }
			set { this.token=value; }
		}

		public string ItemCode
		{
			get { return this.specialprices.ItemCode; }
			set { this.specialprices.ItemCode = value; }
		}

		public string CardCode
		{
			get { return this.specialprices.CardCode; }
			set { this.specialprices.CardCode = value; }
		}

		public double Price
		{
			get { return this.specialprices.Price; }
			set { this.specialprices.Price = value; }
		}

		public string Currency
		{
			get { return this.specialprices.Currency; }
			set { this.specialprices.Currency = value; }
		}

		public double DiscountPercent
		{
			get { return this.specialprices.DiscountPercent; }
			set { this.specialprices.DiscountPercent = value; }
		}

		public int PriceListNum
		{
			get { return this.specialprices.PriceListNum; }
			set { this.specialprices.PriceListNum = value; }
		}

		/// <summary>
		/// The getter converts the COM enum to the base-layer enum, and the setter converts it
		/// back, so callers never see SAPbobsCOM types.
		/// </summary>
		public BoYesNoEnum AutoUpdate
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>( this.specialprices.AutoUpdate ); }
			set { this.specialprices.AutoUpdate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>( value ); }
		}

		public SpecialPricesDataAreas SpecialPricesDataAreas
		{
			get
			{
				// The cast to object forces a reference comparison, so no == operator defined on
				// the wrapper type can affect the null check. The check lets the child be wrapped
				// only once per instance.
				if ( ( object )specialpricesdataareas == null )
				{
					specialpricesdataareas = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SpecialPricesDataAreas>( specialprices.SpecialPricesDataAreas, this );
					// The descriptor stores the wrapper, the property name and a lambda that reads
					// the property from whatever specialprices holds when the lambda runs, not
					// from the object that existed at caching time.
					disposables.Add( new DisposeDecriptor { BaseObject = specialpricesdataareas, GetOriginSAPValueMethod = () => this.specialprices.SpecialPricesDataAreas, NameProperty = "SpecialPricesDataAreas" } );
				}
				return specialpricesdataareas;
			}
		}
		private SpecialPricesDataAreas specialpricesdataareas;

		public DataBrowser Browser
		{
			get
			{
				if ( ( object )browser == null )
				{
					browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>( specialprices.Browser, this );
					disposables.Add( new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => this.specialprices.Browser, NameProperty = "Browser" } );
				}
				return browser;
			}
		}
		private DataBrowser browser;

		public CylaLia.BaseLayer.DI.SourceCurrencyEnum SourcePrice
		{
			get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.SourceCurrencyEnum>( this.specialprices.SourcePrice ); }
			set { this.specialprices.SourcePrice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SourceCurrencyEnum>( value ); }
		}

		public UserFields UserFields
		{
			get
			{
				if ( ( object )userfields == null )
				{
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>( specialprices.UserFields, this );
					disposables.Add( new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => this.specialprices.UserFields, NameProperty = "UserFields" } );
				}
				return userfields;
			}
		}
		private UserFields userfields;

		public CylaLia.BaseLayer.DI.BoYesNoEnum Valid
		{
			get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>( this.specialprices.Valid ); }
			set { this.specialprices.Valid = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>( value ); }
		}

		public System.DateTime ValidFrom
		{
			get { return this.specialprices.ValidFrom; }
			set { this.specialprices.ValidFrom = value; }
		}

		public System.DateTime ValidTo
		{
			get { return this.specialprices.ValidTo; }
			set { this.specialprices.ValidTo = value; }
		}
		#endregion
		#region SAP Api Methods

		/// <summary>
		/// Add 
		/// </summary> 
		/// <returns>int</returns>
		public int Add()
		{
			// In both branches the COM call runs first and Execute runs after it. The COM return
			// code is handed back unchanged.
			if ( TransactionManager.InTransaction( Token ) )
			{
				var result = this.specialprices.Add();
				Execute( OriginalSapObject, "Add" );
				return result;
			}
			else
			{
				// The same steps as the branch above, passed as a delegate together with the
				// Token, so TransactionManager controls when and how they run.
				return TransactionManager.SingleExecutionWithoutTransaction( () =>
				{
					var result = this.specialprices.Add();
					Execute( OriginalSapObject, "Add" );
					return result;
				}, this.Token );
			}
		}

		/// <summary>
		/// Update 
		/// </summary> 
		/// <returns>int</returns>
		public int Update()
		{
			if ( TransactionManager.InTransaction( Token ) )
			{
				var result = this.specialprices.Update();
				Execute( OriginalSapObject, "Update" );
				return result;
			}
			else
			{
				return TransactionManager.SingleExecutionWithoutTransaction( () =>
				{
					var result = this.specialprices.Update();
					Execute( OriginalSapObject, "Update" );
					return result;
				}, this.Token );
			}
		}

		/// <summary>
		/// Remove 
		/// </summary> 
		/// <returns>int</returns>
		public int Remove()
		{
			if ( TransactionManager.InTransaction( Token ) )
			{
				var result = this.specialprices.Remove();
				Execute( OriginalSapObject, "Remove" );
				return result;
			}
			else
			{
				return TransactionManager.SingleExecutionWithoutTransaction( () =>
				{
					var result = this.specialprices.Remove();
					Execute( OriginalSapObject, "Remove" );
					return result;
				}, this.Token );
			}
		}

		/// <summary>
		/// GetByKey 
		/// </summary> 
		/// <returns>bool</returns>
		public bool GetByKey( string ItemCode, string CardCode )
		{
			if ( TransactionManager.InTransaction( Token ) )
			{
				var result = this.specialprices.GetByKey( ItemCode, CardCode );
				Execute( OriginalSapObject, "GetByKey" );
				return result;
			}
			else
			{
			    return TransactionManager.SingleExecutionWithoutTransaction(() =>
			    {
			        var result = this.specialprices.GetByKey(ItemCode, CardCode );
			        Execute(OriginalSapObject, "GetByKey");
			        return result;
			    }, this.Token );
			}
		}

		/// <summary>
		/// SaveXML 
		/// </summary> 
		public void SaveXML( ref string FileName )
		{
			// Runs immediately with no transaction check. FileName is passed by ref, so the COM
			// call may change the caller's variable.
			this.specialprices.SaveXML( ref FileName );
			Execute( OriginalSapObject, "SaveXML" );
		}

		/// <summary>
		/// GetAsXML 
		/// </summary> 
		/// <returns>string</returns>
		public string GetAsXML()
		{
			// Unlike the neighbouring methods, this call is never followed by Execute.
			return this.specialprices.GetAsXML();
		}

		/// <summary>
		/// SaveToFile 
		/// </summary> 
		public void SaveToFile( string FileName )
		{
			this.specialprices.SaveToFile( FileName );
			Execute( OriginalSapObject, "SaveToFile" );
		}

		/// <summary>
		/// GetByKeyDiscounts 
		/// </summary> 
		/// <returns>bool</returns>
		public bool GetByKeyDiscounts( string ItemCode, int PriceListNum )
		{
			// A direct pass-through with no transaction check and no Execute call.
			return this.specialprices.GetByKeyDiscounts( ItemCode, PriceListNum );
		}
		#endregion
		#region IDispose

		public override void DisposeImp()
		{
			// After this call, OriginalSapObject is null, so any later property access or method
			// call throws NullReferenceException.
			Memory.ReleaseCOMObject( OriginalSapObject );
			this.OriginalSapObject = null;
		}
		#endregion
		#region IBaseSap

		public override object GetOriginalSapObject()
		{
			return specialprices;
		}

		// SetOriginalSapObject method
		public override void SetOriginalSapObject( object newObject )
		{
			// Throws InvalidCastException if newObject is not a SpecialPrices object. Child
			// wrappers that are already cached are kept as they are.
			this.specialprices = ( SAPbobsCOM.SpecialPrices )newObject;
		}
		#endregion
	}
	#endregion
}
