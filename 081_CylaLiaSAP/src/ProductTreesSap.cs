/*
 * Wraps a SAPbobsCOM.ProductTrees COM object behind the ProductTrees interface. Scalar properties
 * read and write the held object directly, and enum properties go through Wrapper.ConvertEnum in
 * both directions. Child objects (Items, Browser, UserFields, Stages) are wrapped on first read,
 * cached in a field, and registered in the base class's disposables list. Add, Update, GetByKey
 * and Remove run directly when Token names an open transaction and otherwise through
 * TransactionManager.SingleExecutionWithoutTransaction; in both cases Execute receives the raw
 * object and the operation name after the COM call. DisposeImp releases the COM object and nulls
 * the reference, so later member calls find a null field.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProductTrees))]
    class ProductTreesSap : BaseCOMBridge, ProductTrees
    {
        /// <summary>
        /// This is the only reference to the COM object, and every member reads or writes through
        /// it. SetOriginalSapObject can replace it, but cached child wrappers keep whatever they
        /// were built from.
        /// </summary>
        private SAPbobsCOM.ProductTrees producttrees;

        /// <summary>
        /// The setter is private and is used only by DisposeImp, to clear the reference after
        /// release.
        /// </summary>
        public SAPbobsCOM.ProductTrees OriginalSapObject
        {
            get { return producttrees; }
            private set { this.producttrees = value; }
        }

        #region CTOR

        /// <summary>
        /// The argument is stored without a null check, so a null here makes every member fail on
        /// first use rather than at construction.
        /// </summary>
        public ProductTreesSap(SAPbobsCOM.ProductTrees __producttrees) : base()
        {
            this.producttrees = __producttrees;
        }

        #endregion CTOR
        /// <summary>
        /// Token stays null until set. Add, Update, GetByKey and Remove pass it to
        /// TransactionManager to decide whether a transaction is already open, so set it before
        /// calling them.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        private ProductTrees_Lines items;

        public ProductTrees_Lines Items
        {
            get
            {
                // The null check makes the wrapper a one-time creation. A second read of Items
                // returns the same instance and adds no second descriptor.
                if (items == null)
                {
                    items = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProductTrees_Lines>(producttrees.Items, this);
                    // The descriptor pairs the cached wrapper with a delegate that re-reads the
                    // child from the COM object. That delegate captures this, so it reads whatever
                    // object the producttrees field holds when it is invoked.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = items,
                        GetOriginSAPValueMethod = () => producttrees.Items,
                        NameProperty = "Items"
                    });
                }
                return this.items;
            }
        }

        public string TreeCode
        {
            get
            {
                return producttrees.TreeCode;
            }

            set
            {
                producttrees.TreeCode = value;
            }
        }

        public BoItemTreeTypes TreeType
        {
            get
            {
                // The COM enum is mapped to the interface enum here, and the setter maps the other
                // way, so callers never handle SAPbobsCOM enum types.
                return Wrapper.Wrapper.ConvertEnum<BoItemTreeTypes>(producttrees.TreeType);
            }

            set
            {
                producttrees.TreeType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoItemTreeTypes>(value);
            }
        }

        public double Quantity
        {
            get
            {
                return producttrees.Quantity;
            }

            set
            {
                producttrees.Quantity = value;
            }
        }

        private DataBrowser browser;

        public DataBrowser Browser
        {
            get
            {
                // Same lazy pattern as Items: created once, registered once under the name
                // "Browser".
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(producttrees.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => producttrees.Browser,
                        NameProperty = "Browser"
                    });
                }
                return this.browser;
            }
        }

        private UserFields userfields;

        public UserFields UserFields
        {
            get
            {
                // Created once and registered under "UserFields"; later reads reuse the cached
                // wrapper.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(producttrees.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => producttrees.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return this.userfields;
            }
        }

        public string DistributionRule
        {
            get
            {
                return producttrees.DistributionRule;
            }

            set
            {
                producttrees.DistributionRule = value;
            }
        }

        public string Project
        {
            get
            {
                return producttrees.Project;
            }

            set
            {
                producttrees.Project = value;
            }
        }

        public string DistributionRule2
        {
            get
            {
                return producttrees.DistributionRule2;
            }

            set
            {
                producttrees.DistributionRule2 = value;
            }
        }

        public string DistributionRule3
        {
            get
            {
                return producttrees.DistributionRule3;
            }

            set
            {
                producttrees.DistributionRule3 = value;
            }
        }

        public string DistributionRule4
        {
            get
            {
                return producttrees.DistributionRule4;
            }

            set
            {
                producttrees.DistributionRule4 = value;
            }
        }

        public string DistributionRule5
        {
            get
            {
                return producttrees.DistributionRule5;
            }

            set
            {
                producttrees.DistributionRule5 = value;
            }
        }

        public int PriceList
        {
            get
            {
                return producttrees.PriceList;
            }

            set
            {
                producttrees.PriceList = value;
            }
        }

        public string Warehouse
        {
            get
            {
                return producttrees.Warehouse;
            }

            set
            {
                producttrees.Warehouse = value;
            }
        }

        public BoYesNoEnum HideBOMComponentsInPrintout
        {
            get
            {
                // The yes/no flag is converted between the two BoYesNoEnum types just like
                // TreeType.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(producttrees.HideBOMComponentsInPrintout);
            }

            set
            {
                producttrees.HideBOMComponentsInPrintout = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double PlanAvgProdSize
        {
            get
            {
                return producttrees.PlanAvgProdSize;
            }

            set
            {
                producttrees.PlanAvgProdSize = value;
            }
        }

        public string ProductDescription
        {
            get
            {
                return producttrees.ProductDescription;
            }

            set
            {
                producttrees.ProductDescription = value;
            }
        }

        private ProductTrees_Stages stages;

        public ProductTrees_Stages Stages
        {
            get
            {
                // Same lazy pattern as Items: created once, registered once under the name
                // "Stages".
                if (stages == null)
                {
                    stages = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProductTrees_Stages>(producttrees.Stages, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = stages,
                        GetOriginSAPValueMethod = () => producttrees.Stages,
                        NameProperty = "Stages"
                    });
                }
                return this.stages;
            }
        }

        public int Add()
        {
            // With an open transaction for Token the COM call runs inline. Otherwise it is handed
            // to SingleExecutionWithoutTransaction as a lambda, and Add returns whatever that
            // method returns.
            if (TransactionManager.InTransaction(Token))
            {
                int returnValue = producttrees.Add();
                // Execute runs after Add whatever Add returned, so a nonzero result code still
                // reaches it before being returned to the caller.
                Execute(OriginalSapObject, "Add");
                return returnValue;
            }
            else
            {
                // The lambda repeats the inline branch exactly, so both paths call the COM method
                // and Execute in the same order.
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int returnValue = producttrees.Add();
                    Execute(OriginalSapObject, "Add");
                    return returnValue;
                }, Token);
            }
        }

        public int Update()
        {
            // Update follows the same two-branch pattern as Add, keyed on the same Token.
            if (TransactionManager.InTransaction(Token))
            {
                int returnValue = producttrees.Update();
                Execute(OriginalSapObject, "Update");
                return returnValue;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int returnValue = producttrees.Update();
                    Execute(OriginalSapObject, "Update");
                    return returnValue;
                }, Token);
            }
        }

        public bool GetByKey(string Key)
        {
            // Key is copied to a local that the lambda captures. Both branches pass the same value
            // to GetByKey.
            var p = Key;
            if (TransactionManager.InTransaction(Token))
            {
                bool returnValue = producttrees.GetByKey(p);
                // Execute follows the lookup even when GetByKey returns false for a missing key.
                Execute(OriginalSapObject, "GetByKey");
                return returnValue;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    bool returnValue = producttrees.GetByKey(p);
                    Execute(OriginalSapObject, "GetByKey");
                    return returnValue;
                }, Token);
            }
        }

        /// <summary>
        /// This call bypasses TransactionManager entirely. The COM call may change FileName, and
        /// because it is passed by ref the new value reaches the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            producttrees.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public int Remove()
        {
            // Remove uses the same transaction check and Execute ordering as Add and Update.
            if (TransactionManager.InTransaction(Token))
            {
                int returnValue = producttrees.Remove();
                Execute(OriginalSapObject, "Remove");
                return returnValue;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int returnValue = producttrees.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return returnValue;
                }, Token);
            }
        }

        /// <summary>
        /// Cancel, Close, GetAsXML and UpdateFromXML forward straight to the COM object, with
        /// neither Execute nor TransactionManager involved.
        /// </summary>
        public int Cancel()
        {
            return producttrees.Cancel();
        }

        public int Close()
        {
            return producttrees.Close();
        }

        public string GetAsXML()
        {
            return producttrees.GetAsXML();
        }

        /// <summary>
        /// Unlike the forwarding methods around it, SaveToFile reports to Execute after saving, but
        /// outside any transaction handling.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            producttrees.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public int UpdateFromXML(string FileName)
        {
            return producttrees.UpdateFromXML(FileName);
        }

        #region Dispose Methods

        /// <summary>
        /// The COM object is released before the field is cleared, because the release needs the
        /// reference. Afterwards GetOriginalSapObject returns null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Exposes the held COM object untyped, so generic code in the base class can reach it
        /// without knowing the concrete type.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return this.producttrees;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while null passes
        /// and leaves the wrapper without an object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.producttrees = (SAPbobsCOM.ProductTrees)newObject;
        }

        #endregion Dispose Methods
    }
}
