/*
 * Presents an SAP dunning-letters COM object through the BaseLayer.DI.DunningLetters interface, so
 * callers work with the interface and never touch the COM type. Scalar properties read and write
 * the wrapped object directly, while the yes/no enum is converted between the SAP and BaseLayer
 * enum types on each access. UserFields and Browser are wrapped on first access and registered in
 * the inherited disposables list. Add, Update, Remove and GetByKey choose their execution path
 * from the Token value, so Token should be set before they are called, and each data call is
 * followed by Execute with the operation name.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using System;
    using System.Collections.Generic;
    
    [Wraps(WrapperType = typeof(SAPbobsCOM.DunningLetters))]
    internal class DunningLettersSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.DunningLetters
    {
        /// <summary>
        /// Every property and data call goes through this one reference, so swapping it through
        /// SetOriginalSapObject redirects all of them at once.
        /// </summary>
        private SAPbobsCOM.DunningLetters dunningletters;

        /// <summary>
        /// Passed to TransactionManager to decide whether a call runs inside a transaction; it
        /// stays null until the Token setter is used.
        /// </summary>
        private string token;

        /// <summary>
        /// Cached wrapper built on the first read of UserFields; null means it has not been
        /// requested yet.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;

        /// <summary>
        /// Cached wrapper built on the first read of Browser, following the same lazy pattern as
        /// the user fields.
        /// </summary>
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        
        /// <summary>
        /// The setter is private and is used only by DisposeImp to clear the reference after the
        /// COM object has been released.
        /// </summary>
        public SAPbobsCOM.DunningLetters OriginalSapObject 
        {
            get
            {
                return dunningletters;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            private set
            {
                dunningletters = value;
            }
        }
        
        [PostSharp.Patterns.Diagnostics.Log]
        public DunningLettersSap(SAPbobsCOM.DunningLetters __dunningletters) : base()
        {
            // Only the reference is stored here; no child wrappers are created until their
            // properties are read.
            dunningletters = __dunningletters;
        }

        public string Token 
        {
            get
            {
                return token;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                token = value;
            }
        }
        
        public string FeeCurrency
        {
            get
            {
                return dunningletters.FeeCurrency;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.FeeCurrency = value;
            }
        }

        public int RowNumber
        {
            get
            {
                return dunningletters.RowNumber;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.RowNumber = value;
            }
        }

        public string LetterFormat
        {
            get
            {
                return dunningletters.LetterFormat;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.LetterFormat = value;
            }
        }

        public string Effectiveafter
        {
            get
            {
                return dunningletters.Effectiveafter;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.Effectiveafter = value;
            }
        }

        public string MinimumBalanceCurrency
        {
            get
            {
                return dunningletters.MinimumBalanceCurrency;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.MinimumBalanceCurrency = value;
            }
        }

        public double Feeperletter
        {
            get
            {
                return dunningletters.Feeperletter;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.Feeperletter = value;
            }
        }

        public BaseLayer.DI.BoYesNoEnum CalcInterest
        {
            get
            {
                // The SAP value is converted into the BaseLayer enum on every read, and the setter
                // converts back the other way, so neither side keeps a copy.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(dunningletters.CalcInterest);
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.CalcInterest = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double MinimumBalance
        {
            get
            {
                return dunningletters.MinimumBalance;
            }
            [PostSharp.Patterns.Diagnostics.Log]
            set
            {
                dunningletters.MinimumBalance = value;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get 
            {
                // Later reads return the cached wrapper. The descriptor's lambda reads
                // dunningletters.UserFields when it is invoked, not when it is created, so it
                // follows whatever object the field holds at that moment.
                if (userfields == null)
                {
                    // This object is passed as the parent of the new wrapper.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(dunningletters.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => dunningletters.UserFields,
                        NameProperty = "UserFields"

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
                    // This works like UserFields: one wrapper per instance, registered once with a
                    // lambda that reads the current COM object's Browser.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(dunningletters.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => dunningletters.Browser,
                        NameProperty = "Browser"

                    });
                }
                return browser;
            }
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public int Add()
        {
            // Inside an open transaction for this token, the COM call runs directly. Otherwise the
            // same body is handed to SingleExecutionWithoutTransaction together with the token.
            // Both branches return the COM return code unchanged and call Execute afterwards.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int result = dunningletters.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }
            else
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(
                    () =>
                    {
                        int result = dunningletters.Add();
                        Execute(OriginalSapObject, "Add");
                        return result;
                    },
                    Token);

        }
        [PostSharp.Patterns.Diagnostics.Log]
        public int Update()
        {
            // Update uses the same two-branch pattern as Add, with "Update" passed to Execute.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int result = dunningletters.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            else
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(
                    () =>
                    {
                        int result = dunningletters.Update();
                        Execute(OriginalSapObject, "Update");
                        return result;
                    },
                    Token);
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public int Remove()
        {
            // Remove uses the same two-branch pattern, with "Remove" passed to Execute.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int result = dunningletters.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            else
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(
                    () =>
                    {
                        int result = dunningletters.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return result;
                    },
                    Token);
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public bool GetByKey(int lID)
        {
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int tmp_sp0 = lID;
                // The bool from the COM lookup is returned as is. In both branches, Execute runs
                // after the lookup whether it found a record or not.
                bool result = dunningletters.GetByKey(tmp_sp0);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            else
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(
                    () =>
                    {
                        int tmp_sp0 = lID;
                        bool result = dunningletters.GetByKey(tmp_sp0);
                        Execute(OriginalSapObject, "GetByKey");
                        return result;
                    },
                    Token);
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public void SaveXML(ref string FileName)
        {
            // FileName is passed by reference, so the COM call can change the caller's string.
            // Unlike Add, this runs directly without any transaction check.
            dunningletters.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public string GetAsXML()
        {
            // Unlike SaveXML and SaveToFile, this method returns the XML without calling Execute.
            string result = dunningletters.GetAsXML();
            return result;
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public void SaveToFile(string FileName)
        {
            // This call runs directly with no transaction check, and Execute follows it with
            // "SaveToFile".
            dunningletters.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public override void DisposeImp()
        {
            // The COM object is released first and the reference is then cleared. After this,
            // every property and method that reads dunningletters finds null, so the instance must
            // not be used again.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [PostSharp.Patterns.Diagnostics.Log]
        public override object GetOriginalSapObject()
        {
            // The raw COM object is returned, typed as object, for code that works through the
            // base bridge.
            object result = dunningletters;
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is resolved at run time, so an object that cannot be
            // converted to DunningLetters fails here rather than at compile time. The cached
            // UserFields and Browser wrappers are not reset by this call.
            dunningletters = (dynamic)newObject;
        }
    }
}
