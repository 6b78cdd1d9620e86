/*
 * Wraps a SAPbobsCOM ChooseFromList COM object behind the CylaLia DI ChooseFromList interface and
 * forwards properties and calls to it. Browser, UserFields and ChooseFromList_Lines are wrapped on
 * first access, cached, and recorded in disposables together with a callback that re-reads the
 * live COM property. GetByKey, Add, Update and Remove run directly when Token is in a transaction,
 * and otherwise through TransactionManager.SingleExecutionWithoutTransaction. Most COM calls are
 * followed by Execute with the method's name. DisposeImp releases the COM object, and the base
 * class reaches it through GetOriginalSapObject and SetOriginalSapObject.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ChooseFromList))]
    internal class ChooseFromListSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ChooseFromList, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every member reads this field at call time, so replacing it through SetOriginalSapObject
        /// redirects all later calls; DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.ChooseFromList choosefromlist = null;

        public SAPbobsCOM.ChooseFromList OriginalSapObject
        {
            get
            {
                return this.choosefromlist;
            }
            // Only DisposeImp uses this setter, to clear the reference after release.
            private set
            {
                this.choosefromlist = value;
            }
        }

        /// <summary>
        /// The argument is stored as given, with no null check.
        /// </summary>
        public ChooseFromListSap(SAPbobsCOM.ChooseFromList __choosefromlist)
        {
            this.choosefromlist = __choosefromlist;
        }

        /// <summary>
        /// Starts null until set, and is passed to TransactionManager to pick which path the data
        /// methods take.
        /// </summary>
        private string token;

        public string Token
        {
            set
            {
                this.token = value;
            }
            get
            {
                return this.token;
            }
        }

        private CylaLia.BaseLayer.DI.DataBrowser browser = null;

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The wrapper is built once and cached, so repeated reads return the same
                    // wrapper even if the COM property would later return a different object.
                    browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(this.choosefromlist.Browser, this);
                    // The descriptor keeps the wrapper, the property name and a lambda that reads
                    // Browser from whatever COM object the field holds when it runs.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return this.choosefromlist.Browser; },
                        NameProperty = "Browser"
                    });
                }
                return this.browser;
            }
        }

        private CylaLia.BaseLayer.DI.UserFields userfields = null;

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Lazily wrapped and cached the same way as Browser.
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.choosefromlist.UserFields, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return this.choosefromlist.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return this.userfields;
            }
        }

        /// <summary>
        /// Not cached; each get and set goes straight to the COM object.
        /// </summary>
        public string ObjectName
        {
            set
            {
                this.choosefromlist.ObjectName = value;
            }
            get
            {
                return this.choosefromlist.ObjectName;
            }
        }

        private CylaLia.BaseLayer.DI.ChooseFromList_Lines choosefromlist_lines = null;

        public CylaLia.BaseLayer.DI.ChooseFromList_Lines ChooseFromList_Lines
        {
            get
            {
                if (choosefromlist_lines == null)
                {
                    // Lazily wrapped and cached the same way as Browser.
                    choosefromlist_lines = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ChooseFromList_Lines>(this.choosefromlist.ChooseFromList_Lines, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = choosefromlist_lines,
                        GetOriginSAPValueMethod = () => { return this.choosefromlist.ChooseFromList_Lines; },
                        NameProperty = "ChooseFromList_Lines"
                    });
                }
                return this.choosefromlist_lines;
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            // Runs without any transaction check, unlike GetByKey and the write methods.
            this.choosefromlist.SaveToFile(bstrFileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // The ref argument is passed through, so any value SAP writes to it reaches the
            // caller.
            this.choosefromlist.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            // The only forwarding method here that does not call Execute afterwards.
            return this.choosefromlist.GetAsXML();
        }

        /// <summary>
        /// Both branches run the same body; they differ only in whether it is wrapped by
        /// SingleExecutionWithoutTransaction with Token.
        /// </summary>
        public bool GetByKey(string bstrObjectName)
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = this.choosefromlist.GetByKey(bstrObjectName);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    var result = this.choosefromlist.GetByKey(bstrObjectName);
                    Execute(OriginalSapObject, "GetByKey");
                    return result;
                }, Token);
            }
        }

        /// <summary>
        /// The int from the COM Add is returned unchanged, after Execute has run.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = this.choosefromlist.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var result = this.choosefromlist.Add();
                    Execute(OriginalSapObject, "Add");
                    return result;
                }, Token);
            }
        }

        /// <summary>
        /// Same two-path pattern as Add, forwarding to the COM Update.
        /// </summary>
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = this.choosefromlist.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var result = this.choosefromlist.Update();
                    Execute(OriginalSapObject, "Update");
                    return result;
                }, Token);
            }
        }

        /// <summary>
        /// Same two-path pattern as Add, forwarding to the COM Remove.
        /// </summary>
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var result = this.choosefromlist.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var result = this.choosefromlist.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return result;
                }, Token);
            }
        }

        /// <summary>
        /// Releases the COM object, then clears the field so no wrapper member keeps pointing at
        /// the released object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.choosefromlist;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime; an object that is not a
            // SAPbobsCOM.ChooseFromList throws a RuntimeBinderException at this assignment.
            this.choosefromlist = (dynamic)newObject;
        }
    }
}
