/*
 * Exposes four cost figures plus the active flag and start date of the object held in the resource
 * field by passing each read and write straight through to it. Nothing is cached here. Active is
 * the one member that translates values, mapping between this layer's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum through Wrapper.ConvertEnum in both directions.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, Resource, IBaseSap
    {
        /// <summary>
        /// Each getter reads the matching property of resource at call time, so a value set
        /// directly on resource shows here at once.
        /// </summary>
        public double Cost7
        {
            get
            {
                return this.resource.Cost7;
            }

            set
            {
                this.resource.Cost7 = value;
            }
        }

        public double Cost8
        {
            get
            {
                return this.resource.Cost8;
            }

            set
            {
                this.resource.Cost8 = value;
            }
        }

        public double Cost9
        {
            get
            {
                return this.resource.Cost9;
            }

            set
            {
                this.resource.Cost9 = value;
            }
        }

        public double Cost10
        {
            get
            {
                return this.resource.Cost10;
            }

            set
            {
                this.resource.Cost10 = value;
            }
        }

        public BoYesNoEnum Active
        {
            get
            {
                // The underlying SAPbobsCOM flag is passed to ConvertEnum with this layer's
                // BoYesNoEnum as the target type.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.resource.Active);
            }

            set
            {
                // Converts the other way, to SAPbobsCOM.BoYesNoEnum, because the wrapped object's
                // Active property is typed with the SAPbobsCOM enum.
                this.resource.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public DateTime ActiveFrom
        {
            get
            {
                return this.resource.ActiveFrom;
            }

            set
            {
                this.resource.ActiveFrom = value;
            }
        }
    }
}
