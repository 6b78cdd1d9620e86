/*
 * Adapts an SAPbobsCOM.PickLists COM object to the library's PickLists interface by forwarding
 * property reads, writes and method calls to the held object. Browser, UserFields and Lines are
 * wrapped on first access, cached, and recorded in the inherited disposables list. Add, Update and
 * GetByKey first ask TransactionManager whether Token has an open transaction; inside one they
 * call SAP directly, otherwise they hand the same work to SingleExecutionWithoutTransaction. After
 * SaveToFile, SaveXML, GetByKey, Add and Update succeed, Execute is called with the operation
 * name. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PickLists))]
    [Log("detailed")]
    internal class PickListsSap : BaseCOMBridge, PickLists
    {
        /// <summary>
        /// The wrapped COM object that every forwarding member reads; SetOriginalSapObject can
        /// replace it and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.PickLists picklists;
        /// <summary>
        /// Backing field for Token, which is passed to every TransactionManager call in this class.
        /// </summary>
        private string ovw;
        /// <summary>
        /// Cached child wrappers, each null until its property is first read and then reused on
        /// later reads.
        /// </summary>
        private DataBrowser browser;
        private UserFields userfields;
        private PickLists_Lines lines;

        /// <summary>
        /// The setter is private and is used only by DisposeImp to drop the reference after
        /// release.
        /// </summary>
        public SAPbobsCOM.PickLists OriginalSapObject
        {
            get { return picklists; }
            private set { picklists = value; }
        }

        #region Constructors

        public PickListsSap(SAPbobsCOM.PickLists __picklists)
        {
            picklists = __picklists;
        }


        #endregion

        #region interface methods

        #region Getters
        public String Token
        {
            get { return ovw; }
            set { ovw = value; }
        }

        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // Built once; later reads return this same wrapper instead of wrapping
                    // picklists.Browser again.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(picklists.Browser, this);
                    // The lambda reads the picklists field when it runs, not now, so it yields the
                    // child of whatever object the field holds at that time, even after
                    // SetOriginalSapObject swaps it.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return picklists.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(picklists.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return picklists.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public Int32 AbsoluteEntry
        {
            get { return picklists.AbsoluteEntry; }
        }

        public String Name
        {
            get { return picklists.Name; }
            set { picklists.Name = value; }
        }

        public Int32 OwnerCode
        {
            get { return picklists.OwnerCode; }
            set { picklists.OwnerCode = value; }
        }

        public String OwnerName
        {
            get { return picklists.OwnerName; }
        }

        public DateTime PickDate
        {
            get { return picklists.PickDate; }
            set { picklists.PickDate = value; }
        }

        public String Remarks
        {
            get { return picklists.Remarks; }
            set { picklists.Remarks = value; }
        }

        public BoPickStatus Status
        {
            // Read-only; ConvertEnum maps the SAP enum value to the library's BoPickStatus.
            get { return Wrapper.Wrapper.ConvertEnum<BoPickStatus>(picklists.Status); }
        }

        public String ObjectType
        {
            get { return picklists.ObjectType; }
        }

        public PickLists_Lines Lines
        {
            get
            {
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PickLists_Lines>(picklists.Lines, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => { return picklists.Lines; }, NameProperty = "Lines" });
                }
                return lines;
            }
        }

        public BoYesNoEnum UseBaseUnits
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(picklists.UseBaseUnits); }
            // The setter converts in the opposite direction, from the library enum back to the SAP
            // enum.
            set { picklists.UseBaseUnits = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
        #endregion

        public void SaveToFile(string bstrFileName)
        {
            picklists.SaveToFile(bstrFileName);
            // Execute runs only after SaveToFile returns; if the SAP call throws, Execute is never
            // reached.
            Execute(this.OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // pbstrFileName is passed by ref, so any value SAP writes back reaches the caller.
            picklists.SaveXML(ref pbstrFileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }

        public String GetAsXML()
        {
            // Unlike the save methods, this and the other plain forwarders skip both Execute and
            // the transaction check.
            return picklists.GetAsXML();
        }

        public bool GetByKey(int lAbsEntry)
        {
            // Inside an open transaction for Token, the call goes straight to SAP.
            if (TransactionManager.InTransaction(Token))
            {
                var ret = picklists.GetByKey(lAbsEntry);
                Execute(this.OriginalSapObject, "GetByKey");
                return ret;
            }
            // Otherwise the same work is passed as a lambda capturing lAbsEntry, and the bool
            // GetByKey returns comes back through it.
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var ret = picklists.GetByKey(lAbsEntry);
                Execute(this.OriginalSapObject, "GetByKey");
                return ret;
            }, Token);
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // SAP's int result from Add is returned unchanged after Execute.
                var ret = picklists.Add();
                Execute(this.OriginalSapObject, "Add");
                return ret;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var ret = picklists.Add();
                Execute(this.OriginalSapObject, "Add");
                return ret;
            }, Token);
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var ret = picklists.Update();
                Execute(this.OriginalSapObject, "Update");
                return ret;
            }
            // Same branching as Add, with Update's int result passed through.
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var ret = picklists.Update();
                Execute(this.OriginalSapObject, "Update");
                return ret;
            }, Token);

        }

        public int Close()
        {
            return picklists.Close();
        }

        public bool GetReleasedAllocation(int lAbsEntry)
        {
            return picklists.GetReleasedAllocation(lAbsEntry);
        }

        public int UpdateReleasedAllocation()
        {
            return picklists.UpdateReleasedAllocation();
        }
        #endregion

        #region IDisposable members
        public override void DisposeImp()
        {
            // The COM object is released before the field is nulled.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #region OriginalSAPObject Cast
        public override object GetOriginalSapObject()
        {
            return picklists;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // PickLists throws at this assignment.
            this.picklists = (dynamic)newObject;
        }

        #endregion

        #endregion
    }
}
