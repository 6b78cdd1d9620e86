/*
 * Exposes a business partner's interest, balance, VAT, shipping, password and indicator values by
 * forwarding each property to the wrapped SAP `businesspartners` COM object. The UserFields and
 * ContactEmployees collections are wrapped lazily on first read and cached in fields. Each new
 * wrapper is also registered in the shared `disposables` list with a callback that re-reads the
 * matching SAP collection. Most setters carry PostSharp detailed logging.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners
    {
        public double MinIntrest
        {
            get { return businesspartners.MinIntrest; }
            [Log("detailed")]
            set { businesspartners.MinIntrest = value; }
        }

        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Only the first read creates and registers the wrapper, so later reads return the
                // same instance and `disposables` gets a single entry for it.
                if (userfields == null)
                {
                    userfields = businesspartners.UserFields.GetWrapper(this);
                    // The lambda reads `businesspartners.UserFields` each time it is invoked, not
                    // once when the descriptor is built.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => businesspartners.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        /// <summary>
        /// The three balance properties have no setters, so callers can read these totals but
        /// cannot assign them.
        /// </summary>
        public double CurrentAccountBalance
        {
            get { return businesspartners.CurrentAccountBalance; }
        }

        public double OpenDeliveryNotesBalance
        {
            get { return businesspartners.OpenDeliveryNotesBalance; }
        }

        public double OpenOrdersBalance
        {
            get { return businesspartners.OpenOrdersBalance; }
        }

        public BaseLayer.DI.ContactEmployees ContactEmployees
        {
            get
            {
                if (contactemployees == null)
                {
                    contactemployees = businesspartners.ContactEmployees.GetWrapper(this);
                    disposables.Add(new DisposeDecriptor { BaseObject = contactemployees, GetOriginSAPValueMethod = () => businesspartners.ContactEmployees, NameProperty = "ContactEmployees" });
                }
                return contactemployees;
            }
        }

        public string VatGroup
        {
            get { return businesspartners.VatGroup; }
            [Log("detailed")]
            set { businesspartners.VatGroup = value; }
        }

        public int ShippingType
        {
            get { return businesspartners.ShippingType; }
            [Log("detailed")]
            set { businesspartners.ShippingType = value; }
        }

        public string Password
        {
            get { return businesspartners.Password; }
            // Unlike the other setters, this one is excluded from the logging aspect, so assigned
            // passwords are not passed to it.
            [Log(AttributeExclude = true)]
            set { businesspartners.Password = value; }
        }

        public string Indicator
        {
            get { return businesspartners.Indicator; }
            [Log("detailed")]
            set { businesspartners.Indicator = value; }
        }
    }
}
