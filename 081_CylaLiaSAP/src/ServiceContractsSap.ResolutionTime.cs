/*
 * Exposes a service contract's resolution time and unit, description, and Monday and Tuesday flags
 * by forwarding each get and set to the wrapped servicecontracts object. Enum values are converted
 * between this layer's types and the SAPbobsCOM types in both directions.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ServiceContractsSap : BaseCOMBridge, BaseLayer.DI.ServiceContracts
    {

        /// <summary>
        /// The int passes through unchanged, and no range is checked here.
        /// </summary>
        public int ResolutionTime { get => servicecontracts.ResolutionTime;
            set => servicecontracts.ResolutionTime = value; }
        
        /// <summary>
        /// The getter converts the SAPbobsCOM value to this layer's enum and the setter converts it
        /// back, so callers of these properties see only this layer's enums.
        /// </summary>
        public BoResolutionUnits ResolutionUnit { get => Wrapper.Wrapper.ConvertEnum<BoResolutionUnits>(servicecontracts.ResolutionUnit);
            set => servicecontracts.ResolutionUnit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoResolutionUnits>(value); }
        
        public string Description { get => servicecontracts.Description;
            set => servicecontracts.Description = value; }
        
        public BoYesNoEnum MondayEnabled { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecontracts.MondayEnabled);
            set => servicecontracts.MondayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        
        public BoYesNoEnum TuesdayEnabled { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecontracts.TuesdayEnabled);
            set => servicecontracts.TuesdayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
