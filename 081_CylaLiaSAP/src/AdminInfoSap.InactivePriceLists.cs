/*
 * Exposes five inactive-price-list settings of the wrapped admininfo object as properties typed
 * with the layer's own BoYesNoEnum. Each getter converts the SAPbobsCOM value through
 * Wrapper.Wrapper.ConvertEnum, and each setter converts back and assigns it. Nothing is cached
 * here, so every read reflects admininfo's current value.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{		
		public BoYesNoEnum DisplayInactivePriceListInDocuments {
			get {
				// The unqualified BoYesNoEnum resolves through the using directives to the layer's
				// enum, not SAPbobsCOM's, so ConvertEnum bridges the two types.
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DisplayInactivePriceListInDocuments);
			}
			set
			{
				// The target enum is named in full because the bare name already refers to the
				// layer's enum.
				admininfo.DisplayInactivePriceListInDocuments = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public BoYesNoEnum DisplayInactivePriceListInSettings
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.DisplayInactivePriceListInSettings);
			}
			set
			{
				admininfo.DisplayInactivePriceListInSettings = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public BoYesNoEnum ApplyBaseInactiveStatusToPriceLists
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ApplyBaseInactiveStatusToPriceLists);
			}
			set
			{
				admininfo.ApplyBaseInactiveStatusToPriceLists = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public BoYesNoEnum ApplyBaseInactiveStatusToSpecialPrices
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ApplyBaseInactiveStatusToSpecialPrices);
			}
			set
			{
				admininfo.ApplyBaseInactiveStatusToSpecialPrices = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public BoYesNoEnum ApplyBaseInactiveStatusToPeriodVolumeDiscounts
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ApplyBaseInactiveStatusToPeriodVolumeDiscounts);
			}
			set
			{
				admininfo.ApplyBaseInactiveStatusToPeriodVolumeDiscounts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
	}
}
