/*
 * Forwards a handful of item properties straight to the wrapped `items` object, so every get and
 * set reads or writes it directly with no local state. Plain numbers and strings pass through
 * unchanged, while the yes/no flags are translated between the BaseLayer and SAPbobsCOM enum types
 * on each access.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        public double SalesUnitWidth1 { get => items.SalesUnitWidth1; set => items.SalesUnitWidth1 = value; }
        public BaseLayer.DI.BoYesNoEnum ForceSelectionOfSerialNumber { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.ForceSelectionOfSerialNumber); set => items.ForceSelectionOfSerialNumber = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BaseLayer.DI.BoYesNoEnum ManageSerialNumbersOnReleaseOnly { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.ManageSerialNumbersOnReleaseOnly); set => items.ManageSerialNumbersOnReleaseOnly = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BaseLayer.DI.BoYesNoEnum WTLiable { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.WTLiable); set => items.WTLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public string BaseUnitName { get => items.BaseUnitName; set => items.BaseUnitName = value; }
    }
}
