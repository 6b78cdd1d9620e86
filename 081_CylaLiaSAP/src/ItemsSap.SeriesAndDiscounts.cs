/*
 * Exposes part of a SAP item's data through the CylaLia Items interface by forwarding each
 * property to the wrapped items COM object. Enum properties are converted between the CylaLia and
 * SAPbobsCOM enum types in both directions, and the localization collection is wrapped once,
 * cached and registered for disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items
    {
        public int Series
        {
            get { return items.Series; }
            set { items.Series = value; }
        }

        public int ToleranceDays
        {
            get { return items.ToleranceDays; }
            set { items.ToleranceDays = value; }
        }

        public CylaLia.BaseLayer.DI.ItemLocalizationInfos LocalizationInfos
        {
            get
            {
                // The wrapper is built only on first read and cached, so later reads return the
                // same instance.
                if (localizationinfos == null)
                {
                    localizationinfos = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemLocalizationInfos>(items.LocalizationInfos, this);
                    // Registers the wrapper for disposal, together with a delegate that re-reads
                    // the underlying SAP collection and its property name.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = localizationinfos, GetOriginSAPValueMethod = () => items.LocalizationInfos, NameProperty = "LocalizationInfos" });

                }
                return localizationinfos;
            }
        }

        public CylaLia.BaseLayer.DI.TypeOfAdvancedRulesEnum TypeOfAdvancedRules
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TypeOfAdvancedRulesEnum>(items.TypeOfAdvancedRules); }
            // Converts back to the SAPbobsCOM enum before assigning, mirroring the getter's
            // conversion.
            set { items.TypeOfAdvancedRules = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TypeOfAdvancedRulesEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum NoDiscounts
        {
            get { return SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(items.NoDiscounts); }
            set { items.NoDiscounts = SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string AssetClass
        {
            get { return items.AssetClass; }
            set { items.AssetClass = value; }
        }
    }
}
