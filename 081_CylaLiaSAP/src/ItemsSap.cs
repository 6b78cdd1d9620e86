namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;

	/// <sumamry>
	///     <para>
	///         Items - represents the Items object.
	///     </para>
	///     <para>
	///     An item object contains information related to all of the current real items that a company has in
	///     inventory. Items can be purchased, sold, or held in inventory.
	///     </para>
	///     <para>
	///         To specify a service contract item, set the ServiceContractItme property of set ItemType to
	///         SubscriptionContractItem (essential mode) or MaintenanceContractItem (advanced mode) (see Automation service
	///         contracts in the user manual).
	///     </para>
	///     <para>
	///         ItemCost - represents the ItemCost, which is used for obtaining item cost of picked inventory items making
	///         up a production order item.
	///     </para>
	/// </sumamry>
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Items))]
	internal partial class ItemsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Items
	{
		#region Fields

		private SAPbobsCOM.Items items;
		private string token;
		private UserFields userfields;
		private CylaLia.BaseLayer.IArrayMapper<CylaLia.BaseLayer.DI.BoYesNoEnum> __Properties;
		private Items_Prices pricelist;
		private DataBrowser browser;
		private ItemWarehouseInfo whsinfo;
		private Items_PreferredVendors preferredvendors;
		private ItemLocalizationInfos localizationinfos;
		private ItemsProjects projects;
		private ItemsDistributionRules distributionrules;
		private ItemsDepreciationParameters depreciationparameters;
		private ItemsPeriodControls periodcontrols;
		private ItemUnitOfMeasurements unitofmeasurements;
		private ItemsAttributeGroups attributegroups;
		private ItemIntrastatExtension intrastatextension;
		private ItemBarCodes barcodes;

		#endregion Fields

		#region Constructors

		/// <sumamry>
		///     <para>
		///         SAP.Items
		///     </para>
		/// </sumamry>
		public ItemsSap(SAPbobsCOM.Items __items)
		{
			// Keeps the given COM object as is; every property below reads and writes straight
			// through to it, so a null here fails on first member access.
			items = __items;
		}

		#endregion Constructors

		#region Properties

		public SAPbobsCOM.Items OriginalSapObject {
			get
			{
				return items;
			}
			private set => items = value;

		}

		public string Token {
			get
			{
				// Held only on this wrapper and never passed to the wrapped object.
				return token;
			}
			set
			{
				token = value;
			}
		}


		/// <sumamry>
		///     <para>
		///         Provides access to UserFields collection of the object
		///     </para>
		/// </sumamry>
		public CylaLia.BaseLayer.DI.UserFields UserFields {
			get
			{
				if (userfields == null) {
					// Built once and cached, so repeated reads return the same wrapper instead of
					// creating a new one around the COM collection each time.
					userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(items.UserFields, this);
					// Registered with the disposables list only on first access, so each wrapper
					// is tracked exactly once for later release; the getter lambda re-reads the
					// field from the wrapped object at release time rather than holding the
					// earlier reference.
					this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, NameProperty = "UserFields", GetOriginSAPValueMethod = () => { return items.UserFields; } });
				}

				return userfields;
			}

		}


		/// <summary>
		///     <para>
		///     Returns or sets a text property
		///     </para>
		/// </summary>
		public string ItemCode {
			get
			{
				// No caching: each read goes to the COM object, so values set elsewhere on it are
				// seen here.
				return items.ItemCode;
			}
			set => items.ItemCode = value;

		}

		/// <summary>
		///     <para>
		///     Returns or sets a text property
		///     </para>
		/// </summary>
		public string ItemName {
			get
			{
				return items.ItemName;
			}
			set => items.ItemName = value;

		}

		#endregion Properties
	}
}
