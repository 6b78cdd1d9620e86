/*
 * Exposes the end date, termination date, description, agreement type and status of the
 * blanketagreement member through the base-layer BlanketAgreement interface. Every getter and
 * setter reads or writes the matching property of that member directly. The two enum properties
 * pass each value through Wrapper.Wrapper.ConvertEnum, between the base-layer enum and the
 * SAPbobsCOM enum.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class BlanketAgreementSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BlanketAgreement
    {
        /// <summary>
        /// Nothing is cached here, so each get returns whatever the blanketagreement member holds
        /// at that moment.
        /// </summary>
        public DateTime EndDate
        {
            set { blanketagreement.EndDate = value; }
            get { return blanketagreement.EndDate; }
        }

        public DateTime TerminateDate
        {
            set
            {
                blanketagreement.TerminateDate = value;
            }
            get { return blanketagreement.TerminateDate; }
        }

        public String Description
        {
            set
            {
                blanketagreement.Description = value;
            }
            get { return blanketagreement.Description; }
        }

        public CylaLia.BaseLayer.DI.BlanketAgreementTypeEnum AgreementType
        {
            set
            {
                // The type argument of ConvertEnum names the enum to produce: SAPbobsCOM's when
                // setting, the base-layer one when getting.
                blanketagreement.AgreementType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BlanketAgreementTypeEnum>(value);
            }
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BlanketAgreementTypeEnum>(blanketagreement.AgreementType); }
        }

        public CylaLia.BaseLayer.DI.BlanketAgreementStatusEnum Status
        {
            set
            {
                // Status uses the same two-way ConvertEnum pattern as AgreementType, with the
                // status enums.
                blanketagreement.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BlanketAgreementStatusEnum>(value);
            }
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BlanketAgreementStatusEnum>(blanketagreement.Status); }
        }
    }
}
