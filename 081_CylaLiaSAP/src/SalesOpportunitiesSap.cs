/*
 * Wraps an SAPbobsCOM SalesOpportunities COM object behind the SalesOpportunities interface.
 * Scalar properties read and write straight through to the wrapped object. The UserFields and
 * Browser sub-objects are wrapped lazily on first access, and each wrapper is registered in
 * disposables with a delegate that fetches the matching SAP sub-object again.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunities))]
    internal partial class SalesOpportunitiesSap : BaseCOMBridge, SalesOpportunities
    {
        /// <summary>
        /// The wrapped COM object, assigned by the constructor. Every forwarding property
        /// dereferences it, so it must be non-null before any of them is used.
        /// </summary>
        private SAPbobsCOM.SalesOpportunities salesopportunities = null;

        [Log]
        public SAPbobsCOM.SalesOpportunities OriginalSapObject
        {
            get => salesopportunities;
            private set
            {
                salesopportunities = value;
            }
        }

        [Log]
        public SalesOpportunitiesSap(SAPbobsCOM.SalesOpportunities __salesopportunities)
            : base()
        {
            salesopportunities = __salesopportunities;
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
        private string tokenValue;
        [Log]
        public string Token { get => tokenValue; set => tokenValue = value; }

        private SalesOpportunitiesLines lines = null;
        private SalesOpportunitiesCompetition competition = null;
        private SalesOpportunitiesPartners partners = null;
        private SalesOpportunitiesInterests interests = null;
        private SalesOpportunitiesReasons reasons = null;

        private UserFields userfields = null;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is built on the first read and cached afterwards, so later reads
                // return the same instance and it is added to disposables once.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salesopportunities.UserFields, this);
                    // The descriptor keeps a delegate that reads salesopportunities.UserFields
                    // when called, rather than a stored copy of the SAP value.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => salesopportunities.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        private DataBrowser browser = null;
        public DataBrowser Browser
        {
            get
            {
                // Uses the same lazy, register-once pattern as UserFields.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(salesopportunities.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => salesopportunities.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        /// <summary>
        /// This is read-only, and each read queries the COM object.
        /// </summary>
        public int SequentialNo => salesopportunities.SequentialNo;

		[Log]
        public string CardCode { get => salesopportunities.CardCode; set => salesopportunities.CardCode = value; }
		
		[Log]
        public int SalesPerson { get => salesopportunities.SalesPerson; set => salesopportunities.SalesPerson = value; }
    }
}
