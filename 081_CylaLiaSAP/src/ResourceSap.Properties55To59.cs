/*
 * Exposes five yes/no settings of the wrapped resource object as the base layer's yes/no enum,
 * converting each value between the two enum types on every read and write.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using BoYesNoEnum = CylaLia.BaseLayer.DI.BoYesNoEnum;

namespace CylaLia.SAP
{
    partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource, IBaseSap
    {
        /// <summary>
        /// The unqualified BoYesNoEnum is the base layer's type through the using alias, so each
        /// getter converts from the COM type and each setter back to SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum Property55 { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property55); } set { resource.Property55 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public BoYesNoEnum Property56 { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property56); } set { resource.Property56 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public BoYesNoEnum Property57 { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property57); } set { resource.Property57 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public BoYesNoEnum Property58 { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property58); } set { resource.Property58 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        /// <summary>
        /// Nothing is cached: each get reads the wrapped resource again, so a change made on it
        /// elsewhere shows on the next read.
        /// </summary>
        public BoYesNoEnum Property59 { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Property59); } set { resource.Property59 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

    }
}
