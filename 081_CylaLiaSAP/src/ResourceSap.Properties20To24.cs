/*
 * Exposes five yes/no flags of the wrapped SAPbobsCOM resource through the layer's own
 * BoYesNoEnum. Each get or set converts with Wrapper.Wrapper.ConvertEnum and reads or writes the
 * resource field directly, so no value is cached here.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;

    internal partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
    {
        public BoYesNoEnum Property20
        {
            // Reading converts the COM enum into the layer's BoYesNoEnum so callers never depend
            // on SAPbobsCOM types.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property20);
            // The layer value must be converted back first, because the COM property only accepts
            // SAPbobsCOM.BoYesNoEnum.
            set => resource.Property20 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum Property21
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property21);
            set => resource.Property21 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum Property22
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property22);
            set => resource.Property22 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum Property23
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property23);
            set => resource.Property23 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum Property24
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property24);
            // As with the other flags, assignment goes straight through to the COM object.
            set => resource.Property24 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
