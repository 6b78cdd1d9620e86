/*
 * Exposes a business partner's validity period, validity remarks, frozen flag and frozen period by
 * forwarding each getter and setter to the member of the same name on the businesspartners field.
 * Nothing is cached or checked here, so each read returns that field's current value and each
 * write goes straight to it. Only the frozen flag is converted, between this layer's yes/no enum
 * and the SAPbobsCOM one.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
    {
        public DateTime ValidFrom
        {
            get
            {
                return businesspartners.ValidFrom;
            }
            set
            {
                businesspartners.ValidFrom = value;
            }
        }

        public DateTime ValidTo
        {
            get
            {
                return businesspartners.ValidTo;
            }
            set
            {
                businesspartners.ValidTo = value;
            }
        }

        public string ValidRemarks
        {
            get
            {
                return businesspartners.ValidRemarks;
            }
            set
            {
                businesspartners.ValidRemarks = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Frozen
        {
            get
            {
                // Reading maps the SAPbobsCOM yes/no value held by businesspartners into this
                // layer's enum through Wrapper.ConvertEnum.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.Frozen);
            }
            set
            {
                // Writing converts the other way, so callers work with the base-layer enum while
                // businesspartners receives the SAPbobsCOM type.
                businesspartners.Frozen = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public DateTime FrozenFrom
        {
            get
            {
                return businesspartners.FrozenFrom;
            }
            set
            {
                businesspartners.FrozenFrom = value;
            }
        }

        public DateTime FrozenTo
        {
            get
            {
                return businesspartners.FrozenTo;
            }
            set
            {
                businesspartners.FrozenTo = value;
            }
        }
    }
}
