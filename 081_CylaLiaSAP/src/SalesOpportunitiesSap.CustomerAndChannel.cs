/*
 * Exposes sales-opportunity fields through the CylaLia.BaseLayer.DI.SalesOpportunities interface
 * by forwarding each property get and set straight to the wrapped salesopportunities object.
 * Nothing is cached here, so every read returns the wrapped object's current value and every write
 * lands on it at once. The only state involved is that shared wrapped instance.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    internal partial class SalesOpportunitiesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunities
    {
        /// <summary>
        /// The value passes through unchanged in both directions, with no range or null check in
        /// this class.
        /// </summary>
        public int DataOwnershipfield
        {
            get
            {
                return this.salesopportunities.DataOwnershipfield;
            }
            set
            {
                this.salesopportunities.DataOwnershipfield = value;
            }
        }

        public string StatusRemarks
        {
            get
            {
                return this.salesopportunities.StatusRemarks;
            }
            set
            {
                this.salesopportunities.StatusRemarks = value;
            }
        }

        public string ProjectCode
        {
            get
            {
                return this.salesopportunities.ProjectCode;
            }
            set
            {
                this.salesopportunities.ProjectCode = value;
            }
        }

        /// <summary>
        /// The spelling BPChanelName matches the wrapped object's member that it forwards to.
        /// </summary>
        public string BPChanelName
        {
            get
            {
                return this.salesopportunities.BPChanelName;
            }
            set
            {
                this.salesopportunities.BPChanelName = value;
            }
        }

        /// <summary>
        /// Get-only, like DocumentCheckbox and LinkedDocumentNumber, so callers using this
        /// interface can read the value but cannot assign it.
        /// </summary>
        public int UserSignature
        {
            get
            {
                return this.salesopportunities.UserSignature;
            }
        }

        public string CustomerName
        {
            get
            {
                return this.salesopportunities.CustomerName;
            }
            set
            {
                this.salesopportunities.CustomerName = value;
            }
        }

        public string DocumentCheckbox
        {
            get {
                return this.salesopportunities.DocumentCheckbox;
            }
        }

        public string LinkedDocumentNumber
        {
            get {
                return this.salesopportunities.LinkedDocumentNumber;
            }
        }

        /// <summary>
        /// The int passes through as is, with no conversion or lookup here.
        /// </summary>
        public int Territory
        {
            get
            {
                return this.salesopportunities.Territory;
            }
            set
            {
                this.salesopportunities.Territory = value;
            }
        }
    }
}
