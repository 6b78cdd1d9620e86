/*
 * Wraps an SAPbobsCOM.CustomsGroups COM object behind the CylaLia.BaseLayer.DI.CustomsGroups
 * interface, and passes most property reads and writes straight through to it. The Browser and
 * UserFields child objects are wrapped on first access and added to the inherited disposables
 * list, each with a delegate that re-reads the live COM value. GetByKey, Add, Update and Remove
 * first ask the TransactionManager whether Token has a transaction open. If it does, they call the
 * COM method directly; if not, they run it through SingleExecutionWithoutTransaction with the same
 * Token. After each of these, and after the two save methods, Execute receives the COM object and
 * the method name.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CustomsGroups))]
    [Log("detailed")]
    internal class CustomsGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CustomsGroups, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The wrapped COM object. DisposeImp releases it and sets it to null, after which every
        /// pass-through member throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CustomsGroups customsgroups;
        /// <summary>
        /// Passed to the TransactionManager by GetByKey, Add, Update and Remove, both to check for
        /// an open transaction and to run single executions, so it must be set before those calls.
        /// </summary>
        private string token;
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public SAPbobsCOM.CustomsGroups OriginalSapObject { get => customsgroups; private set => customsgroups = value; }

        public CustomsGroupsSap(SAPbobsCOM.CustomsGroups __customsgroups) { customsgroups = __customsgroups; }

        public string Token { get => token; set { token = value; } }

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is created once and cached. The descriptor stores a delegate that
                // reads customsgroups.Browser when it is invoked, so it sees the object current at
                // that moment rather than a value captured here.
                if (browser == null)
                {
                    this.browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(customsgroups.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => customsgroups.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Uses the same lazy wrap-and-register pattern as Browser, keyed by the name
                // "UserFields".
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(customsgroups.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => customsgroups.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Read-only here; no setter passes a value through to the COM object.
        /// </summary>
        public int Code => customsgroups.Code;

        public string Name { get => customsgroups.Name; set { customsgroups.Name = value; } }

        public string Number { get => customsgroups.Number; set { customsgroups.Number = value; } }

        public double Customs { get => customsgroups.Customs; set { customsgroups.Customs = value; } }

        public double Purchase { get => customsgroups.Purchase; set { customsgroups.Purchase = value; } }

        public double Other { get => customsgroups.Other; set { customsgroups.Other = value; } }

        public double Total { get => customsgroups.Total; set { customsgroups.Total = value; } }

        /// <summary>
        /// Converted from the SAP enum to the BaseLayer enum by ConvertEnum on every read, and has
        /// no setter.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Locked => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(customsgroups.Locked);

        public string CustomsAllocationAccount { get => customsgroups.CustomsAllocationAccount; set { customsgroups.CustomsAllocationAccount = value; } }

        public string CustomsExpenseAccount { get => customsgroups.CustomsExpenseAccount; set { customsgroups.CustomsExpenseAccount = value; } }

        public string PortAddress { get => customsgroups.PortAddress; set { customsgroups.PortAddress = value; } }

        public string PortState { get => customsgroups.PortState; set { customsgroups.PortState = value; } }

        public void SaveToFile(string bstrFileName)
        {
            customsgroups.SaveToFile(bstrFileName);
            // Execute runs only after the COM call has returned, and receives the object and the
            // method name; SaveXML follows the same order.
            Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            customsgroups.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Unlike the save methods, this returns the COM result without calling Execute.
        /// </summary>
        public string GetAsXML()
        {
            var result = customsgroups.GetAsXML();
            return result;
        }

        public bool GetByKey(int lGroupCode)
        {
            // Copies the key to a local that the lambda captures in the branch without a
            // transaction.
            int __lGroupCode = lGroupCode;
            bool result;
            // Inside an open transaction the lookup runs directly. Otherwise it is wrapped in a
            // single execution tied to Token. In both cases the bool from the COM GetByKey is
            // returned unchanged.
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                result = customsgroups.GetByKey(__lGroupCode);
                Execute(OriginalSapObject, "GetByKey");
            }
            else
            {
                result = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    var found = customsgroups.GetByKey(__lGroupCode);
                    Execute(OriginalSapObject, "GetByKey");
                    return found;
                }, Token);
            }
            return result;
        }

        public int Add()
        {
            int result;
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // The int returned by the COM Add is passed back as is and is not inspected by
                // this wrapper.
                result = customsgroups.Add();
                Execute(OriginalSapObject, "Add");
            }
            else
            {
                result = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var code = customsgroups.Add();
                    Execute(OriginalSapObject, "Add");
                    return code;
                }, Token);
            }
            return result;
        }

        public int Update()
        {
            int result;
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // Follows the same branch-on-transaction shape as Add, so Execute runs after the
                // update in both paths.
                result = customsgroups.Update();
                Execute(OriginalSapObject, "Update");
            }
            else
            {
                result = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var code = customsgroups.Update();
                    Execute(OriginalSapObject, "Update");
                    return code;
                }, Token);
            }
            return result;
        }

        public int Remove()
        {
            int result;
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // Uses the same transaction check and Execute ordering as Add and Update.
                result = customsgroups.Remove();
                Execute(OriginalSapObject, "Remove");
            }
            else
            {
                result = CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var code = customsgroups.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return code;
                }, Token);
            }
            return result;
        }

        public override void DisposeImp()
        {
            // Only the main COM object is released here; the child wrappers are tracked separately
            // in disposables.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() { return customsgroups; }

        /// <summary>
        /// Replaces the wrapped object. The cast throws InvalidCastException if newObject is not a
        /// CustomsGroups, and the cached Browser and UserFields wrappers are not reset.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { customsgroups = (SAPbobsCOM.CustomsGroups)newObject; }
    }
}
