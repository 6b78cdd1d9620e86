/*
 * Wraps a SAPbobsCOM.FormattedSearches COM object behind the FormattedSearches interface. Scalar
 * properties are forwarded straight through, and enum properties are converted both ways with
 * Wrapper.ConvertEnum. Child COM objects (Browser, UserFields, UserValidValues, FieldIDs) are
 * wrapped on first access and recorded in disposables. GetByKey, Add, Update and Remove run
 * directly when Token is inside a transaction, and otherwise through
 * TransactionManager.SingleExecutionWithoutTransaction; each calls Execute after the COM call.
 * DisposeImp releases the COM object, and GetOriginalSapObject and SetOriginalSapObject read and
 * replace it.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.Connection.Transactions;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.CompilerServices;

namespace CylaLia.SAP
{
    /// <summary>
    /// Names SAPbobsCOM.FormattedSearches as the COM type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.FormattedSearches))]
    internal class FormattedSearchesSap : BaseCOMBridge, FormattedSearches
    {

        [Log(SkipNonPublic = false)]
        public SAPbobsCOM.FormattedSearches OriginalSapObject { get; private set; }

        [Log(SkipNonPublic = false)]
        public FormattedSearchesSap(SAPbobsCOM.FormattedSearches __formattedsearches)
        {
            OriginalSapObject = __formattedsearches;
        }

        /// <summary>
        /// Backing field for Token, which is passed to every TransactionManager call below to
        /// decide whether an open transaction exists.
        /// </summary>
        private string token;
        [Log(SkipNonPublic = false)]
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        private DataBrowser browser;
        /// <summary>
        /// The wrapper is created once, on the first read, and then cached, so only one
        /// DisposeDecriptor is ever added for Browser. The GetOriginSAPValueMethod lambda reads
        /// OriginalSapObject.Browser when it is invoked, not when it is created, so it sees
        /// whichever object is current at that time.
        /// </summary>
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(OriginalSapObject.Browser, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => OriginalSapObject.Browser, NameProperty = nameof(Browser) });
                }
                return browser;
            }
        }

        private UserFields userfields;
        /// <summary>
        /// Uses the same create-once, register-once pattern as Browser, here for the UserFields
        /// child object.
        /// </summary>
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(OriginalSapObject.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => OriginalSapObject.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }

        [Log(SkipNonPublic = false)]
        public string FormID
        {
            get
            {
                return OriginalSapObject.FormID;
            }
            set
            {
                OriginalSapObject.FormID = value;
            }
        }
        [Log(SkipNonPublic = false)]
        public string ItemID
        {
            get
            {
                return OriginalSapObject.ItemID;
            }
            set
            {
                OriginalSapObject.ItemID = value;
            }
        }
        [Log(SkipNonPublic = false)]
        public string ColumnID
        {
            get
            {
                return OriginalSapObject.ColumnID;
            }
            set
            {
                OriginalSapObject.ColumnID = value;
            }
        }
        /// <summary>
        /// Neither enum type is cast directly; Wrapper.ConvertEnum maps the interface enum to the
        /// SAPbobsCOM enum on set and back again on get.
        /// </summary>
        [Log(SkipNonPublic = false)]
        public BoFormattedSearchActionEnum Action
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoFormattedSearchActionEnum>(OriginalSapObject.Action);
            }
            set
            {
                OriginalSapObject.Action = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoFormattedSearchActionEnum>(value);
            }
        }
        [Log(SkipNonPublic = false)]
        public int QueryID
        {
            get
            {
                return OriginalSapObject.QueryID;
            }
            set
            {
                OriginalSapObject.QueryID = value;
            }
        }
        /// <summary>
        /// Read-only, with no setter and no Log attribute; the value comes straight from the COM
        /// object.
        /// </summary>
        public int Index
        {
            get
            {
                return OriginalSapObject.Index;
            }
        }
        [Log(SkipNonPublic = false)]
        public BoYesNoEnum Refresh
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.Refresh);
            }
            set
            {
                OriginalSapObject.Refresh = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log(SkipNonPublic = false)]
        public string FieldID
        {
            get
            {
                return OriginalSapObject.FieldID;
            }
            set
            {
                OriginalSapObject.FieldID = value;
            }
        }
        [Log(SkipNonPublic = false)]
        public BoYesNoEnum ForceRefresh
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.ForceRefresh);
            }
            set
            {
                OriginalSapObject.ForceRefresh = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log(SkipNonPublic = false)]
        public BoYesNoEnum ByField
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.ByField);
            }
            set
            {
                OriginalSapObject.ByField = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        private UserValidValues uservalidvalues;
        /// <summary>
        /// Uses the same lazy wrap-and-register pattern as Browser, here for UserValidValues.
        /// </summary>
        public UserValidValues UserValidValues
        {
            get
            {
                if (uservalidvalues == null)
                {
                    uservalidvalues = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserValidValues>(OriginalSapObject.UserValidValues, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = uservalidvalues, GetOriginSAPValueMethod = () => OriginalSapObject.UserValidValues, NameProperty = nameof(UserValidValues) });
                }
                return uservalidvalues;
            }
        }

        private FormattedSearchFields fieldids;
        /// <summary>
        /// Uses the same lazy wrap-and-register pattern for the FieldIDs collection; the cached
        /// wrapper is returned on every later read.
        /// </summary>
        public FormattedSearchFields FieldIDs
        {
            get
            {
                if (fieldids == null)
                {
                    fieldids = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FormattedSearchFields>(OriginalSapObject.FieldIDs, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = fieldids, GetOriginSAPValueMethod = () => OriginalSapObject.FieldIDs, NameProperty = nameof(FieldIDs) });
                }
                return fieldids;
            }
        }

        [Log(SkipNonPublic = false)]
        public void SaveToFile(string bstrFileName)
        {
            OriginalSapObject.SaveToFile(bstrFileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        [Log(SkipNonPublic = false)]
        public void SaveXML(ref string pbstrFileName)
        {
            OriginalSapObject.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        [Log(SkipNonPublic = false)]
        public string GetAsXML()
        {
            return OriginalSapObject.GetAsXML();
        }

        [Log(SkipNonPublic = false)]
        public bool GetByKey(int lIndex)
        {
            if (TransactionManager.InTransaction(Token))
            {
                var retValue = OriginalSapObject.GetByKey(lIndex);
                Execute(OriginalSapObject, "GetByKey");
                return retValue;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var retValue = OriginalSapObject.GetByKey(lIndex); Execute(OriginalSapObject, "GetByKey"); return retValue; }, Token);
        }

        [Log(SkipNonPublic = false)]
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var retValue = OriginalSapObject.Add();
                Execute(OriginalSapObject, "Add");
                return retValue;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var retValue = OriginalSapObject.Add(); Execute(OriginalSapObject, "Add"); return retValue; }, Token);
        }

        [Log(SkipNonPublic = false)]
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var retValue = OriginalSapObject.Update();
                Execute(OriginalSapObject, "Update");
                return retValue;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var retValue = OriginalSapObject.Update(); Execute(OriginalSapObject, "Update"); return retValue; }, Token);
        }

        [Log(SkipNonPublic = false)]
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var retValue = OriginalSapObject.Remove();
                Execute(OriginalSapObject, "Remove");
                return retValue;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var retValue = OriginalSapObject.Remove(); Execute(OriginalSapObject, "Remove"); return retValue; }, Token);
        }
        [Log(SkipNonPublic = false)]
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log(SkipNonPublic = false)]
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        [Log(SkipNonPublic = false)]
        public override void SetOriginalSapObject(object newObject)
        {
            OriginalSapObject = (SAPbobsCOM.FormattedSearches)newObject;
        }
    }
}
