/*
 * Exposes five company administration settings by forwarding each property to the wrapped
 * admininfo object. Yes/no settings are converted between this layer's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum in both directions, and the integer settings pass through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	partial class AdminInfoSap : BaseCOMBridge, AdminInfo, IBaseSap
	{
		/// <summary>
		/// Each get and set converts on the spot and caches nothing, so reads always reflect the
		/// current admininfo value.
		/// </summary>
		public BoYesNoEnum BaseField { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.BaseField); } set { admininfo.BaseField = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

		public BoYesNoEnum AllowClosedSalesQuotations { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.AllowClosedSalesQuotations); } set { admininfo.AllowClosedSalesQuotations = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

		public BoYesNoEnum UserConversionCode { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.UserConversionCode); } set { admininfo.UserConversionCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

		/// <summary>
		/// Stored as given, with no range check in this property.
		/// </summary>
		public int CompanyColor { get { return admininfo.CompanyColor; } set { admininfo.CompanyColor = value; } }

		public int TotalsAccuracy { get { return admininfo.TotalsAccuracy; } set { admininfo.TotalsAccuracy = value; } }
	}
}
