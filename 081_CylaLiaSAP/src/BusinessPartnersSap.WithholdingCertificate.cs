/*
 * Exposes the withholding-tax and certificate fields of the wrapped SAP business partner object
 * through the BaseLayer interface, converting yes/no values with Wrapper.ConvertEnum and passing
 * strings and dates through unchanged.
 */
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCom.BaseCOMBridge,
                                CylaLia.BaseLayer.DI.BusinessPartners
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum Equalization
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.Equalization); }
            set { businesspartners.Equalization = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value); }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum SubjectToWithholdingTax
        {
            get
            {
                SAPbobsCOM.BoYesNoNoneEnum result = businesspartners.SubjectToWithholdingTax;
                // The SAP field is tri-state, so boNONE is mapped to tNO here rather than
                // converted, keeping the getter within the two-state BaseLayer enum.
                if (result == SAPbobsCOM.BoYesNoNoneEnum.boNONE)
                    return CylaLia.BaseLayer.DI.BoYesNoEnum.tNO;

                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(result);
            }
            // The getter's boNONE-to-tNO mapping is one-way: writing back a value that was read
            // passes tNO through ConvertEnum rather than restoring boNONE.
            set { businesspartners.SubjectToWithholdingTax = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoNoneEnum>(value); }
        }
        public string CertificateNumber
        {
            get { return businesspartners.CertificateNumber; }
            set { businesspartners.CertificateNumber = value; }
        }
        public DateTime ExpirationDate
        {
            get { return businesspartners.ExpirationDate; }
            set { businesspartners.ExpirationDate = value; }
        }
        public string NationalInsuranceNum
        {
            get { return businesspartners.NationalInsuranceNum; }
            set { businesspartners.NationalInsuranceNum = value; }
        }
    }
}
