/*
 * Wraps an SAPbobsCOM.Manufacturers COM object behind the Manufacturers interface and forwards
 * each property and call to it. The child objects Browser and UserFields are wrapped on first
 * access, cached, and registered in the inherited disposables list. GetByKey, Add, Update and
 * Remove run the COM call directly when the Token's transaction is open. Otherwise they run it
 * through TransactionManager.SingleExecutionWithoutTransaction under the same Token. After the COM
 * call they pass the SAP object and the operation name to the inherited Execute.
 */
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Manufacturers))]
    internal class ManufacturersSap : BaseCOMBridge, Manufacturers
    {
        private SAPbobsCOM.Manufacturers manufacturers;
        public SAPbobsCOM.Manufacturers OriginalSapObject { get { return manufacturers; } private set { manufacturers = value; } }
        /// <summary>
        /// The object is stored as given, so a null here makes every forwarding member fail on
        /// first use.
        /// </summary>
        public ManufacturersSap(SAPbobsCOM.Manufacturers __manufacturers) { this.manufacturers = __manufacturers; }
        private string tokenValue;

        /// <summary>
        /// TransactionManager checks this value in GetByKey, Add, Update and Remove to choose their
        /// path, so set it before calling them; it stays null until assigned.
        /// </summary>
        public string Token
        {
            get
            {
                return tokenValue;
            }
            set
            {
                tokenValue = value;
            }
        }
        private DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                // Only the first access creates the wrapper and its descriptor, so repeated reads
                // add just one entry to disposables.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(manufacturers.Browser, this);
                    // The descriptor pairs the wrapper with a delegate that re-reads the live COM
                    // Browser property and with the property's name, for use by the base class.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.browser,
                        GetOriginSAPValueMethod = () => { return this.manufacturers.Browser; },
                        NameProperty = "Browser"
                    });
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
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(manufacturers.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () => { return this.manufacturers.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
        /// <summary>
        /// Code has no setter here and is read straight from the COM object on each access.
        /// </summary>
        public int Code
        {
            get
            {
                return manufacturers.Code;
            }

        }

        public string ManufacturerName
        {
            get
            {
                return manufacturers.ManufacturerName;
            }
            set
            {
                manufacturers.ManufacturerName = value;
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            manufacturers.SaveToFile(bstrFileName);
            // Execute runs only after the COM call returns; if SaveToFile throws, Execute is
            // skipped.
            this.Execute(this.OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            manufacturers.SaveXML(ref pbstrFileName);
            this.Execute(this.OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            // Unlike SaveToFile and SaveXML, this call is not followed by Execute.
            string returnValue = manufacturers.GetAsXML();
            return returnValue;
        }

        public bool GetByKey(int lCode)
        {
            bool returnValue;
            // Inside an open transaction the call runs directly, so the surrounding transaction
            // governs it.
            if (TransactionManager.InTransaction(Token))
            {
                returnValue = manufacturers.GetByKey(lCode);
                Execute(OriginalSapObject, "GetByKey");
            }
            else
            {
                // Without a transaction the same two steps run inside the lambda, and its result
                // becomes the method's result.
                returnValue = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var returnValue1 = manufacturers.GetByKey(lCode);
                    Execute(OriginalSapObject, "GetByKey");
                    return returnValue1;
                }, this.Token);
            }
            return returnValue;
        }

        public int Add()
        {
            int returnValue;
            if (TransactionManager.InTransaction(Token))
            {
                // The COM return code is handed back unchanged, with no check or translation.
                returnValue = manufacturers.Add();
                Execute(OriginalSapObject, "Add");
            }
            else
            {
                returnValue = TransactionManager.SingleExecutionWithoutTransaction(() =>
                 {
                     int returnValue1 = manufacturers.Add();
                     Execute(OriginalSapObject, "Add");
                     return returnValue1;
                 }, this.Token);
            }
            return returnValue;
        }

        public int Update()
        {
            int returnValue;
            if (TransactionManager.InTransaction(Token))
            {
                returnValue = manufacturers.Update();
                Execute(OriginalSapObject, "Update");
            }
            else
            {
                returnValue = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int returnValue1 = manufacturers.Update();
                    Execute(OriginalSapObject, "Update");
                    return returnValue1;

                }, this.Token);
            }
            return returnValue;
        }

        public int Remove()
        {
            int returnValue;
            if (TransactionManager.InTransaction(Token))
            {
                returnValue = manufacturers.Remove();
                Execute(OriginalSapObject, "Remove");
            }
            else
            {
                returnValue = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int returnValue1 = manufacturers.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return returnValue1;
                }, this.Token);
            }
            return returnValue;
        }

        public override void DisposeImp()
        {
            // After release the field is set to null, so any later forwarding call on this
            // instance fails.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object returnValue = manufacturers;
            return returnValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type conversion to runtime, so an object that is not a
            // Manufacturers fails at this assignment.
            manufacturers = (dynamic)newObject;
        }
    }
}
