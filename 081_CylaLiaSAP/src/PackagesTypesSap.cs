/*
 * Wraps one SAPbobsCOM.PackagesTypes COM object behind the CylaLia PackagesTypes interface, so
 * every property reads or writes the held object directly. UserFields and Browser are wrapped
 * lazily, and each wrapper is recorded in the inherited disposables list. Add, Update, Remove and
 * GetByKey check whether Token belongs to an open transaction. If it does, they call the COM
 * method in place; if not, they hand the same work to
 * TransactionManager.SingleExecutionWithoutTransaction. Most data and file calls then report to
 * Execute with the COM object and the method name. DisposeImp and SetOriginalSapObject manage the
 * held COM object's lifetime.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PackagesTypes))]
    class PackagesTypesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PackagesTypes
    {
        #region private variables

        /// <summary>
        /// The COM object behind every property and method. SetOriginalSapObject replaces it and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.PackagesTypes packagestypes;
        /// <summary>
        /// Backing field for Token, which each of the four data methods passes to
        /// TransactionManager.
        /// </summary>
        private string opf;
        /// <summary>
        /// Cached wrapper, null until UserFields is first read, then reused on later reads.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;
        private CylaLia.BaseLayer.DI.DataBrowser browser;

        #endregion private variables

        #region public methods

        public SAPbobsCOM.PackagesTypes OriginalSapObject { get => packagestypes; private set => packagestypes = value; }

        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on the first
        /// property or method access.
        /// </summary>
        public PackagesTypesSap(SAPbobsCOM.PackagesTypes __packagestypes) { packagestypes = __packagestypes; }

        #endregion public methods

        #region public properties

        public string Token { get => opf; set => opf = value; }

        public string Type { get => packagestypes.Type; set => packagestypes.Type = value; }

        /// <summary>
        /// Read-only here, since the interface exposes no setter for the key.
        /// </summary>
        public int Code { get => packagestypes.Code; }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper and its disposal record are created together once, so a repeated
                // read adds no second entry to disposables.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(packagestypes.UserFields, this);

                    // The lambda reads the packagestypes field when it is invoked, so after
                    // SetOriginalSapObject it returns the new object's UserFields rather than the
                    // one wrapped here.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return packagestypes.UserFields; },
                        NameProperty = nameof(UserFields)
                    });
                }

                return userfields;
            }
        }

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // Same lazy pattern as UserFields, registered under the name Browser.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(packagestypes.Browser, this);

                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return packagestypes.Browser; },
                        NameProperty = nameof(Browser)
                    });
                }
                return browser;
            }
        }

        /// <summary>
        /// Each size, volume or weight value is a double paired with an int unit property, and both
        /// read and write the COM object with no conversion.
        /// </summary>
        public double Length1 { get => packagestypes.Length1; set => packagestypes.Length1 = value; }

        public int Length1Unit { get => packagestypes.Length1Unit; set => packagestypes.Length1Unit = value; }

        public double Length2 { get => packagestypes.Length2; set => packagestypes.Length2 = value; }

        public int Length2Unit { get => packagestypes.Length2Unit; set => packagestypes.Length2Unit = value; }

        public double Width1 { get => packagestypes.Width1; set => packagestypes.Width1 = value; }

        public int Width1Unit { get => packagestypes.Width1Unit; set => packagestypes.Width1Unit = value; }

        public double Width2 { get => packagestypes.Width2; set => packagestypes.Width2 = value; }

        public int Width2Unit { get => packagestypes.Width2Unit; set => packagestypes.Width2Unit = value; }

        public double Height1 { get => packagestypes.Height1; set => packagestypes.Height1 = value; }

        public int Height1Unit { get => packagestypes.Height1Unit; set => packagestypes.Height1Unit = value; }

        public double Height2 { get => packagestypes.Height2; set => packagestypes.Height2 = value; }

        public int Height2Unit { get => packagestypes.Height2Unit; set => packagestypes.Height2Unit = value; }

        public double Volume { get => packagestypes.Volume; set => packagestypes.Volume = value; }

        public int VolumeUnit { get => packagestypes.VolumeUnit; set => packagestypes.VolumeUnit = value; }

        public double Weight1 { get => packagestypes.Weight1; set => packagestypes.Weight1 = value; }

        public int Weight1Unit { get => packagestypes.Weight1Unit; set => packagestypes.Weight1Unit = value; }

        public double Weight2 { get => packagestypes.Weight2; set => packagestypes.Weight2 = value; }

        public int Weight2Unit { get => packagestypes.Weight2Unit; set => packagestypes.Weight2Unit = value; }

        #endregion public properties

        #region public methodes

        public int Add()
        {
            // True means the caller's transaction already covers this call, so the COM method runs
            // directly on the current thread.
            if (TransactionManager.InTransaction(Token))
            {
                int result = packagestypes.Add();
                // Execute runs after Add returns, and the COM result code is returned unchanged
                // either way.
                Execute(OriginalSapObject, nameof(Add));
                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int result = packagestypes.Add();
                    Execute(OriginalSapObject, nameof(Add));
                    return result;
                }, Token);
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = packagestypes.Update();
                Execute(OriginalSapObject, nameof(Update));
                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int result = packagestypes.Update();
                    Execute(OriginalSapObject, nameof(Update));
                    return result;
                }, Token);
        }

        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = packagestypes.Remove();
                Execute(OriginalSapObject, nameof(Remove));

                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int result = packagestypes.Remove();
                    Execute(OriginalSapObject, nameof(Remove));
                    return result;
                }, Token);
        }

        /// <summary>
        /// Loads the record whose key is lCode into the held object; the returned bool comes
        /// straight from the COM call.
        /// </summary>
        public bool GetByKey(int lCode)
        {
            if (TransactionManager.InTransaction(Token))
            {
                bool result = packagestypes.GetByKey(lCode);
                Execute(OriginalSapObject, nameof(GetByKey));
                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    bool result = packagestypes.GetByKey(lCode);
                    Execute(OriginalSapObject, nameof(GetByKey));
                    return result;
                }, Token);
        }

        /// <summary>
        /// FileName is passed by reference, so any change the COM call makes to it is visible to
        /// the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            packagestypes.SaveXML(ref FileName);
            Execute(OriginalSapObject, nameof(SaveXML));
        }

        /// <summary>
        /// Unlike the other methods, this call skips both the transaction check and Execute.
        /// </summary>
        public string GetAsXML()
        {
            return packagestypes.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            packagestypes.SaveToFile(FileName);
            Execute(OriginalSapObject, nameof(SaveToFile));
        }

        #endregion public methodes

        #region disposable implementations

        public override void DisposeImp()
        {
            // After this, OriginalSapObject is null, so any later property or method call on this
            // instance throws a NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return packagestypes;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so an object that is not a PackagesTypes
            // throws there rather than at compile time.
            packagestypes = (dynamic)newObject;
        }

        #endregion disposable implementations
    }
}
