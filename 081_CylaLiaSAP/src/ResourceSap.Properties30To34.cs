/*
 * Exposes five yes/no flags of the resource object held by this partial class. Each value is
 * translated between the BaseLayer BoYesNoEnum and SAPbobsCOM.BoYesNoEnum through
 * Wrapper.ConvertEnum, in both directions. Every get and set goes straight to this.resource with
 * no local copy, so reads reflect its current state and writes pass on at once.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
    {
        /// <summary>
        /// The generic argument of ConvertEnum names the target type: the getter asks for the
        /// BaseLayer enum and the setter asks for the SAPbobsCOM one.
        /// </summary>
        public BoYesNoEnum Property30
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property30);
            }
            set
            {
                // The resource property takes the SAPbobsCOM enum, so the incoming value is
                // converted before it is assigned.
                this.resource.Property30 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property31
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property31);
            }
            set
            {
                this.resource.Property31 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property32
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property32);
            }
            set
            {
                this.resource.Property32 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property33
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property33);
            }
            set
            {
                this.resource.Property33 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum Property34
        {
            get
            {
                // This getter uses the same two-way pattern as Property30 to Property33, so a
                // change to the conversion applies to all five flags.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Property34);
            }
            set
            {
                this.resource.Property34 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
