/*
 * Exposes five yes/no flags of the wrapped SAP resource through the BaseLayer Resource interface.
 * Each read and write converts the value between the BaseLayer.DI and SAPbobsCOM enum types.
 * Nothing is cached here: every getter and setter goes straight to the resource field, so values
 * reflect the underlying COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Resource, IDisposable, IBaseSap
    {
        public BoYesNoEnum Property15
        {
            // Reads the COM enum from resource and converts it, so callers of this getter receive
            // the BaseLayer type rather than the SAPbobsCOM one.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.Property15); }
            // Conversion runs the other way before assignment. Properties 16 to 19 below repeat
            // this two-way pattern for their own fields.
            set { resource.Property15 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum Property16
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.Property16); }
            set { resource.Property16 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum Property17
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.Property17); }
            set { resource.Property17 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum Property18
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.Property18); }
            set { resource.Property18 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum Property19
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resource.Property19); }
            set { resource.Property19 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
