/*
 * Wraps an SAP Business One DI API MultiLanguageTranslations COM object behind the
 * CylaLia.BaseLayer.DI.MultiLanguageTranslations interface. Scalar properties read and write the
 * COM object directly. The child objects Browser, UserFields and TranslationsInUserLanguages are
 * wrapped on first read, cached, and registered in disposables. GetByKey, Add, Update and Remove
 * check TransactionManager against Token. They either call SAP directly or pass the call as a
 * delegate to SingleExecutionWithoutTransaction, and they call Execute after the SAP call.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute pairs this class with the SAPbobsCOM type it wraps, and the PostSharp
    /// Log aspect adds logging to its members at priority 9.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.MultiLanguageTranslations))]
    [Log(AttributePriority = 9)]
    internal class MultiLanguageTranslationsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.MultiLanguageTranslations
    {
        /// <summary>
        /// Every member reads through this field. After DisposeImp sets it to null, further member
        /// calls throw NullReferenceException until SetOriginalSapObject supplies a new object.
        /// </summary>
        private SAPbobsCOM.MultiLanguageTranslations multilanguagetranslations;
        public SAPbobsCOM.MultiLanguageTranslations OriginalSapObject { get => multilanguagetranslations; private set => multilanguagetranslations = value; }
        public MultiLanguageTranslationsSap(SAPbobsCOM.MultiLanguageTranslations __multilanguagetranslations) : base() => multilanguagetranslations = __multilanguagetranslations;
        /// <summary>
        /// GetByKey, Add, Update and Remove read Token at call time and pass it to
        /// TransactionManager, so it should be set before they are called.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }

        private CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built once and then cached. The disposables entry stores the
                // wrapper, its property name and a delegate that re-reads
                // multilanguagetranslations.Browser when invoked. Because of that, the delegate
                // sees any object installed later by SetOriginalSapObject.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(multilanguagetranslations.Browser, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => multilanguagetranslations.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Same lazy build-and-register pattern as Browser, keyed by the name
                    // "UserFields".
                    userfields = Wrapper.Wrapper.GetWrapper(multilanguagetranslations.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => multilanguagetranslations.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Read-only: the interface gets no setter for Numerator.
        /// </summary>
        public int Numerator => multilanguagetranslations.Numerator;

        /// <summary>
        /// TableName, FieldAlias and PrimaryKeyofobject are plain pass-throughs with no caching, so
        /// each read goes to the COM object.
        /// </summary>
        public string TableName { get => multilanguagetranslations.TableName; set => multilanguagetranslations.TableName = value; }

        public string FieldAlias { get => multilanguagetranslations.FieldAlias; set => multilanguagetranslations.FieldAlias = value; }

        public string PrimaryKeyofobject { get => multilanguagetranslations.PrimaryKeyofobject; set => multilanguagetranslations.PrimaryKeyofobject = value; }

        private CylaLia.BaseLayer.DI.TranslationsInUserLanguages translationsinuserlanguages;
        public CylaLia.BaseLayer.DI.TranslationsInUserLanguages TranslationsInUserLanguages
        {
            get
            {
                if (translationsinuserlanguages == null)
                {
                    // Same lazy pattern as Browser; later reads return the cached wrapper rather
                    // than a fresh SAP value.
                    translationsinuserlanguages = Wrapper.Wrapper.GetWrapper(multilanguagetranslations.TranslationsInUserLanguages, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = translationsinuserlanguages, GetOriginSAPValueMethod = () => multilanguagetranslations.TranslationsInUserLanguages, NameProperty = "TranslationsInUserLanguages" });
                }
                return translationsinuserlanguages;
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            {
                {
                    // The SAP call runs before Execute, so if SaveToFile throws, Execute is never
                    // reached.
                    multilanguagetranslations.SaveToFile(bstrFileName);
                    Execute(OriginalSapObject, "SaveToFile");
                }
            }
        }

        public void SaveXML(ref string pbstrFileName)
        {
            {
                {
                    // The string is passed by ref so that whatever SAP writes back reaches the
                    // caller's variable.
                    multilanguagetranslations.SaveXML(ref pbstrFileName);
                    Execute(OriginalSapObject, "SaveXML");
                }
            }
        }

        public string GetAsXML()
        {
            string ret_value__ = null;
            {
                {
                    // Unlike the other SAP calls here, GetAsXML does not call Execute afterwards.
                    ret_value__ = multilanguagetranslations.GetAsXML();
                    return ret_value__;
                }
            }
        }

        public bool GetByKey(int lAbsEntry)
        {
            bool ret_value__ = false;
            {
                {
                    // The argument is copied into a local that the lambda below captures.
                    int lAbsEntry_ = lAbsEntry;
                    // With an open transaction for Token, the lookup runs directly. Otherwise it
                    // goes as a delegate to SingleExecutionWithoutTransaction with Token, and that
                    // method's return value becomes the result. Execute runs after the SAP call in
                    // both branches.
                    if (TransactionManager.InTransaction(Token))
                    {
                        ret_value__ = multilanguagetranslations.GetByKey(lAbsEntry_);
                        Execute(OriginalSapObject, "GetByKey");
                        return ret_value__;
                    }

                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var result = multilanguagetranslations.GetByKey(lAbsEntry_);
                        Execute(OriginalSapObject, "GetByKey");
                        return result;
                    }
                        , Token);
                }
            }
        }

        public int Add()
        {
            int ret_value__ = 0;
            {
                {
                    if (TransactionManager.InTransaction(Token))
                    {
                        // Add returns SAP's integer result code unchanged, which under the DI API
                        // convention is 0 on success. The branch structure matches GetByKey.
                        ret_value__ = multilanguagetranslations.Add();
                        Execute(OriginalSapObject, "Add");
                        return ret_value__;
                    }

                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var result = multilanguagetranslations.Add();
                        Execute(OriginalSapObject, "Add");
                        return result;
                    }
                        , Token);
                }
            }
        }

        public int Update()
        {
            int ret_value__ = 0;
            {
                {
                    if (TransactionManager.InTransaction(Token))
                    {
                        // Update follows the same transaction branching as Add and returns SAP's
                        // result code unchanged.
                        ret_value__ = multilanguagetranslations.Update();
                        Execute(OriginalSapObject, "Update");
                        return ret_value__;
                    }

                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var result = multilanguagetranslations.Update();
                        Execute(OriginalSapObject, "Update");
                        return result;
                    }
                        , Token);
                }
            }
        }

        public int Remove()
        {
            int ret_value__ = 0;
            {
                {
                    if (TransactionManager.InTransaction(Token))
                    {
                        // Remove follows the same transaction branching as Add and returns SAP's
                        // result code unchanged.
                        ret_value__ = multilanguagetranslations.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return ret_value__;
                    }

                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var result = multilanguagetranslations.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return result;
                    }
                        , Token);
                }
            }
        }

        public override void DisposeImp()
        {
            {
                {
                    // The COM reference is released first and then cleared through the private
                    // setter, which nulls the multilanguagetranslations field itself.
                    Common.Memory.ReleaseCOMObject(OriginalSapObject);
                    OriginalSapObject = null;
                }
            }
        }

        public override object GetOriginalSapObject()
        {
            object ret_value__ = null;
            {
                {
                    // Returns the raw COM object, or null after DisposeImp.
                    ret_value__ = multilanguagetranslations;
                    return ret_value__;
                }
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            {
                {
                    // The dynamic assignment converts newObject to the SAP interface at run time,
                    // and an object of another type fails there. Child wrappers already cached are
                    // not replaced by this call.
                    multilanguagetranslations = (dynamic)newObject;
                }
            }
        }
    }
}
