/*
 * Adapts an SAP Business One DI API Payments COM object to the BaseLayer.DI.Payments interface.
 * Scalar properties read and write the wrapped object directly, and enum properties are converted
 * between the two enum types on each get and set. The UserFields child is wrapped on first access,
 * cached in a field, and registered in disposables.
 */
#pragma warning disable 1591

using SAPbobsCOM;


namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;
    [Wrapper.Wraps(WrapperType = typeof(Payments))]
    partial class PaymentsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Payments
    {
        #region fields
        private Payments payments;
        private string sessionToken;
        private BaseLayer.DI.UserFields userfields;
        private BaseLayer.DI.Payments_Checks checks;
        private BaseLayer.DI.Payments_Invoices invoices;
        private BaseLayer.DI.Payments_CreditCards creditcards;
        private BaseLayer.DI.Payments_Accounts accountpayments;
        private BaseLayer.DI.DataBrowser browser;
        private BaseLayer.DI.BillOfExchange billofexchange;
        private BaseLayer.DI.CashFlowAssignments primaryformitems;
        private BaseLayer.DI.Payments_ApprovalRequests payments_approvalrequests;
        private BaseLayer.DI.WithholdingTaxDataWTX withholdingtaxdatawtx;
        private BaseLayer.DI.WithholdingTaxCertificates withholdingtaxcertificates;
        private BaseLayer.DI.ElectronicProtocols electronicprotocols;
        #endregion
        #region properties
        /// <summary>
        /// Returns the same object held in payments; only this class can replace it.
        /// </summary>
        public Payments OriginalSapObject { get { return payments; } private set { payments = value; } }

        #endregion
        #region constructors
        /// <summary>
        /// No null check is made, so a null argument makes every forwarding property throw
        /// NullReferenceException on use.
        /// </summary>
        public PaymentsSap(Payments __payments)
        {
            payments = __payments;
        }
        #region properties

        public string Token { get { return sessionToken; } set { sessionToken = value; } }


        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Creates the wrapper only once, so later reads return the same cached instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.payments.UserFields, this);
                    // Registers the wrapper with a delegate that reads payments.UserFields again,
                    // plus the property name.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => payments.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }


        public int DocNum { get { return payments.DocNum; } set { payments.DocNum = value; } }

        /// <summary>
        /// The getter converts the SAP value to the BaseLayer enum, and the setter converts it
        /// back.
        /// </summary>
        public BaseLayer.DI.BoRcptTypes DocTypte { get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoRcptTypes>(payments.DocTypte); } set { payments.DocTypte = Wrapper.Wrapper.ConvertEnum<BoRcptTypes>(value); } }

        #endregion
        #endregion
    }
}
#pragma warning restore 1591
