/*
 * Exposes five yes/no settings of the wrapped resource object through this layer's own BoYesNoEnum
 * type. Every getter and setter forwards straight to the matching property on resource,
 * translating the enum with Wrapper.Wrapper.ConvertEnum in whichever direction the access needs.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public BoYesNoEnum Property60
        {
            // Nothing is cached, so each read returns the underlying object's current value.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property60);
            // The value is converted to SAPbobsCOM.BoYesNoEnum first, because that is the type the
            // wrapped object's property takes.
            set => resource.Property60 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        /// <summary>
        /// Properties 61 to 64 repeat this pattern and differ only in which property of resource
        /// they forward to.
        /// </summary>
        public BoYesNoEnum Property61
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property61);
            set => resource.Property61 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum Property62
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property62);
            set => resource.Property62 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum Property63
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property63);
            set => resource.Property63 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum Property64
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property64);
            set => resource.Property64 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
