/*
 * Adapts a SAPbobsCOM BusinessPartners COM object to the BaseLayer.DI.BusinessPartners interface.
 * The constructor stores the COM object, and the properties here read and write straight through
 * to it. Enum values are converted between the two libraries' types. The fields declare the
 * DI-layer types for the partner's sub-objects.
 */
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPartners))]
    partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners
    {
        /// <summary>
        /// Backing object for every forwarding property; a null value passed to the constructor
        /// makes CardCode and CardType throw NullReferenceException on access.
        /// </summary>
        private SAPbobsCOM.BusinessPartners businesspartners;
        private IArrayMapper<BaseLayer.DI.BoYesNoEnum> __Properties;
        private BaseLayer.DI.UserFields userfields;
        private BaseLayer.DI.ContactEmployees contactemployees;
        private BaseLayer.DI.DataBrowser browser;
        private BaseLayer.DI.BPAddresses addresses;
        private BaseLayer.DI.BPAccountReceivablePayble accountrecivablepayables;
        private BaseLayer.DI.BPPaymentMethods bppaymentmethods;
        private BaseLayer.DI.BPWithholdingTax bpwithholdingtax;
        private BaseLayer.DI.BPPaymentDates bppaymentdates;
        private BaseLayer.DI.BPBankAccounts bpbankaccounts;
        private BaseLayer.DI.BPFiscalTaxID fiscaltaxid;
        private BaseLayer.DI.DiscountGroups discountgroups;
        private BaseLayer.DI.BPBranchAssignment bpbranchassignment;
        private BaseLayer.DI.BPIntrastatExtension intrastatextension;
        private BaseLayer.DI.BPBlockSendingMarketingContents bpblocksendingmarketingcontents;

        public SAPbobsCOM.BusinessPartners OriginalSapObject
        {
            get { return businesspartners; }
            private set { businesspartners = value; }
        }

        /// <summary>
        /// Stores the reference as given, so changes made through this wrapper act on the caller's
        /// COM object.
        /// </summary>
        public BusinessPartnersSap(SAPbobsCOM.BusinessPartners __businesspartners)
        {
            businesspartners = __businesspartners;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        string tokenValue;

        public string Token
        {
            get { return tokenValue; }
            set { tokenValue = value; }
        }

        public string CardCode
        {
            get { return businesspartners.CardCode; }
            set { businesspartners.CardCode = value; }
        }

        public BaseLayer.DI.BoCardTypes CardType
        {
            // Wrapper.ConvertEnum maps each direction, so DI callers never handle SAPbobsCOM enum
            // types.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoCardTypes>(businesspartners.CardType); }
            set { businesspartners.CardType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCardTypes>(value); }
        }
    }
}
