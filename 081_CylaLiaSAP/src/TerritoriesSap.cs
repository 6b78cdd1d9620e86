/*
 * Wraps one SAP Business One Territories COM object and forwards every property and call to it,
 * converting enums and wrapping sub-objects along the way. Add, Update, Remove and GetByKey each
 * check whether the Token belongs to an open transaction: if it does, they call the COM object
 * directly; if not, they run the same call through the transaction manager's single execution.
 * After most COM calls, Execute receives the original object and the method name. Child wrappers
 * are built once and recorded in the inherited disposables list, and DisposeImp releases the COM
 * object itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Territories))]
    internal class TerritoriesSap : BaseCom.BaseCOMBridge, Territories
    {
        /// <summary>
        /// The wrapped COM object that every member reads and writes; SetOriginalSapObject can swap
        /// it.
        /// </summary>
        private SAPbobsCOM.Territories territories;
        /// <summary>
        /// Key passed to the transaction manager; when it is null or unset, the result depends on
        /// how the manager treats that key.
        /// </summary>
        private string token;
        private UserFields userfields;
        private DataBrowser browser;
        /// <summary>
        /// The setter is private, so outside code can replace the wrapped object only through
        /// SetOriginalSapObject.
        /// </summary>
        public SAPbobsCOM.Territories OriginalSapObject { get => territories; private set => territories = value; }
        public TerritoriesSap(SAPbobsCOM.Territories __territories)
        {
            territories = __territories;
        }

        public string Token { get => token; set => token = value; }
        /// <summary>
        /// PostSharp leaves this getter out of its logging aspect.
        /// </summary>
        [Log(AttributeExclude = true)]
        public int TerritoryID => territories.TerritoryID;
        public string Description { get => territories.Description; set => territories.Description = value; }

        public int LocationIndex { get => territories.LocationIndex; set => territories.LocationIndex = value; }

        /// <summary>
        /// Both directions go through ConvertEnum, mapping between the wrapper's BoYesNoEnum and
        /// SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum Inactive { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(territories.Inactive); set => territories.Inactive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        public int Parent { get => territories.Parent; set => territories.Parent = value; }

        public UserFields UserFields
        {
            get
            {
                // Built on first access and cached, so later reads return the same wrapper and it
                // is registered only once.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(territories.UserFields, this);
                    // The lambda reads the territories field when it is invoked, so after
                    // SetOriginalSapObject it returns the UserFields of the new object, not the
                    // old one.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => territories.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(territories.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => territories.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public int Add()
        {
            // Inside an open transaction the call runs directly, with no extra wrapping.
            if (TransactionManager.InTransaction(Token))
            {
                int result = territories.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }
            // The lambda repeats the direct branch unchanged; only the surrounding execution
            // differs, and its return value is passed back to the caller.
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int result = territories.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }, Token);
        }
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = territories.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int result = territories.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }, Token);
        }
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = territories.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int result = territories.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }, Token);
        }
        public bool GetByKey(int lID)
        {
            if (TransactionManager.InTransaction(Token))
            {
                bool result = territories.GetByKey(lID);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                bool result = territories.GetByKey(lID);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }

        /// <summary>
        /// FileName is passed by ref, so any change the COM call makes to it reaches the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            territories.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Returns the COM result directly, and unlike the neighbouring methods it makes no Execute
        /// call afterwards.
        /// </summary>
        public string GetAsXML()
        {
            return territories.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            territories.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // After this the field is null, so any later property or method call on this wrapper
            // throws a NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return territories;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast postpones the conversion to run time, so an object that cannot be
            // converted fails here when assigned, not at compile time.
            territories = (dynamic)newObject;
        }
    }
}
