/*
 * Wraps an SAPbobsCOM.SalesForecast COM object behind the BaseLayer.DI.SalesForecast interface.
 * Scalar properties are forwarded straight to the COM object, and View is converted between the
 * two enum types. The UserFields, Browser and Lines wrappers are built lazily on first access and
 * registered in disposables. Add, Update, Remove and GetByKey run on the COM object directly when
 * TransactionManager reports a transaction for Token; otherwise they go through
 * SingleExecutionWithoutTransaction. Each of those operations is followed by Execute with the
 * operation name.
 */
using System;
using System.Collections.Generic;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesForecast))]
    class SalesForecastSap:BaseCom.BaseCOMBridge,BaseLayer.DI.SalesForecast
    {
        #region Members

        /// <summary>
        /// The wrapped COM object that every forwarding property and operation reads through;
        /// SetOriginalSapObject can swap it and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.SalesForecast salesforecast;

        /// <summary>
        /// Passed to every TransactionManager call to decide whether an operation runs inside an
        /// existing transaction; it is null until a caller sets it.
        /// </summary>
        private string token;
        /// <summary>
        /// These cached child wrappers stay null until their property is first read.
        /// </summary>
        private BaseLayer.DI.UserFields userfields = null;
        private BaseLayer.DI.DataBrowser browser = null;
        private BaseLayer.DI.SalesForecast_Lines lines = null;

        #endregion Members

        #region Properties

        public SAPbobsCOM.SalesForecast OriginalSapObject { get { return salesforecast; } private set { salesforecast = value; } }

        #endregion Properties

        #region Constructor

        public SalesForecastSap(SAPbobsCOM.SalesForecast __salesforecast)
        {
            salesforecast = __salesforecast;
        }

        #endregion Constructor

        public string Token { get => token; set => token = value; }
        public DateTime ForecastStartDate { get { return salesforecast.ForecastStartDate; } set { salesforecast.ForecastStartDate = value; } }
        public DateTime ForecastEndDate { get { return salesforecast.ForecastEndDate; } set { salesforecast.ForecastEndDate = value; } }
        public string ForecastCode { get { return salesforecast.ForecastCode; } set { salesforecast.ForecastCode = value; } }
        public string ForecastName { get { return salesforecast.ForecastName; } set { salesforecast.ForecastName = value; } }
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Creating the wrapper only once means repeated reads return the same instance and
                // add a single disposables entry.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salesforecast.UserFields, this);
                    // The lambda reads salesforecast.UserFields when it is invoked, so it sees the
                    // COM object currently held in the field rather than the one present at
                    // creation time.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return salesforecast.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(salesforecast.Browser, this);
                    // As with UserFields, the lambda re-reads Browser from whatever COM object the
                    // field holds when it runs.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return salesforecast.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        public BaseLayer.DI.SalesForecast_Lines Lines
        {
            get
            {
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesForecast_Lines>(salesforecast.Lines, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => { return salesforecast.Lines; }, NameProperty = "Lines" });
                }
                return lines;
            }
        }
        /// <summary>
        /// Numerator is read-only and has no setter, so only the COM object supplies its value.
        /// </summary>
        public int Numerator
        {
            get
            {
                return salesforecast.Numerator;
            }
        }
        /// <summary>
        /// The getter converts from the SAP enum type and the setter converts back, so callers only
        /// ever see the BaseLayer enum.
        /// </summary>
        public BaseLayer.DI.ForecastViewTypeEnum View { get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ForecastViewTypeEnum>(salesforecast.View); } set { salesforecast.View = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ForecastViewTypeEnum>(value); } }

        public int Add()
        {
            // Inside an open transaction the implementation runs directly; otherwise
            // SingleExecutionWithoutTransaction wraps it for this Token and passes its integer
            // result back.
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? Add_Imp() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => Add_Imp(), Token);
        }

        public int Update()
        {
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? Update_Imp() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => Update_Imp(), Token);
        }

        public int Remove()
        {
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? Remove_Imp() : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => Remove_Imp(), Token);
        }

        public bool GetByKey(int lID)
        {
            // The key is copied into a local that the lambda below captures.
            int key1 = lID;

            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? GetByKey_Imp(key1) : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => GetByKey_Imp(key1), Token);
        }

        public void SaveXML(ref string FileName)
        {
            // FileName is passed by reference to the COM call; Execute runs afterwards.
            salesforecast.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        public string GetAsXML()
        {
            // Unlike the other COM calls here, this one is not followed by Execute.
            string returnString =  salesforecast.GetAsXML();
            return returnString;
        }
        public void SaveToFile(string FileName)
        {
            salesforecast.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // After the COM object is released the field is cleared, so any later member that
            // dereferences salesforecast throws NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return salesforecast;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so assigning an object that is not a
            // SalesForecast throws at this line.
            salesforecast = (dynamic)newObject;
        }
        private int Add_Imp()
        {
            // The COM return code is captured before Execute runs and is then returned unchanged.
            int ret = salesforecast.Add();
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        private int Update_Imp()
        {
            int ret = salesforecast.Update();
            Execute(OriginalSapObject, "Update");
            return ret;
        }

        private int Remove_Imp()
        {
            int ret = salesforecast.Remove();
            Execute(OriginalSapObject, "Remove");
            return ret;
        }

        private bool GetByKey_Imp(int lID)
        {
            int p = lID;

            // The found or not-found result from the COM object is kept through Execute and
            // returned as is.
            bool ret = salesforecast.GetByKey(p);
            Execute(OriginalSapObject, "GetByKey");

            return ret;
        }
    }
}
