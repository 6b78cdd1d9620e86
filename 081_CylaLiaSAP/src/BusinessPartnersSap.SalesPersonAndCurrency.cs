namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using System.Linq.Expressions;
    using System.Collections.Concurrent;
    using NLog;
    using Wrapper;


    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        /// <summary>
        /// Gets or sets the value of the FreeText property.
        /// </summary>
        public string FreeText
        {
            get
            {
                // Each read goes back to the wrapped object with nothing cached here, so a value
                // set through this class is seen again on the next read.
                return this.businesspartners.FreeText;
            }
            set
            {
                // No check or conversion happens on this side, so whatever the caller passes,
                // including null, goes straight to the wrapped object and any rejection comes from
                // there.
                this.businesspartners.FreeText = value;
            }
        }

        /// <summary>
        /// Gets and sets the SalesPersonCode property
        /// </summary>
        public int SalesPersonCode
        {
            get
            {
                return this.businesspartners.SalesPersonCode;
            }
            set
            {
                // The code is passed through as given, with no lookup that it names an existing
                // sales employee.
                this.businesspartners.SalesPersonCode = value;
            }
        }

        /// <summary>
        /// Gets and sets the currency.
        /// </summary>
        public string Currency
        {
            get
            {
                return this.businesspartners.Currency;
            }
            set
            {
                this.businesspartners.Currency = value;
            }
        }

        /// <summary>
        /// Gets and sets the value of the RateDiffAccount property.
        /// </summary>
        public string RateDiffAccount
        {
            get
            {
                return this.businesspartners.RateDiffAccount;
            }
            set
            {
                this.businesspartners.RateDiffAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the cellular value.
        /// </summary>
        public string Cellular
        {
            get
            {
                return this.businesspartners.Cellular;
            }
            set
            {
                this.businesspartners.Cellular = value;
            }
        }

        /// <summary>
        /// Gets and set the average lateness.
        /// </summary>
        public int AvarageLate
        {
            get
            {
                // The name AvarageLate is kept as the property name on the wrapped
                // businesspartners object, so renaming it here would break this passthrough.
                return this.businesspartners.AvarageLate;
            }
            set
            {
                this.businesspartners.AvarageLate = value;
            }
        }
    }
}
