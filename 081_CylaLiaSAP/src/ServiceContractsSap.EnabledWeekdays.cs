/*
 * Exposes the Wednesday-through-Sunday enabled flags of the wrapped service contract as the
 * layer's own yes/no enum. Each getter reads the flag from the shared servicecontracts field and
 * converts it with ConvertEnum. Each setter converts the incoming value to the SAPbobsCOM enum and
 * writes it straight back, so nothing is cached here and every read reflects the underlying
 * object's current state.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.Wrapper;

    partial class ServiceContractsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceContracts
    {
        /// <summary>
        /// Reads and writes pass straight through servicecontracts, so that field must be assigned
        /// before first use.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum WednesdayEnabled
        {
            get
            {
                // The unqualified BoYesNoEnum here resolves to CylaLia.BaseLayer.DI, matching the
                // property type, while the setters name SAPbobsCOM explicitly. Keep that
                // qualification if usings change, or the conversion target becomes ambiguous.
                return servicecontracts.WednesdayEnabled.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                // Converts in the opposite direction, from the layer's enum to the SAPbobsCOM enum
                // that the COM property expects.
                servicecontracts.WednesdayEnabled = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ThursdayEnabled
        {
            get
            {
                return servicecontracts.ThursdayEnabled.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                servicecontracts.ThursdayEnabled = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum FridayEnabled
        {
            get
            {
                return servicecontracts.FridayEnabled.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                servicecontracts.FridayEnabled = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum SaturdayEnabled
        {
            get
            {
                return servicecontracts.SaturdayEnabled.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                servicecontracts.SaturdayEnabled = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        /// <summary>
        /// Follows the same read-convert and convert-write pattern as Wednesday, including the
        /// explicit SAPbobsCOM target in the setter.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum SundayEnabled
        {
            get
            {
                return servicecontracts.SundayEnabled.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                servicecontracts.SundayEnabled = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }
    }
}
