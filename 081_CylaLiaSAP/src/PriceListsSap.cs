/*
 * Adapts an SAP Business One price list COM object to the CylaLia PriceLists interface. Plain
 * properties pass straight through to the wrapped object, and enum properties convert between the
 * SAP and CylaLia enum types. UserFields and Browser are wrapped on first access, then cached and
 * recorded in the inherited disposables list. GetByKey, Add, Update and Remove first ask
 * TransactionManager whether Token is in a transaction. If it is, they call the COM object
 * directly; if not, they pass the same work to SingleExecutionWithoutTransaction. DisposeImp
 * releases the COM object, so the instance cannot be used after that.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute names SAPbobsCOM.PriceLists as the COM type this class adapts.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PriceLists))]
    class PriceListsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.PriceLists
    {
        /// <summary>
        /// Every property and method goes through this field, and DisposeImp sets it to null, so
        /// any member used after disposal throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.PriceLists pricelists;

        /// <summary>
        /// The setter is private, so only the constructor and DisposeImp assign through it;
        /// SetOriginalSapObject writes the field directly instead.
        /// </summary>
        public SAPbobsCOM.PriceLists OriginalSapObject { get { return pricelists; } private set { pricelists = value; } }

        /// <summary>
        /// The COM object is stored as given, with no null check, so a null argument only fails on
        /// first member access.
        /// </summary>
        public PriceListsSap(SAPbobsCOM.PriceLists __pricelists)
        {
            OriginalSapObject = __pricelists;
        }

        private string token;
        /// <summary>
        /// Token is what the transactional methods pass to TransactionManager; it is null until a
        /// caller assigns it.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }

        private BaseLayer.DI.UserFields userfields;
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once per instance and then reused. The descriptor's lambda
                // reads pricelists.UserFields again each time it runs, rather than returning the
                // cached wrapper.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(pricelists.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return pricelists.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        private BaseLayer.DI.DataBrowser browser;
        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // Browser uses the same lazy wrap-and-register pattern as UserFields, under the
                // name "Browser".
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(pricelists.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return pricelists.Browser; },
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        /// <summary>
        /// Enum properties convert between the SAP and CylaLia enum types in each direction on
        /// every get and set, so nothing is cached here and each access reads or writes the COM
        /// object.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoRoundingMethod RoundingMethod { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRoundingMethod>(pricelists.RoundingMethod); set => pricelists.RoundingMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRoundingMethod>(value); }
        public CylaLia.BaseLayer.DI.BoPriceListGroupNum GroupNum { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoPriceListGroupNum>(pricelists.GroupNum); set => pricelists.GroupNum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPriceListGroupNum>(value); }
        public int BasePriceList { get => pricelists.BasePriceList; set => pricelists.BasePriceList = value; }
        public double Factor { get => pricelists.Factor; set => pricelists.Factor = value; }
        /// <summary>
        /// The price list number has no setter here, so callers can only read it from a loaded or
        /// added record.
        /// </summary>
        public int PriceListNo { get => pricelists.PriceListNo; }
        public string PriceListName { get => pricelists.PriceListName; set => pricelists.PriceListName = value; }
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsGrossPrice { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(pricelists.IsGrossPrice); set => pricelists.IsGrossPrice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public CylaLia.BaseLayer.DI.BoYesNoEnum Active { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(pricelists.Active); set => pricelists.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public DateTime ValidFrom { get => pricelists.ValidFrom; set => pricelists.ValidFrom = value; }
        public DateTime ValidTo { get => pricelists.ValidTo; set => pricelists.ValidTo = value; }
        public string DefaultPrimeCurrency { get => pricelists.DefaultPrimeCurrency; set => pricelists.DefaultPrimeCurrency = value; }
        public string DefaultAdditionalCurrency1 { get => pricelists.DefaultAdditionalCurrency1; set => pricelists.DefaultAdditionalCurrency1 = value; }
        public string DefaultAdditionalCurrency2 { get => pricelists.DefaultAdditionalCurrency2; set => pricelists.DefaultAdditionalCurrency2 = value; }
        public CylaLia.BaseLayer.DI.BoRoundingRule RoundingRule { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRoundingRule>(pricelists.RoundingRule); set => pricelists.RoundingRule = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRoundingRule>(value); }
        public double FixedAmount { get => pricelists.FixedAmount; set => pricelists.FixedAmount = value; }
        public string RoundingFormatIntegerPart { get => pricelists.RoundingFormatIntegerPart; set => pricelists.RoundingFormatIntegerPart = value; }
        public string RoundingFormatDecimalPart { get => pricelists.RoundingFormatDecimalPart; set => pricelists.RoundingFormatDecimalPart = value; }
        /// <summary>
        /// The returned bool is whatever the COM GetByKey reports. On success the wrapped object
        /// holds that record's values, which the properties above then expose.
        /// </summary>
        public bool GetByKey(string QueueID)
        {
            string key = QueueID;
            // Inside a transaction the lookup runs inline. Outside one, the same lambda goes to
            // SingleExecutionWithoutTransaction along with Token, and its result is returned.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                var result = pricelists.GetByKey(key);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(delegate ()
            {
                var result = pricelists.GetByKey(key);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }

        /// <summary>
        /// FileName is passed by ref, so any change the COM call makes to it reaches the caller's
        /// variable.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            pricelists.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// The int result is the COM Update return code, passed through unchanged on both branches.
        /// </summary>
        public int Update()
        {
            {
                if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
                {
                    var result = UpdateCore();
                    return result;
                }
                return TransactionManager.SingleExecutionWithoutTransaction(delegate ()
                {
                    var result = UpdateCore();
                    return result;
                }, Token);
            }
        }
        /// <summary>
        /// Keeping the COM call and its Execute step in one method ensures both branches of Update
        /// do exactly the same work.
        /// </summary>
        private int UpdateCore()
        {
            int result = pricelists.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }

        /// <summary>
        /// Add follows the same transaction check as Update; only the core COM call differs.
        /// </summary>
        public int Add()
        {
            {
                if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
                {
                    var result = AddCore();
                    return result;
                }
                return TransactionManager.SingleExecutionWithoutTransaction(delegate ()
                {
                    var result = AddCore();
                    return result;
                }, Token);
            }
        }
        /// <summary>
        /// The COM Add return code goes back unchanged after Execute has been called with "Add".
        /// </summary>
        private int AddCore()
        {
            int result = pricelists.Add();
            Execute(OriginalSapObject, "Add");
            return result;
        }

        /// <summary>
        /// Unlike the other COM calls here, GetAsXML returns the string directly, with no Execute
        /// step afterwards.
        /// </summary>
        public string GetAsXML()
        {
            string xml;
            xml = pricelists.GetAsXML();
            return xml;
        }

        public void SaveToFile(string FileName)
        {
            pricelists.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        /// <summary>
        /// Remove follows the same transaction check as Update and Add, deleting the currently
        /// loaded record through RemoveCore.
        /// </summary>
        public int Remove()
        {
            {
                if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
                {
                    var result = RemoveCore();
                    return result;
                }
                return TransactionManager.SingleExecutionWithoutTransaction(delegate ()
                {
                    var result = RemoveCore();
                    return result;
                }, Token);
            }
        }
        private int RemoveCore()
        {
            int result = pricelists.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }

        /// <summary>
        /// The COM object is released first and the reference cleared after, so
        /// GetOriginalSapObject returns null from then on.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// This hands back the raw COM object as object, for code that works only through the base
        /// class.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            object result;
            result = pricelists;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so the conversion to SAPbobsCOM.PriceLists is checked
            // at run time rather than compile time; the UserFields and Browser wrappers already
            // cached are left as they are.
            pricelists = (dynamic)newObject;
        }
    }
}
