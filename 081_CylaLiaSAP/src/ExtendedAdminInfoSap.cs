/*
 * Adapts a single SAPbobsCOM.ExtendedAdminInfo COM object to the project's ExtendedAdminInfo
 * interface. Each property forwards its get and set straight to the held COM object. The yes/no
 * flags go through Wrapper.ConvertEnum to map between the project's BoYesNoEnum and the SAPbobsCOM
 * enum. Token is the one value kept only in this wrapper. The base bridge works on the raw object
 * through GetOriginalSapObject and SetOriginalSapObject, and releases it through DisposeImp, after
 * which no property may be touched.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The PostSharp Log aspect on the class logs every member call, except members that opt out
    /// with AttributeExclude. The Wraps attribute names SAPbobsCOM.ExtendedAdminInfo as the wrapped
    /// type.
    /// </summary>
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedAdminInfo))]
    class ExtendedAdminInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ExtendedAdminInfo
    {
        /// <summary>
        /// Sole backing reference for every forwarding property. It is replaced by
        /// SetOriginalSapObject and set to null by DisposeImp.
        /// </summary>
        private SAPbobsCOM.ExtendedAdminInfo extendedadmininfo;
        /// <summary>
        /// Held in this wrapper only. Nothing here passes it to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns. The private setter exists so
        /// DisposeImp can clear the reference after releasing it.
        /// </summary>
        public SAPbobsCOM.ExtendedAdminInfo OriginalSapObject
        {
            get
            {
                return (SAPbobsCOM.ExtendedAdminInfo)extendedadmininfo;
            }
            private set
            {
                extendedadmininfo = (SAPbobsCOM.ExtendedAdminInfo)value;
            }

        }

        /// <summary>
        /// Stores the given reference as is, with no null check. A null argument only shows up on
        /// the first property access, as a NullReferenceException.
        /// </summary>
        public ExtendedAdminInfoSap(SAPbobsCOM.ExtendedAdminInfo __extendedadmininfo) : base()
        {
            this.extendedadmininfo = __extendedadmininfo;
        }
        /// <summary>
        /// Excluded from the Log aspect so the token value is not written to logs. Reads and writes
        /// touch only the local field.
        /// </summary>
        [Log(AttributeExclude = true)]
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;

            }
        }
        /// <summary>
        /// String properties like this one hand the value to the COM object unchanged. There is no
        /// trimming, null substitution or validation at this layer.
        /// </summary>
        public string AddressType
        {

            get
            {
                return extendedadmininfo.AddressType;
            }
            set
            {
                extendedadmininfo.AddressType = value;
            }
        }
        public string StreetNo
        {

            get
            {
                return extendedadmininfo.StreetNo;
            }
            set
            {
                extendedadmininfo.StreetNo = value;
            }
        }
        /// <summary>
        /// Integer code properties are forwarded without any range check here, so any int,
        /// including zero or negative values, reaches the COM object as given.
        /// </summary>
        public int STDCode
        {

            get
            {
                return extendedadmininfo.STDCode;
            }
            set
            {
                extendedadmininfo.STDCode = value;
            }
        }
        public int STDCodeForeign
        {

            get
            {
                return extendedadmininfo.STDCodeForeign;
            }
            set
            {
                extendedadmininfo.STDCodeForeign = value;
            }
        }
        public int NatureOfCompanyCode
        {

            get
            {
                return extendedadmininfo.NatureOfCompanyCode;
            }
            set
            {
                extendedadmininfo.NatureOfCompanyCode = value;
            }
        }
        public int EconomicActivityTypeCode
        {

            get
            {
                return extendedadmininfo.EconomicActivityTypeCode;
            }
            set
            {
                extendedadmininfo.EconomicActivityTypeCode = value;
            }
        }
        public string CreditContributionOriginCode
        {

            get
            {
                return extendedadmininfo.CreditContributionOriginCode;
            }
            set
            {
                extendedadmininfo.CreditContributionOriginCode = value;
            }
        }
        public string IPIPeriodCode
        {

            get
            {
                return extendedadmininfo.IPIPeriodCode;
            }
            set
            {
                extendedadmininfo.IPIPeriodCode = value;
            }
        }
        public int CooperativeAssociationTypeCode
        {

            get
            {
                return extendedadmininfo.CooperativeAssociationTypeCode;
            }
            set
            {
                extendedadmininfo.CooperativeAssociationTypeCode = value;
            }
        }
        public int ProfitTaxationCode
        {

            get
            {
                return extendedadmininfo.ProfitTaxationCode;
            }
            set
            {
                extendedadmininfo.ProfitTaxationCode = value;
            }
        }
        public int CompanyQualificationCode
        {

            get
            {
                return extendedadmininfo.CompanyQualificationCode;
            }
            set
            {
                extendedadmininfo.CompanyQualificationCode = value;
            }
        }
        public int DeclarerTypeCode
        {

            get
            {
                return extendedadmininfo.DeclarerTypeCode;
            }
            set
            {
                extendedadmininfo.DeclarerTypeCode = value;
            }
        }
        /// <summary>
        /// The getter converts the COM enum to the project's BoYesNoEnum, and the setter converts
        /// the other way. Both conversions rely entirely on Wrapper.ConvertEnum. Every BoYesNoEnum
        /// property below repeats this two-way pattern.
        /// </summary>
        public BoYesNoEnum IPITaxContributor
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.IPITaxContributor);
            }
            set
            {
                extendedadmininfo.IPITaxContributor = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string CommercialRegister
        {

            get
            {
                return extendedadmininfo.CommercialRegister;
            }
            set
            {
                extendedadmininfo.CommercialRegister = value;
            }
        }
        /// <summary>
        /// The DateTime is passed through with no conversion or adjustment in this wrapper.
        /// </summary>
        public DateTime DateOfIncorporation
        {

            get
            {
                return extendedadmininfo.DateOfIncorporation;
            }
            set
            {
                extendedadmininfo.DateOfIncorporation = value;
            }
        }

        public string SPEDProfile
        {

            get
            {
                return extendedadmininfo.SPEDProfile;
            }
            set
            {
                extendedadmininfo.SPEDProfile = value;
            }
        }

        /// <summary>
        /// Another plain int pass-through. Its meaning is defined by the COM object, not by this
        /// class.
        /// </summary>
        public int EnvironmentType
        {

            get
            {
                return extendedadmininfo.EnvironmentType;
            }
            set
            {
                extendedadmininfo.EnvironmentType = value;
            }
        }

        /// <summary>
        /// Same two-way enum conversion as IPITaxContributor, applied to the COM property of the
        /// same name.
        /// </summary>
        public BoYesNoEnum Opting4ICMS
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.Opting4ICMS);
            }
            set
            {
                extendedadmininfo.Opting4ICMS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string OKDPNumber
        {

            get
            {
                return extendedadmininfo.OKDPNumber;
            }
            set
            {
                extendedadmininfo.OKDPNumber = value;
            }
        }

        public string GlobalLocationNumber
        {

            get
            {
                return extendedadmininfo.GlobalLocationNumber;
            }
            set
            {
                extendedadmininfo.GlobalLocationNumber = value;
            }
        }

        public BoYesNoEnum EnableIntrastat
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.EnableIntrastat);
            }
            set
            {
                extendedadmininfo.EnableIntrastat = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Plain string pass-through. It is logged like other members, unlike AuthorityPassword
        /// below.
        /// </summary>
        public string AuthorityUser
        {

            get
            {
                return extendedadmininfo.AuthorityUser;
            }
            set
            {
                extendedadmininfo.AuthorityUser = value;
            }
        }

        /// <summary>
        /// Excluded from the Log aspect so the password is not written to logs. Unlike Token, the
        /// value is stored on the COM object itself.
        /// </summary>
        [Log(AttributeExclude = true)]
        public string AuthorityPassword
        {

            get
            {
                return extendedadmininfo.AuthorityPassword;
            }
            set
            {
                extendedadmininfo.AuthorityPassword = value;
            }
        }

        /// <summary>
        /// URL strings are forwarded as raw text. No format check is done here.
        /// </summary>
        public string URLforGoodsTransportService
        {

            get
            {
                return extendedadmininfo.URLforGoodsTransportService;
            }
            set
            {
                extendedadmininfo.URLforGoodsTransportService = value;
            }
        }

        public string URLforInvoiceTypeService
        {

            get
            {
                return extendedadmininfo.URLforInvoiceTypeService;
            }
            set
            {
                extendedadmininfo.URLforInvoiceTypeService = value;
            }
        }

        public BoYesNoEnum ElectronicApprovalForGoodsTransEnabled
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.ElectronicApprovalForGoodsTransEnabled);
            }
            set
            {
                extendedadmininfo.ElectronicApprovalForGoodsTransEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum ElectronicApprovalForInvoiceEnabled
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.ElectronicApprovalForInvoiceEnabled);
            }
            set
            {
                extendedadmininfo.ElectronicApprovalForInvoiceEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Each BoYesNoEnum flag from here on maps one to one onto the COM property of the same
        /// name through ConvertEnum.
        /// </summary>
        public BoYesNoEnum AllowInactiveItemsInInventoryOpeningBalance
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.AllowInactiveItemsInInventoryOpeningBalance);
            }
            set
            {
                extendedadmininfo.AllowInactiveItemsInInventoryOpeningBalance = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum AllowInactiveItemsInInventoryCountingAndPosting
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.AllowInactiveItemsInInventoryCountingAndPosting);
            }
            set
            {
                extendedadmininfo.AllowInactiveItemsInInventoryCountingAndPosting = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum AutoAssignNewBranchToBP
        {

            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(extendedadmininfo.AutoAssignNewBranchToBP);
            }
            set
            {
                extendedadmininfo.AutoAssignNewBranchToBP = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// Releases the COM object first and clears the field second. The release needs the live
        /// reference, so the order cannot be swapped. Once the field is null, every forwarding
        /// property throws a NullReferenceException, and GetOriginalSapObject returns null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        /// <summary>
        /// Returns the raw COM reference typed as object, for base-bridge code that needs the
        /// underlying instance. The value is null after DisposeImp.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return extendedadmininfo;
        }

        /// <summary>
        /// The dynamic cast defers the type check to run time. Passing anything that is not a
        /// SAPbobsCOM.ExtendedAdminInfo throws at this assignment, and passing null simply clears
        /// the field. The previously held object is replaced without being released by this method.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            extendedadmininfo = (dynamic)newObject;
        }
    }
}
