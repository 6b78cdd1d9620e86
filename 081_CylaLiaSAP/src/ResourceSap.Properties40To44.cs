/*
 * Exposes five yes/no settings of the wrapped resource object through the base layer's BoYesNoEnum
 * type, so callers never handle the SAPbobsCOM enum directly. Each property stores no value of its
 * own: every get and set goes straight to the same-named member of resource, converting with
 * Wrapper.Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum Property40
        {
            get
            {
                // The generic argument names the target enum, so a read converts the COM value
                // into the base-layer type.
                return Wrapper.Wrapper.ConvertEnum < CylaLia.BaseLayer.DI.BoYesNoEnum>(resource.Property40);
            }

            set
            {
                // A write converts the other way, so a value set here and read back passes through
                // two conversions.
                resource.Property40 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property41
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(resource.Property41);
            }

            set
            {
                resource.Property41 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property42
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(resource.Property42);
            }

            set
            {
                resource.Property42 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Property43
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(resource.Property43);
            }

            set
            {
                resource.Property43 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Property44 repeats the pattern and touches only resource.Property44.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Property44
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(resource.Property44);
            }

            set
            {
                resource.Property44 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
