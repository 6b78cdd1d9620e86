/*
 * Exposes part of a business partner through the base-layer interface by forwarding each string
 * property to the wrapped SAP object held in businesspartners, so every read and write acts on
 * that object and nothing is kept locally. The father-card type is converted between the
 * base-layer and SAP enums on each get and set. Properties builds its mapper over
 * OriginalSapObject on first access and then reuses it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.BaseCom;
using IBusinessPartners = CylaLia.BaseLayer.DI.BusinessPartners;
using SapBobsCom = SAPbobsCOM;
namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, IBusinessPartners
    {

        #region Properties

        #region String

        public string Pager
        {
            get
            {
                return businesspartners.Pager;
            }
            set
            {
                businesspartners.Pager = value;
            }
        }

        public string FatherCard
        {
            get
            {
                return businesspartners.FatherCard;
            }
            set
            {
                businesspartners.FatherCard = value;
            }
        }

        public string CardForeignName
        {
            get
            {
                return businesspartners.CardForeignName;
            }
            set
            {
                businesspartners.CardForeignName = value;
            }
        }

        #endregion String

        #region Enums

        public BoFatherCardTypes FatherType
        {
            get
            {
                // Reading converts the SAP value into the base-layer enum, and the setter converts
                // back, so a value read and then written passes through ConvertEnum twice.
                return Wrapper.Wrapper.ConvertEnum<BoFatherCardTypes>(businesspartners.FatherType);
            }
            set
            {
                businesspartners.FatherType = Wrapper.Wrapper.ConvertEnum<SapBobsCom.BoFatherCardTypes>(value);
            }
        }

        #endregion Enums

        #region Enum Arrays
        public IArrayMapper<BoYesNoEnum> Properties
        {
            get
            {
                if (__Properties == null)
                {
                    // Built from OriginalSapObject rather than businesspartners, and cached in
                    // __Properties so later reads get this same instance.
                    __Properties = new Test(OriginalSapObject);
                }
                return __Properties;
            }
        }

        #endregion Enum Arrays

        #region New String

        public string DeductionOffice
        {
            get
            {
                return businesspartners.DeductionOffice;
            }
            set
            {
                // The value passes straight to the SAP object with no check or conversion here.
                businesspartners.DeductionOffice = value;
            }
        }
        public string ExportCode
        {
            get
            {
                return businesspartners.ExportCode;
            }
            set
            {
                businesspartners.ExportCode = value;
            }
        }
        #endregion New String
        #endregion Properties
    }
}
