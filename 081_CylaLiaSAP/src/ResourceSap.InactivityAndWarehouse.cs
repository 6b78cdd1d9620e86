/*
 * Exposes a resource's active-to date, inactive flag and period, default warehouse and picture by
 * passing each get and set straight through to the wrapped resource object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ResourceSap : BaseCOMBridge, BaseLayer.DI.Resource
    {
        public DateTime ActiveTo
        {
            get { return resource.ActiveTo; }
            set { resource.ActiveTo = value; }
        }

        public BoYesNoEnum Inactive
        {
            // The getter converts the resource's flag to the layer's own BoYesNoEnum with
            // Wrapper.ConvertEnum. The setter converts back to SAPbobsCOM.BoYesNoEnum, so callers
            // of this property work with only the layer's enum type.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(resource.Inactive); }
            set { resource.Inactive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public DateTime InactiveFrom
        {
            get { return resource.InactiveFrom; }
            set { resource.InactiveFrom = value; }
        }

        public DateTime InactiveTo
        {
            get { return resource.InactiveTo; }
            set { resource.InactiveTo = value; }
        }

        public string DefaultWarehouse
        {
            get { return resource.DefaultWarehouse; }
            set { resource.DefaultWarehouse = value; }
        }

        public string Picture
        {
            get { return resource.Picture; }
            set { resource.Picture = value; }
        }
    }
}
