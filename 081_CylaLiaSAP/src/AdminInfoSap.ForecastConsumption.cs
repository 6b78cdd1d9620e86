using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Wrapper;

	internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
	{
		/// <summary>
		/// Create Auto VAT Line With Journal Entry
		/// </summary>
		public BoYesNoEnum CreateAutoVATLineinJDT
		{
			// Each getter and setter reads or writes the wrapped admininfo object directly, so no
			// value is cached here and every access goes through to the DI API object.
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CreateAutoVATLineinJDT); }
			// The program's own BoYesNoEnum is mapped to the SAPbobsCOM enum of the same name by
			// ConvertEnum, so both enums must keep matching members.
			set { admininfo.CreateAutoVATLineinJDT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether outstanding sales forecasts are used when calculating the re-order quantity. Returns Y or N
		/// </summary>
		public BoYesNoEnum ConsumeForecast
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ConsumeForecast);
			}
			set
			{
				admininfo.ConsumeForecast = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		/// <summary>
		/// Gets or sets the consumption method.
		/// </summary>
		public BoConsumptionMethod ConsumptionMethod
		{
			get
			{
				// ConvertEnum maps between the two BoConsumptionMethod enums in both directions.
				return Wrapper.Wrapper.ConvertEnum<BoConsumptionMethod>(admininfo.ConsumptionMethod);
			}
			set
			{
				admininfo.ConsumptionMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoConsumptionMethod>(value);
			}
		}

		/// <summary>
		/// Gets or sets the number of days backward for consumption calculation.
		/// </summary>
		public int DaysBackward
		{
			get
			{
				// Days are passed through unchanged, with no range check on this side.
				return admininfo.DaysBackward;
			}
			set
			{
				admininfo.DaysBackward = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of days forward for consumptions calculation.
		/// </summary>
		public int DaysForward
		{
			get
			{
				return admininfo.DaysForward;
			}
			set
			{
				admininfo.DaysForward = value;
			}
		}
	}
}
