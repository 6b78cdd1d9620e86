/*
 * Exposes five yes/no flags of the wrapped resource object as the base layer's BoYesNoEnum,
 * translating to and from SAPbobsCOM.BoYesNoEnum with ConvertEnum. Nothing is cached: each getter
 * reads the resource field and each setter writes straight into it, so values always reflect that
 * object's current state.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, Resource, IBaseSap
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum Property5
        {
            // The value is converted on every read, so callers never handle the SAPbobsCOM type;
            // Property6 through Property9 follow the same pattern.
            get => this.resource.Property5.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();
            // The value is converted back before assignment because the wrapped object's property
            // takes the SAPbobsCOM enum, not the base layer's.
            set => this.resource.Property5 = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property6
        {
            get => this.resource.Property6.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();
            set => this.resource.Property6 = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property7
        {
            get => this.resource.Property7.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();
            set => this.resource.Property7 = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property8
        {
            get => this.resource.Property8.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();
            set => this.resource.Property8 = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property9
        {
            get => this.resource.Property9.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>();
            set => this.resource.Property9 = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }
    }
}
