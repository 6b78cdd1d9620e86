/*
 * Exposes a SAP Business One sales opportunity COM object through the wrapper interface, passing
 * most property reads and writes straight to the held salesopportunities object. Enum values are
 * translated between the wrapper's enum type and the SAPbobsCOM enum on each access. The Interests
 * and Reasons child collections are wrapped lazily on first read, cached in fields, and registered
 * in disposables with a delegate that re-reads the underlying COM value and the property's name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class SalesOpportunitiesSap : BaseCOMBridge, SalesOpportunities
    {
        public System.DateTime ClosingDate
        {
            get
            {
                return salesopportunities.ClosingDate;
            }

            set
            {
                salesopportunities.ClosingDate = value;
            }
        }

        public int BPChannelContact
        {
            get
            {
                return salesopportunities.BPChannelContact;
            }

            set
            {
                salesopportunities.BPChannelContact = value;
            }
        }

        public string BPChanelCode
        {
            get
            {
                return salesopportunities.BPChanelCode;
            }

            set
            {
                salesopportunities.BPChanelCode = value;
            }
        }

        public BoSoClosedInTypes ClosingType
        {
            get
            {
                // Converted on every read, so the wrapper enum is never cached; the setter does
                // the reverse conversion into the SAPbobsCOM enum.
                return Wrapper.Wrapper.ConvertEnum<BoSoClosedInTypes>(salesopportunities.ClosingType);
            }

            set
            {
                salesopportunities.ClosingType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSoClosedInTypes>(value);
            }
        }

        public SalesOpportunitiesInterests Interests
        {
            get
            {
                // The wrapper is built once per instance, and later reads return the cached
                // object, so all callers share one Interests wrapper.
                if (interests == null)
                {
                    interests = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitiesInterests>(salesopportunities.Interests, this);
                    // Added only on first creation, so each collection gets a single descriptor
                    // naming it and linking back to its COM source.
                    disposables.Add(new DisposeDecriptor {
                        BaseObject = interests,
                        GetOriginSAPValueMethod = () => salesopportunities.Interests,
                        NameProperty = "Interests"
                    });
                }
                return interests;
            }
        }

        public SalesOpportunitiesReasons Reasons
        {
            get
            {
                if (reasons == null)
                {
                    // Same lazy pattern as Interests, with its own cache field and descriptor.
                    reasons = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitiesReasons>(salesopportunities.Reasons, this);
                    disposables.Add(new DisposeDecriptor {
                        BaseObject = reasons,
                        GetOriginSAPValueMethod = () => salesopportunities.Reasons,
                        NameProperty = "Reasons"
                    });
                }
                return reasons;
            }
        }

        public int AttachmentEntry
        {
            get
            {
                return salesopportunities.AttachmentEntry;
            }

            set
            {
                salesopportunities.AttachmentEntry = value;
            }
        }

        /// <summary>
        /// Read-only: no setter is exposed for the stage number.
        /// </summary>
        public int CurrentStageNumber => salesopportunities.CurrentStageNumber;
    }
}
