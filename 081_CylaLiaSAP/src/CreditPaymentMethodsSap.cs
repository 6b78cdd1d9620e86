/*
 * Adapts an SAPbobsCOM CreditPaymentMethods COM object to the BaseLayer.DI.CreditPaymentMethods
 * interface, passing scalar properties straight through and converting the installment enum in
 * both directions. Browser and UserFields are wrapped on first access and registered in the
 * inherited disposables list, together with a delegate that re-reads the COM property. GetByKey,
 * Add, Update and Remove check whether Token is in a transaction and, if not, run through
 * SingleExecutionWithoutTransaction. Each COM method call except GetAsXML is followed by Execute
 * with the raw object and the operation name. DisposeImp releases the COM object and clears the
 * reference.
 */
#region

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

#endregion

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CreditPaymentMethods))]
    internal class CreditPaymentMethodsSap : BaseCOMBridge, BaseLayer.DI.CreditPaymentMethods
    {
        /// <summary>
        /// Backing COM object; DisposeImp sets it to null, so members used after disposal throw
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CreditPaymentMethods creditpaymentmethods;
        public SAPbobsCOM.CreditPaymentMethods OriginalSapObject { get { return creditpaymentmethods; } private set { creditpaymentmethods = value; } }

        /// <summary>
        /// Key passed to TransactionManager to decide whether calls join an open transaction.
        /// </summary>
        private string token;
        /// <summary>
        /// Browser and userfields stay null until first read, then hold the cached wrapper.
        /// </summary>
        private BaseLayer.DI.DataBrowser browser = null;
        private BaseLayer.DI.UserFields userfields = null;

        public CreditPaymentMethodsSap(SAPbobsCOM.CreditPaymentMethods __creditpaymentmethods)
        {
            creditpaymentmethods = __creditpaymentmethods;
        }
        public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// The first get wraps the COM Browser with this as parent and records a DisposeDecriptor
        /// whose delegate fetches the current COM value by name; later gets return the same
        /// wrapper.
        /// </summary>
        public BaseLayer.DI.DataBrowser Browser { get { if (browser == null) { browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(creditpaymentmethods.Browser, this); disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return creditpaymentmethods.Browser; }, NameProperty = "Browser" }); } return browser; } }
        public BaseLayer.DI.UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(creditpaymentmethods.UserFields, this); disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return creditpaymentmethods.UserFields; }, NameProperty = "UserFields" }); } return userfields; } }
        /// <summary>
        /// Read-only here: the code is exposed but never set through this wrapper.
        /// </summary>
        public int PaymentMethodCode { get { return creditpaymentmethods.PaymentMethodCode; } }
        public string Name { get { return creditpaymentmethods.Name; } set { creditpaymentmethods.Name = value; } }
        public int AssignedtoCreditCard { get { return creditpaymentmethods.AssignedtoCreditCard; } set { creditpaymentmethods.AssignedtoCreditCard = value; } }
        public string PaymentCode { get { return creditpaymentmethods.PaymentCode; } set { creditpaymentmethods.PaymentCode = value; } }
        public double MinimumCreditAmount { get { return creditpaymentmethods.MinimumCreditAmount; } set { creditpaymentmethods.MinimumCreditAmount = value; } }
        public double MinimumPaymentAmount { get { return creditpaymentmethods.MinimumPaymentAmount; } set { creditpaymentmethods.MinimumPaymentAmount = value; } }
        public double MaxQtyWithoutApproval { get { return creditpaymentmethods.MaxQtyWithoutApproval; } set { creditpaymentmethods.MaxQtyWithoutApproval = value; } }
        /// <summary>
        /// ConvertEnum maps between the BaseLayer and SAPbobsCOM enum types on get and on set.
        /// </summary>
        public BaseLayer.DI.InstallmentPaymentsPossiblityEnum InstallmentPaymentsPossible { get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.InstallmentPaymentsPossiblityEnum>(creditpaymentmethods.InstallmentPaymentsPossible); } set { creditpaymentmethods.InstallmentPaymentsPossible = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InstallmentPaymentsPossiblityEnum>(value); } }

        public void SaveToFile(string bstrFileName)
        {
            creditpaymentmethods.SaveToFile(bstrFileName);
            // Execute runs after the COM call, with the operation name identifying which call it
            // follows.
            Execute(OriginalSapObject, "SaveToFile");

        }
        public void SaveXML(ref string pbstrFileName)
        {
            creditpaymentmethods.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");

        }
        /// <summary>
        /// Unlike the other methods, this neither checks the transaction state nor calls Execute.
        /// </summary>
        public string GetAsXML()
        {
            string _retType = creditpaymentmethods.GetAsXML();
            return _retType;

        }
        /// <summary>
        /// Returns the COM result; the lookup runs directly inside an open transaction, otherwise
        /// it is wrapped as a single execution for Token.
        /// </summary>
        public bool GetByKey(int lCode)
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                bool _retType = creditpaymentmethods.GetByKey(lCode);
                Execute(OriginalSapObject, "GetByKey");
                return _retType;
            }
            else
            {
                
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { 
                bool _retType = creditpaymentmethods.GetByKey(lCode);
                Execute(OriginalSapObject, "GetByKey");
                return _retType;}, Token);
            }

        }

        /// <summary>
        /// Returns the int result of the COM Add; both branches go through AddInternal, so the call
        /// and Execute stay identical with or without a transaction.
        /// </summary>
        public int Add()
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                return AddInternal();
            }
            else
            {
                
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { return AddInternal(); }, Token);
            }

        }

        public int Update()
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                return UpdateInternal();
            }
            else
            {
                
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { return UpdateInternal(); }, Token);
            }

        }

        public int Remove()
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                return RemoveInternal();
            }
            else
            {
                
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { return RemoveInternal(); }, Token);
            }

        }

        /// <summary>
        /// Shared body for Add; Execute runs after the COM Add and before its result is returned.
        /// </summary>
        private int AddInternal()
        {
            int _retType = creditpaymentmethods.Add();
            Execute(OriginalSapObject, "Add");
            return _retType;

        }
        /// <summary>
        /// Shared body for Update, with the same call-then-Execute order.
        /// </summary>
        private int UpdateInternal()
        {
            int _retType = creditpaymentmethods.Update();
            Execute(OriginalSapObject, "Update");
            return _retType;

        }
        /// <summary>
        /// Shared body for Remove, with the same call-then-Execute order.
        /// </summary>
        private int RemoveInternal()
        {
            int _retType = creditpaymentmethods.Remove();
            Execute(OriginalSapObject, "Remove");
            return _retType;

        }
        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and then drops the reference.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return creditpaymentmethods;
        }

        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object of another type fails
        /// only when this assignment runs.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            creditpaymentmethods = (dynamic)newObject;
        }
    }
}
