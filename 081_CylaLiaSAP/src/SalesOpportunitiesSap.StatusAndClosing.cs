/*
 * Exposes status, closing figures, descriptive fields and child collections of the wrapped
 * SAPbobsCOM sales opportunity held in the salesopportunities field, as one part of the partial
 * SalesOpportunitiesSap class. Most properties pass reads and writes straight through to that COM
 * object. Status converts between the wrapper enum and the SAPbobsCOM enum. Lines, Competition and
 * Partners each build a child wrapper on first access and register it in the shared disposables
 * list.
 */
using CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;
    
    internal partial class SalesOpportunitiesSap : BaseCOMBridge, SalesOpportunities
    {
        /// <summary>
        /// The getter converts the COM value on every read, and the setter converts back to
        /// SAPbobsCOM.BoSoOsStatus before assigning, so no status is cached here.
        /// </summary>
        public BoSoOsStatus Status
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoSoOsStatus>(salesopportunities.Status);
            }
            set
            {
                salesopportunities.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSoOsStatus>(value);
            }
        }

        public int ReasonForClosing
        {
            get
            {
                return salesopportunities.ReasonForClosing;
            }
            set
            {
                salesopportunities.ReasonForClosing = value;
            }
        }

        public double TotalAmountLocal
        {
            get
            {
                return salesopportunities.TotalAmountLocal;
            }
            set
            {
                salesopportunities.TotalAmountLocal = value;
            }
        }

        /// <summary>
        /// This and the closing-profit, percentage and stage properties below have no setter, so
        /// callers can only read these values through this wrapper.
        /// </summary>
        public double TotalAmounSystem
        {
            get
            {
                return salesopportunities.TotalAmounSystem;
            }
        }

        public double ClosingGrossProfitLocal
        {
            get
            {
                return salesopportunities.ClosingGrossProfitLocal;
            }
        }

        public double ClosingGrossProfitSystem
        {
            get
            {
                return salesopportunities.ClosingGrossProfitSystem;
            }
        }

        public double ClosingPercentage
        {
            get
            {
                return salesopportunities.ClosingPercentage;
            }
        }

        public double CurrentStageNo
        {
            get
            {
                return salesopportunities.CurrentStageNo;
            }
        }

        public SalesOpportunitiesLines Lines
        {
            get
            {
                // Lazy creation: the first read builds the wrapper, passing this as its parent.
                // Later reads return the cached instance while the field stays non-null, so the
                // descriptor below is added only alongside a new wrapper.
                if(lines==null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitiesLines>(salesopportunities.Lines, this);
                    // The descriptor pairs the wrapper with a lambda that re-reads
                    // salesopportunities.Lines and with the name "Lines", so the list entry can be
                    // tied back to its COM property.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = ()=>salesopportunities.Lines, NameProperty = "Lines" });
                }
                return lines;
            }
        }

        public SalesOpportunitiesCompetition Competition
        {
            get
            {
                // Same lazy pattern as Lines, keyed on the competition field and named
                // "Competition".
                if (competition == null)
                {
                    competition = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitiesCompetition>(salesopportunities.Competition, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = competition, GetOriginSAPValueMethod = () => salesopportunities.Competition, NameProperty = "Competition" });
                }
                return competition;
            }
        }

        public SalesOpportunitiesPartners Partners
        {
            get
            {
                // Same lazy pattern again for partners, registered under "Partners".
                if (partners == null)
                {
                    partners = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitiesPartners>(salesopportunities.Partners, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = partners, GetOriginSAPValueMethod = () => salesopportunities.Partners, NameProperty = "Partners" });
                }
                return partners;
            }
        }

        public string OpportunityName
        {
            get
            {
                return salesopportunities.OpportunityName;
            }
            set
            {
                salesopportunities.OpportunityName = value;
            }
        }

        public int Industry
        {
            get
            {
                return salesopportunities.Industry;
            }
            set
            {
                salesopportunities.Industry = value;
            }
        }

        /// <summary>
        /// This property is read-only; there is no setter for the linked document type.
        /// </summary>
        public int LinkedDocumentType
        {
            get
            {
                return salesopportunities.LinkedDocumentType;
            }
        }
    }
}
