/*
 * Exposes a business partner's e-document district and representative fields as string properties.
 * Each getter reads, and each setter writes, the same-named member of businesspartners directly,
 * so the values live only in that object and each read sees its current state.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners, IDisposable, IBaseSap
    {
        /// <summary>
        /// The setter passes value on unchanged, and null or empty strings are not checked here.
        /// </summary>
        public string EDocDistrict
        {
            get
            {
                return businesspartners.EDocDistrict;
            }
            set
            {
                businesspartners.EDocDistrict = value;
            }
        }
        /// <summary>
        /// First name and surname are kept as two separate members, and nothing here joins or
        /// splits them.
        /// </summary>
        public string EDocRepresentativeFirstName
        {
            get
            {
                return businesspartners.EDocRepresentativeFirstName;
            }
            set
            {
                businesspartners.EDocRepresentativeFirstName = value;
            }
        }
        public string EDocRepresentativeSurname
        {
            get
            {
                return businesspartners.EDocRepresentativeSurname;
            }
            set
            {
                businesspartners.EDocRepresentativeSurname = value;
            }
        }
        public string EDocRepresentativeCompany
        {
            get
            {
                return businesspartners.EDocRepresentativeCompany;
            }
            set
            {
                businesspartners.EDocRepresentativeCompany = value;
            }
        }
        /// <summary>
        /// No format check is made on the fiscal code, so any string is forwarded as given.
        /// </summary>
        public string EDocRepresentativeFiscalCode
        {
            get
            {
                return businesspartners.EDocRepresentativeFiscalCode;
            }
            set
            {
                businesspartners.EDocRepresentativeFiscalCode = value;
            }
        }
        /// <summary>
        /// Like the other properties, this one keeps no copy of the value.
        /// </summary>
        public string EDocRepresentativeAdditionalId
        {
            get
            {
                return businesspartners.EDocRepresentativeAdditionalId;
            }
            set
            {
                businesspartners.EDocRepresentativeAdditionalId = value;
            }
        }
    }
}
