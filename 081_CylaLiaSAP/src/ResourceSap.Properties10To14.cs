/*
 * Exposes five yes/no flags of the object held in the resource field as BaseLayer.DI enum values,
 * so code using this class works with BaseLayer.DI values rather than SAPbobsCOM ones. Each getter
 * reads its flag from the resource and passes it through Wrapper.ConvertEnum with the BaseLayer.DI
 * type as target. Each setter does the reverse with the SAPbobsCOM type. Nothing is cached, so
 * every get or set reaches the underlying object.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer;
    using BaseLayer.DI;
    using System;
    using System.Runtime.CompilerServices;
    using Wrapper;

    internal partial class ResourceSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Resource, IDisposable, IBaseSap
    {
        public BaseLayer.DI.BoYesNoEnum Property10
        {
            // The generic argument names the enum type to convert into, so reads go from
            // SAPbobsCOM to BaseLayer.DI.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.resource.Property10);
            set
            {
                 // Writes take effect on the resource object at once, with the generic argument
                 // now naming the SAPbobsCOM enum.
                 this.resource.Property10 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Property11 to Property14 repeat the Property10 pattern, each against its own same-named
        /// flag on the resource.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum Property11
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.resource.Property11);
            set
            {
                 this.resource.Property11 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum Property12
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.resource.Property12);
            set
            {
                 this.resource.Property12 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum Property13
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.resource.Property13);
            set
            {
                 this.resource.Property13 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoYesNoEnum Property14
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.resource.Property14);
            set
            {
                 this.resource.Property14 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
