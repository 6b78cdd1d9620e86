/*
 * Wraps a SAP Business One DI API SalesPersons COM object behind the SalesPersons interface,
 * passing each property and call through to the wrapped object. The Add, Update, Remove and
 * GetByKey calls check the Token against TransactionManager: inside a transaction they run
 * directly, otherwise they are handed to SingleExecutionWithoutTransaction as a delegate. Each COM
 * call that changes or loads data, or saves it to a file, is followed by Execute with the COM
 * object and the method name. The Browser and UserFields child wrappers are built on first use and
 * recorded in the inherited disposables list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this wrapper to the SAPbobsCOM.SalesPersons COM type.
    /// </summary>
    [Wrapper.WrapsAttribute(WrapperType = typeof(SAPbobsCOM.SalesPersons))]
    class SalesPersonsSap : BaseCOMBridge, SalesPersons
    {
        /// <summary>
        /// The wrapped COM object that every member reads from and writes to; it is set to null by
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.SalesPersons salespersons;

        public SAPbobsCOM.SalesPersons OriginalSapObject
        {
            get { return salespersons; }
            private set { this.salespersons = value; }
        }
        /// <summary>
        /// The object passed in is stored as is, and every later member call goes to it.
        /// </summary>
        public SalesPersonsSap(SAPbobsCOM.SalesPersons __salespersons)
        {
            OriginalSapObject = __salespersons;
        }

        /// <summary>
        /// The token is a plain stored value; the data calls below pass it to TransactionManager to
        /// decide how they run.
        /// </summary>
        private string token;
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
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The wrapper is built once and cached, so later reads return the same
                    // instance and do not read the COM property again.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(this.salespersons.Browser, this);
                    // The descriptor keeps the wrapper together with a delegate that reads the
                    // Browser property again from whatever object the salespersons field holds
                    // when the delegate is called.
                    this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = this.browser, GetOriginSAPValueMethod = () => { return this.salespersons.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // The same lazy pattern as Browser applies, with the descriptor named
                    // "UserFields".
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salespersons.UserFields, this);
                    this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = this.userfields, GetOriginSAPValueMethod = () => { return this.salespersons.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        /// <summary>
        /// The property is read-only here; the code comes from the COM object and cannot be set
        /// through this wrapper.
        /// </summary>
        public int SalesEmployeeCode
        {
            get
            {
                return salespersons.SalesEmployeeCode;
            }
            
        }

        public string SalesEmployeeName
        {
            get
            {
                return salespersons.SalesEmployeeName;
            }
            set
            {
                salespersons.SalesEmployeeName = value;
            }
        }

        public string Remarks
        {
            get
            {
                return salespersons.Remarks;
            }
            set
            {
                salespersons.Remarks = value;
            }
        }

        public double CommissionForSalesEmployee
        {
            get
            {
                return salespersons.CommissionForSalesEmployee;
            }
            set
            {
                salespersons.CommissionForSalesEmployee = value;
            }
        }

        public int CommissionGroup
        {
            get
            {
                return salespersons.CommissionGroup;
            }
            set
            {
                salespersons.CommissionGroup = value;
            }
        }

        /// <summary>
        /// The property is read-only; ConvertEnum maps the SAPbobsCOM enum value to the library's
        /// BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum Locked
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(salespersons.Locked);
            }
        }

        public int EmployeeID
        {
            get
            {
                return salespersons.EmployeeID;
            }
        }

        public BoYesNoEnum Active
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(salespersons.Active);
            }
            set
            {
                // Writing converts in the opposite direction, from the library enum to the
                // SAPbobsCOM enum.
                salespersons.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            salespersons.SaveToFile(bstrFileName);
            // Execute runs only after the COM save has returned; if the COM call throws, Execute
            // is not reached.
            this.Execute(this.OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // Because the parameter is passed by ref, any value the COM call writes back reaches
            // the caller.
            salespersons.SaveXML(ref pbstrFileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            // The XML comes straight from the COM object, and no Execute call follows.
            return salespersons.GetAsXML();
        }

        /// <summary>
        /// The return value is the COM GetByKey result, so false means no record with that code was
        /// loaded.
        /// </summary>
        public bool GetByKey(int lSlpCode)
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                var ret = this.salespersons.GetByKey(lSlpCode);
                this.Execute(this.OriginalSapObject, "GetByKey");
                return ret;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    {
                        var ret = this.salespersons.GetByKey(lSlpCode);
                        this.Execute(this.OriginalSapObject, "GetByKey");
                        return ret;
                    }
                }, this.Token);
        }

        /// <summary>
        /// The int returned is the COM Add return code, passed back unchanged on both paths.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                var ret = salespersons.Add();
                this.Execute(this.OriginalSapObject, "Add");
                return ret;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    {
                        var ret = salespersons.Add();
                        this.Execute(this.OriginalSapObject, "Add");
                        return ret;
                    }
                }, this.Token);
        }

        /// <summary>
        /// The pattern is the same as Add; Update writes the values currently set on the COM
        /// object.
        /// </summary>
        public int Update()
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                var ret = salespersons.Update();
                this.Execute(this.OriginalSapObject, "Update");
                return ret;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    {
                        var ret = salespersons.Update();
                        this.Execute(this.OriginalSapObject, "Update");
                        return ret;
                    }
                }, this.Token);
        }

        /// <summary>
        /// The pattern is the same as Add, and the COM Remove result is returned unchanged.
        /// </summary>
        public int Remove()
        {
            if (TransactionManager.InTransaction(this.Token))
            {
                var ret = salespersons.Remove();
                this.Execute(this.OriginalSapObject, "Remove");
                return ret;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    {
                        var ret = salespersons.Remove();
                        this.Execute(this.OriginalSapObject, "Remove");
                        return ret;
                    }
                }, this.Token);
        }


        public override void DisposeImp()
        {
            // The COM object is released first, then the field is cleared, so any member used
            // afterwards throws a NullReferenceException.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.salespersons;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The field is replaced with a cast, which throws InvalidCastException if the object
            // is not a SalesPersons. The cached Browser and UserFields wrappers stay as they are,
            // while their descriptor delegates read from the new object.
            this.salespersons = (SAPbobsCOM.SalesPersons)newObject;
        }

    }
}
