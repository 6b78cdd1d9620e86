/*
 * Wraps a SAP Business One DI LandedCostsCodes COM object behind the BaseLayer.DI.LandedCostsCodes
 * interface. Scalar properties pass straight through to the COM object, and AllocationBy is
 * converted between the two enum types. Browser and UserFields are wrapped on first access and
 * recorded in disposables. GetByKey, Add and Update call the COM method and then Execute with the
 * method name, either directly when TransactionManager reports a transaction for Token, or inside
 * SingleExecutionWithoutTransaction otherwise.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using SAP = SAPbobsCOM;

    /// <summary>
    /// The Wraps attribute names SAP.LandedCostsCodes as the COM type this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAP.LandedCostsCodes))]
    class LandedCostsCodesSap : BaseCOMBridge, BaseLayer.DI.LandedCostsCodes
    {
        #region Members

        /// <summary>
        /// Every member reads this field at call time, so replacing it through SetOriginalSapObject
        /// redirects all of them; it becomes null after DisposeImp.
        /// </summary>
        SAP.LandedCostsCodes landedcostscodes;
        public SAP.LandedCostsCodes OriginalSapObject { get => landedcostscodes; private set => landedcostscodes = value; }
        private string token;

        #endregion
        #region Constructors

        public LandedCostsCodesSap(SAP.LandedCostsCodes __landedcostscodes)
        {
            landedcostscodes = __landedcostscodes;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Both branches of GetByKey, Add and Update pass this key to TransactionManager to pick
        /// the execution path.
        /// </summary>
        public string Token { get => token; set => token = value; }

        BaseLayer.DI.DataBrowser browser;
        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // Caching means only the first read creates a wrapper and registers it; later
                // reads return the same instance.
                if (browser == null)
                {
                    browser = landedcostscodes.Browser.GetWrapper<SAP.DataBrowser>(this);
                    // The lambda reads landedcostscodes when it is invoked, not when it is
                    // registered, so it reaches the Browser of whatever object the field holds
                    // then.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => landedcostscodes.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        BaseLayer.DI.UserFields userfields;

        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Same lazy pattern as Browser: one wrapper per instance, registered once in
                    // disposables.
                    userfields = landedcostscodes.UserFields.GetWrapper<SAP.UserFields>(this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => landedcostscodes.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public string Code
        {
            get { return landedcostscodes.Code; }
            set { landedcostscodes.Code = value; }
        }

        public string Name
        {
            get { return landedcostscodes.Name; }
            set { landedcostscodes.Name = value; }
        }

        public BaseLayer.DI.BoAllocationByEnum AllocationBy
        {
            // The getter converts the SAP enum to the BaseLayer enum, and the setter converts it
            // back.
            get { return landedcostscodes.AllocationBy.ConvertEnum<BaseLayer.DI.BoAllocationByEnum>(); }
            set { landedcostscodes.AllocationBy = value.ConvertEnum<SAP.BoAllocationByEnum>(); }
        }

        public string LandedCostsAllocationAccount
        {
            get { return landedcostscodes.LandedCostsAllocationAccount; }
            set { landedcostscodes.LandedCostsAllocationAccount = value; }
        }

        #endregion
        #region Methods

        public void SaveToFile(string bstrFileName)
        {
            landedcostscodes.SaveToFile(bstrFileName);
            // Execute runs only if the COM call returns; an exception from SaveToFile skips it.
            Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            landedcostscodes.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            return landedcostscodes.GetAsXML();
        }

        public bool GetByKey(string bstrCode)
        {
            // Inside an open transaction, the call runs directly so it joins that transaction.
            if (TransactionManager.InTransaction(Token))
            {
                bool _result = landedcostscodes.GetByKey(bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return _result;
            }
            // With no open transaction, the same two steps run in a lambda that
            // SingleExecutionWithoutTransaction invokes; its result is returned.
            return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
            {
                bool _result = landedcostscodes.GetByKey(bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return _result;
            }, Token);
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // The int from the COM Add is returned unchanged to the caller.
                int _result = landedcostscodes.Add();
                Execute(OriginalSapObject, "Add");
                return _result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
            {
                int _result = landedcostscodes.Add();
                Execute(OriginalSapObject, "Add");
                return _result;
            }, Token);
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int _result = landedcostscodes.Update();
                Execute(OriginalSapObject, "Update");
                return _result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
            {
                int _result = landedcostscodes.Update();
                Execute(OriginalSapObject, "Update");
                return _result;
            }, Token);
        }

        #endregion
        #region BaseCOMBridge

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so the release still has
            // a target.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return landedcostscodes;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, an argument that is not a LandedCostsCodes fails at
            // runtime rather than at compile time.
            landedcostscodes = (dynamic)newObject;
        }

        #endregion
    }
}
