/*
 * Wraps an SAPbobsCOM.DynamicSystemStrings COM object behind the local DynamicSystemStrings
 * interface. String properties read and write the SAP object directly, and the yes/no properties
 * convert between SAP's BoYesNoEnum and the local one on every access. Browser and UserFields are
 * wrapped lazily once and then registered in disposables together with a delegate that re-reads
 * the raw SAP property. GetByKey, Update, Remove and Add call SAP directly when TransactionManager
 * reports a transaction for Token, and otherwise run the same body through
 * SingleExecutionWithoutTransaction. After a SAP call, each of these methods and the two save
 * methods pass the raw object and the method name to Execute.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DynamicSystemStrings))]
    class DynamicSystemStringsSap : BaseCOMBridge, DynamicSystemStrings
    {
        SAPbobsCOM.DynamicSystemStrings dynamicsystemstrings;
        /// <summary>
        /// Exposes the same field as dynamicsystemstrings; the private setter lets DisposeImp clear
        /// it.
        /// </summary>
        public SAPbobsCOM.DynamicSystemStrings OriginalSapObject { get => dynamicsystemstrings; private set => dynamicsystemstrings = value; }

        public DynamicSystemStringsSap(SAPbobsCOM.DynamicSystemStrings __dynamicsystemstrings)
        {
            this.dynamicsystemstrings = __dynamicsystemstrings;
        }

        /// <summary>
        /// Starts as null until a caller sets it; every transaction check and every
        /// SingleExecutionWithoutTransaction call passes this value.
        /// </summary>
        string token;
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


        DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                // The wrapper is built on first access only, so later reads return the same
                // instance and it is added to disposables just once.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(dynamicsystemstrings.Browser, this);
                    // The descriptor pairs the cached wrapper with a delegate that reads
                    // dynamicsystemstrings.Browser when it runs, so it sees whatever SAP object
                    // the field holds at that time.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => dynamicsystemstrings.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(dynamicsystemstrings.UserFields, this);
                    // Follows the same once-only registration as Browser, under the name
                    // "UserFields".
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => dynamicsystemstrings.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public string FormID
        {
            get
            {
                return dynamicsystemstrings.FormID;
            }
            set
            {
                dynamicsystemstrings.FormID = value;
            }
        }

        public string ItemID
        {
            get
            {
                return dynamicsystemstrings.ItemID;
            }
            set
            {
                dynamicsystemstrings.ItemID = value;
            }
        }

        public string ColumnID
        {
            get
            {
                return dynamicsystemstrings.ColumnID;
            }
            set
            {
                dynamicsystemstrings.ColumnID = value;
            }
        }

        public string ItemString
        {
            get
            {
                return dynamicsystemstrings.ItemString;
            }
            set
            {
                dynamicsystemstrings.ItemString = value;
            }
        }

        public BoYesNoEnum IsBold
        {
            get
            {
                // Reads convert from the SAP enum to the local one, and writes convert back, so
                // neither enum type crosses the interface unconverted.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(dynamicsystemstrings.IsBold);
            }
            set
            {
                dynamicsystemstrings.IsBold = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum IsItalics
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(dynamicsystemstrings.IsItalics);
            }
            set
            {
                dynamicsystemstrings.IsItalics = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            dynamicsystemstrings.SaveToFile(bstrFileName);
            // Execute runs only after SaveToFile returns, so it is skipped if the SAP call throws.
            this.Execute(OriginalSapObject, nameof(SaveToFile));
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // The file name is passed by ref, so any value SAP writes back reaches the caller's
            // variable before Execute runs.
            dynamicsystemstrings.SaveXML(ref pbstrFileName);
            this.Execute(OriginalSapObject, nameof(SaveXML));
        }

        public string GetAsXML()
        {
            // Unlike the save methods, this returns the SAP string without calling Execute.
            return dynamicsystemstrings.GetAsXML();
        }

        public bool GetByKey(string bstrFormId, string bstrItemNum, string bstrColNum)
        {
            // Inside an existing transaction for this Token, the lookup runs directly; otherwise
            // the identical body is wrapped so it executes once outside a transaction.
            if (TransactionManager.InTransaction(Token))
            {
                bool ret = dynamicsystemstrings.GetByKey(bstrFormId, bstrItemNum, bstrColNum);

                this.Execute(OriginalSapObject, nameof(GetByKey));

                // The SAP result is returned unchanged after Execute has run.
                return ret;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
              {
                  bool ret = dynamicsystemstrings.GetByKey(bstrFormId, bstrItemNum, bstrColNum);

                  this.Execute(OriginalSapObject, nameof(GetByKey));

                  return ret;
              }, Token);
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // The int result comes straight from SAP and is returned as is on both paths.
                int ret = dynamicsystemstrings.Update();

                this.Execute(OriginalSapObject, nameof(Update));

                return ret;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = dynamicsystemstrings.Update();

                this.Execute(OriginalSapObject, nameof(Update));

                return ret;
            }, Token);
        }

        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // Remove, like Update and Add, repeats the same two-path pattern with its own
                // method name passed to Execute.
                int ret = dynamicsystemstrings.Remove();

                this.Execute(OriginalSapObject, nameof(Remove));
                return ret;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = dynamicsystemstrings.Remove();

                this.Execute(OriginalSapObject, nameof(Remove));

                return ret;
            }, Token);
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int ret = dynamicsystemstrings.Add();

                this.Execute(OriginalSapObject, nameof(Add));
                return ret;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int ret = dynamicsystemstrings.Add();

                this.Execute(OriginalSapObject, nameof(Add));

                return ret;
            }, Token);
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, because once the field
            // is null nothing would be left to release.
            Memory.ReleaseCOMObject(OriginalSapObject);

            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.dynamicsystemstrings;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is checked only at run time, so an object of the wrong type
            // fails here rather than at compile time.
            this.dynamicsystemstrings = (dynamic)newObject;
        }
    }
}
