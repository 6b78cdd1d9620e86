/*
 * Exposes five yes/no flags of the wrapped resource object through the base-layer Resource
 * interface. Each getter reads its flag from the resource field and converts it to the base-layer
 * enum with Wrapper.ConvertEnum. Each setter converts the other way and writes the value straight
 * back, so nothing is stored here.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using BoYesNoEnum= CylaLia.BaseLayer.DI.BoYesNoEnum;
namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
    {
        public BoYesNoEnum Property25
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property25);
            }
            set
            {
                // The target type is spelled out as SAPbobsCOM.BoYesNoEnum because the alias would
                // otherwise make it the base-layer enum.
                resource.Property25 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property26
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property26);
            }
            set {
                resource.Property26 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property27
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property27);
            }
            set
            {
                resource.Property27 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property28
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property28);
            }
            set
            {
                resource.Property28 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property29
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property29);
            }
            set
            {
                // Like the other four flags, a write changes only the wrapped object.
                resource.Property29 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
