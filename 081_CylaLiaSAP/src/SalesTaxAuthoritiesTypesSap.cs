/*
 * Wraps an SAP `SalesTaxAuthoritiesTypes` COM object behind the `CylaLia.BaseLayer.DI` interface.
 * Plain properties pass straight through to the COM object, while yes/no values are converted
 * between the two `BoYesNoEnum` types. `Browser` and `UserFields` are wrapped on first access and
 * registered in `disposables`. `Add`, `GetByKey` and `Update` ask `TransactionManager` whether
 * `Token` is inside a transaction: if so they call SAP directly, otherwise they run the same work
 * through `SingleExecutionWithoutTransaction`. `DisposeImp` releases the COM object, after which
 * every forwarding member fails on the null field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;



namespace CylaLia.SAP
{
    /// <summary>
    /// Marks the SAP COM type that this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesTaxAuthoritiesTypes))]
    class SalesTaxAuthoritiesTypesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesTaxAuthoritiesTypes
    {
        /// <summary>
        /// The setter is private, so only `DisposeImp` clears the object; `SetOriginalSapObject`
        /// writes the field directly instead.
        /// </summary>
        public SAPbobsCOM.SalesTaxAuthoritiesTypes OriginalSapObject
        {
            get { return salestaxauthoritiestypes; }
            private set { salestaxauthoritiestypes = value; }
        }
        SAPbobsCOM.SalesTaxAuthoritiesTypes salestaxauthoritiestypes;

        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on the first
        /// member access.
        /// </summary>
        public SalesTaxAuthoritiesTypesSap(SAPbobsCOM.SalesTaxAuthoritiesTypes __salestaxauthoritiestypes)
        {
            salestaxauthoritiestypes = __salestaxauthoritiestypes;
        }

        /// <summary>
        /// Every transactional method passes this value to `TransactionManager`, so it should be
        /// set before `Add`, `GetByKey` or `Update` is called.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        #region Properties
        /// <summary>
        /// Read-only, because SAP fills in this value.
        /// </summary>
        public int UserSignature
        {
            get
            {
                return salestaxauthoritiestypes.UserSignature;
            }
        }
        public string Name
        {
            get
            {
                return salestaxauthoritiestypes.Name;
            }
            set
            {
                salestaxauthoritiestypes.Name = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum VAT
        {
            get
            {
                // `ConvertEnum` maps each value in both directions, so reads and writes go through
                // the same conversion.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxauthoritiestypes.VAT);
            }
            set
            {
                salestaxauthoritiestypes.VAT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// Read-only, with no setter forwarded.
        /// </summary>
        public int Numerator
        {
            get
            {
                return salestaxauthoritiestypes.Numerator;
            }
        }
        CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is created once and then cached. The descriptor's delegate reads
                // `Browser` from the current SAP object rather than from a captured value.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(salestaxauthoritiestypes.Browser, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => { return salestaxauthoritiestypes.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // This follows the same lazy pattern as `Browser`: wrap once, cache, and register
                // a descriptor named `UserFields`.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salestaxauthoritiestypes.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return salestaxauthoritiestypes.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;

            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum TaxCreditControl
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxauthoritiestypes.TaxCreditControl);
            }
            set
            {
                salestaxauthoritiestypes.TaxCreditControl = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public int NfTaxId
        {
            get
            {
                return salestaxauthoritiestypes.NfTaxId;
            }
            set
            {
                salestaxauthoritiestypes.NfTaxId = value;
            }
        }
        public int TaxParamSetId
        {
            get
            {
                return salestaxauthoritiestypes.TaxParamSetId;
            }
            set
            {
                salestaxauthoritiestypes.TaxParamSetId = value;
            }
        }
        #endregion
        #region Methods
        public int Add()
        {
            // Inside an open transaction the SAP call runs directly. Otherwise it is wrapped in a
            // single execution tied to `Token`, and the SAP return code is passed back unchanged
            // in both branches.
            if(TransactionManager.InTransaction(Token))
            {
                int result =  salestaxauthoritiestypes.Add();
                // `Execute` runs after the SAP call and before its result code is returned.
                Execute(OriginalSapObject, "Add");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
                    int result = salestaxauthoritiestypes.Add();
                    Execute(OriginalSapObject, "Add");
                    return result;
                }, Token);
            }         
        }
        public bool GetByKey(int Key)
        {
            // This uses the same transaction branching as `Add`, returning whether SAP found the
            // key.
            if(TransactionManager.InTransaction(Token))
            { 
                bool result = salestaxauthoritiestypes.GetByKey(Key);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    bool result = salestaxauthoritiestypes.GetByKey(Key);
                    Execute(OriginalSapObject, "GetByKey");
                    return result;
                }, Token);
            }
        }
        /// <summary>
        /// `FileName` is passed by reference, so the value SAP leaves in it reaches the caller.
        /// Unlike `Add`, there is no transaction check here.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            salestaxauthoritiestypes.SaveXML(ref FileName);
            Execute(OriginalSapObject, methodName: "SaveXML");
        }
        /// <summary>
        /// This mirrors `Add`, but calls SAP `Update` on the currently loaded record.
        /// </summary>
        public int Update()
        {
            if(TransactionManager.InTransaction(Token))
            {
                int result = salestaxauthoritiestypes.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
                    int result = salestaxauthoritiestypes.Update();
                    Execute(OriginalSapObject, "Update");
                    return result;
                }, Token);
            }         
        }
        public string GetAsXML()
        {
            // Unlike the other methods, no `Execute` call follows here.
            string result = salestaxauthoritiestypes.GetAsXML();
            return result;
        }
        /// <summary>
        /// This is not routed through `TransactionManager`, but `Execute` still follows the SAP
        /// call.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            salestaxauthoritiestypes.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        #endregion        

        public override void DisposeImp()
        {
            // The field is cleared after the release, so any later property or method call throws
            // `NullReferenceException`.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #region Related object useful methods
        public override object GetOriginalSapObject()
        {
            return salestaxauthoritiestypes;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The `dynamic` cast means a wrong object type fails at run time, not at compile time.
            // Later calls use the new object, while `browser` and `userfields` keep the wrappers
            // already cached.
            salestaxauthoritiestypes = (dynamic)newObject;
        }
        #endregion
    }
}
