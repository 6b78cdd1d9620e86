/*
 * Exposes five yes/no flags of the wrapped resource object through the layer's own BoYesNoEnum
 * type, so callers of the Resource interface never handle the SAPbobsCOM enum. Each getter reads
 * the matching property of the shared resource field and passes it through Wrapper.ConvertEnum,
 * and each setter does the reverse before writing.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    internal partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
    {
        public BoYesNoEnum Property45
        {
            get
            {
                // Nothing is cached, so every read goes to the underlying object and shows changes
                // made there at once.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property45);
            }

            set
            {
                // The value is converted to SAPbobsCOM.BoYesNoEnum because the underlying property
                // is typed with that enum, and the write goes straight to the resource object.
                resource.Property45 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property46
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property46);
            }

            set
            {
                resource.Property46 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property47
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property47);
            }

            set
            {
                resource.Property47 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property48
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property48);
            }

            set
            {
                resource.Property48 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Like the four properties above, this pair keeps no local state and works only through
        /// the shared resource field.
        /// </summary>
        public BoYesNoEnum Property49
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property49);
            }

            set
            {
                resource.Property49 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

    }
}
