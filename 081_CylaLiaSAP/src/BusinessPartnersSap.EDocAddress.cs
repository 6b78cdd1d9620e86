/*
 * Exposes a business partner's e-document address (street, number, building, zip, city, country)
 * on this bridge class. Each property reads or writes the same-named member of the wrapped
 * businesspartners object, so this part holds no state of its own.
 */
#region

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

#endregion

namespace CylaLia.SAP {
    partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners {
        /// <summary>
        /// Reads and writes reach the wrapped object at once; nothing is cached here.
        /// </summary>
        public string EDocStreet {
            get => this.businesspartners.EDocStreet;
            set => this.businesspartners.EDocStreet = value;
        }

        public string EDocStreetNumber {
            get => this.businesspartners.EDocStreetNumber;
            set => this.businesspartners.EDocStreetNumber = value;
        }

        /// <summary>
        /// The only numeric field, passed through as an int.
        /// </summary>
        public int EDocBuildingNumber {
            get => this.businesspartners.EDocBuildingNumber;
            set => this.businesspartners.EDocBuildingNumber = value;
        }

        public string EDocZipCode {
            get => this.businesspartners.EDocZipCode;
            set => this.businesspartners.EDocZipCode = value;
        }

        public string EDocCity {
            get => this.businesspartners.EDocCity;
            set => this.businesspartners.EDocCity = value;
        }

        /// <summary>
        /// No validation or formatting happens at this layer.
        /// </summary>
        public string EDocCountry {
            get => this.businesspartners.EDocCountry;
            set => this.businesspartners.EDocCountry = value;
        }
    }
}
