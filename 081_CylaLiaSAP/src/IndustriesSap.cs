/*
 * Wraps a SAP Business One DI API Industries COM object behind the BaseLayer Industries interface,
 * passing each property and call through to the held object. Add, Update and GetByKey first check
 * whether Token has an open transaction. If it does, they call SAP directly; if not, they go
 * through TransactionManager's single-execution path. After most SAP calls, Execute receives the
 * wrapped object and the operation name. UserFields and Browser are wrapped on first access and
 * registered in disposables, and DisposeImp releases the COM object.
 */
using System;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using BaseLayer = CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Industries))]
    internal class IndustriesSap : SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.Industries
    {
        /// <summary>
        /// The wrapped COM object; SetOriginalSapObject replaces it and DisposeImp sets it to null,
        /// so members called after disposal have no object to work on.
        /// </summary>
        private SAPbobsCOM.Industries industries;

        public SAPbobsCOM.Industries OriginalSapObject
        {
            get { return industries; }
            private set { industries = value; }
        }

        public IndustriesSap(SAPbobsCOM.Industries __industries)
        {
            this.industries = __industries;
        }

        #region Custom

        /// <summary>
        /// Passed to every TransactionManager call, so it decides whether an operation joins an
        /// existing transaction or runs on its own.
        /// </summary>
        string token;

        public string Token
        {
            get => token;
            set
            {
                token = value;
            }
        }
        public string IndustryDescription
        {
            get
            {
                return this.industries.IndustryDescription;
            }

            set
            {
                this.industries.IndustryDescription = value;
            }
        }

        public string IndustryName
        {
            get
            {
                return this.industries.IndustryName;
            }

            set
            {
                this.industries.IndustryName = value;
            }
        }

        public int IndustryCode
        {
            get
            {
                return this.industries.IndustryCode;
            }
        }

        private BaseLayer.DI.UserFields userfields;

        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The child wrapper is built once and cached; the descriptor's lambda reads
                // this.industries when it is invoked, so it sees the current SAP object rather
                // than the one present at creation.
                if (userfields is null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(this.industries.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.industries.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        private BaseLayer.DI.DataBrowser browser;

        public BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser is null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(this.industries.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => { return this.industries.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public int Add()
        {
            // Inside a transaction the call runs directly; otherwise the same ExecuteAdd body is
            // handed to SingleExecutionWithoutTransaction with the same Token.
            return TransactionManager.InTransaction(this.Token)
                ? ExecuteAdd()
                : TransactionManager.SingleExecutionWithoutTransaction(() => { return ExecuteAdd(); }, Token);
        }
        private int ExecuteAdd()
        {
            // The SAP return code is passed back unchanged; Execute runs after the call whatever
            // that code is.
            int res = industries.Add();
            Execute(this.OriginalSapObject, "Add");
            return res;
        }

        public int Update()
        {
            return TransactionManager.InTransaction(this.Token)
                ? ExecuteUpdate()
                : TransactionManager.SingleExecutionWithoutTransaction(() => { return ExecuteUpdate(); }, Token);
        }
        private int ExecuteUpdate()
        {
            int res = industries.Update();
            Execute(this.OriginalSapObject, "Update");
            return res;
        }

        public bool GetByKey(int Code)
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                // Same two-way branch as Add, with the SAP call and Execute written out in both
                // paths instead of a shared helper.
                bool found = industries.GetByKey(Code);
                Execute(this.OriginalSapObject, "GetByKey");
                return found;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    bool res = industries.GetByKey(Code);
                    Execute(this.OriginalSapObject, "GetByKey");
                    return res;
                }, Token);
        }
        public void SaveXML(ref string FileName)
        {
            this.industries.SaveXML(ref FileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }
        public string GetAsXML()
        {
            // Unlike SaveXML and SaveToFile, this skips Execute and bypasses the transaction
            // manager.
            return this.industries.GetAsXML();
        }
        public void SaveToFile(string FileName)
        {
            this.industries.SaveToFile(FileName);
            Execute(this.OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared through the private
            // setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.industries;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is resolved at run time, so an object that is not an
            // Industries fails at this assignment.
            this.industries = (dynamic)newObject;
        }
        #endregion
    }
}
