using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	///<summary>
	/// Object Type : Inventory
	///<summary>
	/// Depreciation parameters for fixed asset items.
	/// Must also be used in conjunction with the FixedAssetItems object.
	/// When reading obtains and localizes the information based on CurrentLine controlled from ContainerAssets.
	/// When adding this object be sure that the SetCurrentLine is set prior to Add.
	/// When updating be sure that you are using the indexes as controlled by SetCurrentLine.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.ItemsDepreciationParameters))]
	internal class ItemsDepreciationParametersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsDepreciationParameters
	{
		/// <summary>
		/// All the properties below read and write this one object. Their values therefore belong
		/// to whichever line SetCurrentLine last selected.
		/// </summary>
		private SAPbobsCOM.ItemsDepreciationParameters itemsdepreciationparameters;

		/// <summary>
		/// The token is only stored and returned in this class and has no effect on the calls made
		/// here.
		/// </summary>
		private string token;

		public SAPbobsCOM.ItemsDepreciationParameters OriginalSapObject
		{
			get
			{
				return itemsdepreciationparameters;
			}
			private set
			{
				itemsdepreciationparameters = value;
			}
		}

		public ItemsDepreciationParametersSap(SAPbobsCOM.ItemsDepreciationParameters __itemsdepreciationparameters)
		{
			// The argument is stored as given with no null check. A null here only shows up at the
			// first property access or on disposal.
			itemsdepreciationparameters = __itemsdepreciationparameters;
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

		///<summary>
		/// Type    : string
		///<summary>
		// FiscalYear
		///<summary>
		/// Reference to the Fiscal Year being used in the Depreciation calculations
		///</summary>
		public string FiscalYear { 
			get 
			{ 
				// This returns the fiscal year of the current line and not of the item as a whole.
				return itemsdepreciationparameters.FiscalYear;
			} 
			set 
			{
                itemsdepreciationparameters.FiscalYear = value;
			} 
		}

		///<summary>
		/// Type    : string
		///<summary>
		// DepreciationArea
		///<summary>
		/// Reference to the Depreciation Area
		///</summary>
		public string DepreciationArea { 
			get 
			{ 
				return itemsdepreciationparameters.DepreciationArea;
			} 
			set 
			{
                itemsdepreciationparameters.DepreciationArea = value;
			} 
		}

		///<summary>
		/// Type    : DateTime
		///<summary>
		// DepreciationStartDate
		///<summary>
		/// Start-up date for depreciation. Should be the date from which
		/// the Depreciation is supposed to start being calculated and posted
		///</summary>
		public DateTime DepreciationStartDate { 
			get 
			{ 
				return itemsdepreciationparameters.DepreciationStartDate;
			} 
			set 
			{
                itemsdepreciationparameters.DepreciationStartDate = value;
			} 
		}

		///<summary>
		/// Type    : DateTime
		///<summary>
		// DepreciationEndDate
		///<summary>
		/// End date for depreciation (value is calcuated by the system)
		///</summary>
		public DateTime DepreciationEndDate { 
			get 
			{ 
				// There is no setter because the end date is read back and never written through
				// this wrapper.
				return itemsdepreciationparameters.DepreciationEndDate;
			} 
		}

		///<summary>
		/// Type    : int
		///<summary>
		// UsefulLife
		///<summary>
		/// Useful Life for the item related depreciation...Used only for calcuations when the ItemsDepreciationParameters.DepreciationType is of ENM type 
		///dtTimePeriod = B349: Straight Line Time Period Depreciation (UsefulLife minimum = 1 month, maximum = 99 years (number of months max = 12*99 = 1188 months)  Example: UsefulLife = 12 months...Value of the item will be Depreciated in 12 1/Months Each# 
		///dtUnitsOfProduction = B350: UnitsOfProduction Life Time Depreciation  x defined by ItemsDepreciationParameters.TotalUnitsInUsefulLife  each one of which can be related with a Monetary Value  depreciation uses the Standard Units to relate the value calculated with the correct #of Units 
		///B351: Doubling Declining - Not Implemented 
		///B352: Sum of The years Calculation - Not Implemented 
		///The Life of the object depends upon its use - This value uses the ItemsDepreciationParameters.FixedPeriod information for its values...
		///</summary>
		public int UsefulLife { 
			get 
			{ 
				return itemsdepreciationparameters.UsefulLife;
			} 
			set 
			{
                itemsdepreciationparameters.UsefulLife = value;
			} 
		}

		///<summary>
		/// Type    : double
		///<summary>
		// RemainingLife
		///<summary>
		/// This value is expressed using the ItemsDepreciationParameters.FixedPeriod value...This value is the representation of the ItemsDepreciationParameters.UsefulLife minus the number of Fixed Periods already made
		///</summary>
		public double RemainingLife { 
			get 
			{ 
				// This is read-only. Change UsefulLife to change the life figures.
				return itemsdepreciationparameters.RemainingLife;
			} 
		}

		///<summary>
		/// Type    : string
		///<summary>
		// DepreciationType
		///<summary>
		/// This field is a reference to the Depreciation Type used for the calculations
		/// corresponds to the FixedAssetDepreciationTypes table
		///</summary>
		public string DepreciationType { 
			get 
			{ 
				return itemsdepreciationparameters.DepreciationType;
			} 
			set 
			{
                itemsdepreciationparameters.DepreciationType = value;
			} 
		}

		///<summary>
		/// Type    : int
		///<summary>
		// Count
		///<summary>
		/// This value is the total number of Lines in the Depreciation Parameters (Always one Line per each of the Depreciation Areas present on the Item Default Depreciation Areas)
		///</summary>
		public int Count { 
			get 
			{ 
				// Count is taken from the underlying object each time, so it reflects lines added
				// with Add.
				return itemsdepreciationparameters.Count;
			} 
		}

		///<summary>
		/// Type    : int
		///<summary>
		// TotalUnitsInUsefulLife
		///<summary>
		/// Total Item Units in the above defined Useful Life (This value will be used when the Depreciation type is Units of Production)
		///</summary>
		public int TotalUnitsInUsefulLife { 
			get 
			{ 
				return itemsdepreciationparameters.TotalUnitsInUsefulLife;
			} 
			set 
			{
                itemsdepreciationparameters.TotalUnitsInUsefulLife = value;
			} 
		}

		///<summary>
		/// Type    : int
		///<summary>
		// RemainingUnits
		///<summary>
		/// includes the value of the TotalUnitsInUsefulLife minus the RemainingUnits enteredDerminas the Remaining value to calculate a new FixedPeriod Value (This value will be used when Depreciation type is Units of Production)
		///</summary>
		public int RemainingUnits { 
			get 
			{ 
				// This is read-only. Set TotalUnitsInUsefulLife to change the unit figures.
				return itemsdepreciationparameters.RemainingUnits;
			} 
		}

		///<summary>
		/// Type    : int
		///<summary>
		// StandardUnits
		///<summary>
		/// Total Number of Units on each Fixed Period (Should equal the ItemsDepreciationParameters.TotalUnitsInUsefulLife / ItemsDepreciationParameters.UsefulLife)
		///</summary>
		public int StandardUnits { 
			get 
			{ 
				// This is read-only and is never set through this wrapper.
				return itemsdepreciationparameters.StandardUnits;
			} 
		}

		///<summary>
		/// move to data CurrentLine (remove all parameters, the current line exists for the same DepreciationArea and FiscalYear of the document)
		///</summary>
		/// <param name="LineNum" > Line Number</param>
		public void SetCurrentLine(int LineNum)
		{
			this.itemsdepreciationparameters.SetCurrentLine(LineNum);
			// The Execute call comes after the line switch so that the result of SetCurrentLine is
			// checked before any property is read or written. Reordering them would let reads and
			// writes run against a line whose selection was never checked.
			Execute(this.OriginalSapObject, "SetCurrentLine");
		}

		///<summary>
		/// action add data
		///</summary>
		public void Add()
		{
			this.itemsdepreciationparameters.Add();
			// Execute runs right after Add so that a failed Add is seen here and not at a later
			// call. Set the fields of the new line before calling Add, because the settings it
			// carries are the ones held when it is called.
			Execute(this.OriginalSapObject, "Add");
		}

		public override void DisposeImp()
		{
			// The COM object is released first and the field is nulled after. Any property used
			// after disposal then fails on a null reference and never reaches a released COM
			// object.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

        /// <summary>
        /// This returns the same instance that OriginalSapObject exposes, and it is null after
        /// DisposeImp.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return itemsdepreciationparameters;
        }

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check until run time. If newObject does not
			// implement SAPbobsCOM.ItemsDepreciationParameters, the assignment throws here and no
			// later member access is reached.
			this.itemsdepreciationparameters = (dynamic)newObject;
		}
	}
}
