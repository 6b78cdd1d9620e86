/*
 * Exposes the remarks text and four yes/no flags of the wrapped SAPbobsCOM resource in the
 * resource field. Every getter and setter reads or writes that object directly and keeps no value
 * of its own.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ResourceSap : BaseCOMBridge, Resource
    {
        /// <summary>
        /// Remarks is passed through unchanged because both sides use a plain string.
        /// </summary>
        public string Remarks { get => resource.Remarks; set => resource.Remarks = value; }
        /// <summary>
        /// The getter converts the SAPbobsCOM.BoYesNoEnum into this layer's BoYesNoEnum, and the
        /// setter converts it back, so callers never handle the COM enum type. Property2 to
        /// Property4 repeat this pattern.
        /// </summary>
        public BoYesNoEnum Property1 { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property1); set => resource.Property1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum Property2 { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property2); set => resource.Property2 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum Property3 { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property3); set => resource.Property3 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum Property4 { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property4); set => resource.Property4 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
