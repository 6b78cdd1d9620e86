/*
 * Exposes an SAPbobsCOM BankPages COM object through the DI.BankPages interface. Most properties
 * read or write the COM object directly, and enum properties are converted between the SAP and DI
 * enum types. Browser and UserFields are wrapped on first access and added to the inherited
 * disposables list. Add, Update, Remove and GetByKey call SAP directly when the Token's
 * transaction is open, and otherwise run through
 * TransactionManager.SingleExecutionWithoutTransaction. After most SAP calls, Execute receives the
 * object and the method name. DisposeImp releases the COM object and nulls the reference, so any
 * member used after that throws.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using DI = CylaLia.BaseLayer.DI;
using CP = CylaLia.BaseLayer.Connection;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names BankPages as the type this class wraps; that is the same type held in
    /// the bankpages field.
    /// </summary>
    [Wraps(WrapperType = typeof(BankPages))]
    class BankPagesSap : BaseCOMBridge, DI.BankPages
    {
        /// <summary>
        /// The wrapped COM object that every member forwards to. DisposeImp nulls it, and
        /// SetOriginalSapObject replaces it.
        /// </summary>
        private BankPages bankpages;
        /// <summary>
        /// Backing field for Token. TransactionManager uses this value to decide whether a
        /// transaction is already open.
        /// </summary>
        private string itk;
        /// <summary>
        /// Created on the first Browser access and reused on every later access.
        /// </summary>
        private DI.DataBrowser browser;
        /// <summary>
        /// Created on the first UserFields access and reused on every later access.
        /// </summary>
        private DI.UserFields userfields;

        /// <summary>
        /// The setter is private, and only DisposeImp uses it, to clear the reference after
        /// releasing the COM object.
        /// </summary>
        public SAPbobsCOM.BankPages OriginalSapObject
        {
            get
            {
                return bankpages;
            }
            private set
            {
                bankpages = value;
            }
        }

        /// <summary>
        /// Stores the COM object without checking it. Token stays null until a caller assigns it.
        /// </summary>
        public BankPagesSap(SAPbobsCOM.BankPages __bankpages)
        {
            bankpages = __bankpages;
        }
        public string Token
        {
            get
            {
                return itk;
            }
            set
            {
                itk = value;
            }
        }
        public string AccountCode
        {
            get
            {
                return bankpages.AccountCode;
            }
            set
            {
                bankpages.AccountCode = value;
            }
        }

        /// <summary>
        /// Read-only here. Sequence and AccountCode are the two values GetByKey takes to load a
        /// record.
        /// </summary>
        public int Sequence
        {
            get
            {
                return bankpages.Sequence;
            }
        }

        public string AccountName
        {
            get
            {
                return bankpages.AccountName;
            }
        }

        public string Reference
        {
            get
            {
                return bankpages.Reference;
            }
            set
            {
                bankpages.Reference = value;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return bankpages.DueDate;
            }
            set
            {
                bankpages.DueDate = value;
            }
        }

        public string Memo
        {
            get
            {
                return bankpages.Memo;
            }
            set
            {
                bankpages.Memo = value;
            }
        }

        public double DebitAmount
        {
            get
            {
                return bankpages.DebitAmount;
            }
            set
            {
                bankpages.DebitAmount = value;
            }
        }

        public double CreditAmount
        {
            get
            {
                return bankpages.CreditAmount;
            }
            set
            {
                bankpages.CreditAmount = value;
            }
        }

        public int BankMatch
        {
            get
            {
                return bankpages.BankMatch;
            }
        }

        public string DataSource
        {
            get
            {
                return bankpages.DataSource;
            }
        }

        public int UserSignature
        {
            get
            {
                return bankpages.UserSignature;
            }
        }

        public string ExternalCode
        {
            get
            {
                return bankpages.ExternalCode;
            }
            set
            {
                bankpages.ExternalCode = value;
            }
        }

        public string CardCode
        {
            get
            {
                return bankpages.CardCode;
            }
            set
            {
                bankpages.CardCode = value;
            }
        }

        public string CardName
        {
            get
            {
                return bankpages.CardName;
            }
            set
            {
                bankpages.CardName = value;
            }
        }

        public int StatementNumber
        {
            get
            {
                return bankpages.StatementNumber;
            }
            set
            {
                bankpages.StatementNumber = value;
            }
        }

        public int InvoiceNumber
        {
            get
            {
                return bankpages.InvoiceNumber;
            }
            set
            {
                bankpages.InvoiceNumber = value;
            }
        }

        /// <summary>
        /// ConvertEnum&lt;T&gt; maps the SAP enum to the DI enum when reading and back again when
        /// writing, so callers never see SAPbobsCOM types.
        /// </summary>
        public DI.BoYesNoEnum PaymentCreated
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(bankpages.PaymentCreated);
            }
            set
            {
                bankpages.PaymentCreated = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int VisualOrder
        {
            get
            {
                return bankpages.VisualOrder;
            }
            set
            {
                bankpages.VisualOrder = value;
            }
        }

        /// <summary>
        /// Same two-way enum conversion as PaymentCreated, here for BoBpsDocTypes.
        /// </summary>
        public DI.BoBpsDocTypes DocNumberType
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<DI.BoBpsDocTypes>(bankpages.DocNumberType);
            }
            set
            {
                bankpages.DocNumberType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBpsDocTypes>(value);
            }
        }

        public string PaymentReference
        {
            get
            {
                return bankpages.PaymentReference;
            }
            set
            {
                bankpages.PaymentReference = value;
            }
        }

        public string InvoiceNumberEx
        {
            get
            {
                return bankpages.InvoiceNumberEx;
            }
            set
            {
                bankpages.InvoiceNumberEx = value;
            }
        }

        /// <summary>
        /// The first access wraps bankpages.Browser and registers a descriptor. The descriptor's
        /// lambda reads bankpages.Browser each time it is invoked, not once, so it sees whatever
        /// object the field holds at that moment.
        /// </summary>
        public DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(bankpages.Browser, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => bankpages.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        /// <summary>
        /// Same lazy pattern as Browser. A null check guards creation, so the descriptor is added
        /// only once per instance.
        /// </summary>
        public DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(bankpages.UserFields, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => bankpages.UserFields,
                        NameProperty = "UserFields"
                    });

                }
                return userfields;
            }
        }

        public string BICSwiftCode
        {
            get
            {
                return bankpages.BICSwiftCode;
            }
            set
            {
                bankpages.BICSwiftCode = value;
            }
        }

        /// <summary>
        /// Returns SAP's result code unchanged. It takes one of two paths, depending on whether
        /// Token already has an open transaction.
        /// </summary>
        public int Add()
        {
            if (CP.Transactions.TransactionManager.InTransaction(Token))
            {
                // The SAP call runs before Execute, so Execute sees the object after Add has run,
                // and the code captured earlier is still returned.
                var cmp = bankpages.Add();
                Execute(OriginalSapObject, "Add");
                return cmp;
            }
            // With no open transaction, the same call runs inside
            // SingleExecutionWithoutTransaction with Token, and the lambda's result code is passed
            // back.
            return CP.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var cmp = bankpages.Add();
                Execute(OriginalSapObject, "Add");
                return cmp;
            }, Token);
        }

        /// <summary>
        /// FileName is passed by reference, so any value SAP writes into it reaches the caller. No
        /// transaction check is made here.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            bankpages.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Same two-path transaction pattern as Add, returning Update's result code.
        /// </summary>
        public int Update()
        {
            if (CP.Transactions.TransactionManager.InTransaction(Token))
            {
                var cmp = bankpages.Update();
                Execute(OriginalSapObject, "Update");
                return cmp;
            }
            return CP.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var cmp = bankpages.Update();
                Execute(OriginalSapObject, "Update");
                return cmp;
            }, Token);
        }

        /// <summary>
        /// Same two-path transaction pattern as Add, returning Remove's result code.
        /// </summary>
        public int Remove()
        {
            if (CP.Transactions.TransactionManager.InTransaction(Token))
            {
                var cmp = bankpages.Remove();
                Execute(OriginalSapObject, "Remove");
                return cmp;
            }
            return CP.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var cmp = bankpages.Remove();
                Execute(OriginalSapObject, "Remove");
                return cmp;
            }, Token);
        }

        /// <summary>
        /// The parameters hide the AccountCode and Sequence properties of the same name, so both
        /// branches pass the caller's arguments. The lambda captures those arguments.
        /// </summary>
        public bool GetByKey(string AccountCode, int Sequence)
        {
            if (CP.Transactions.TransactionManager.InTransaction(Token))
            {
                var cmp = bankpages.GetByKey(AccountCode, Sequence);
                Execute(OriginalSapObject, "GetByKey");
                return cmp;
            }
            return CP.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var cmp = bankpages.GetByKey(AccountCode, Sequence);
                Execute(OriginalSapObject, "GetByKey");
                return cmp;
            }, Token);
        }

        /// <summary>
        /// Returns SAP's XML string directly. Unlike the neighbouring methods, it does not call
        /// Execute.
        /// </summary>
        public string GetAsXML()
        {
            return bankpages.GetAsXML();
        }

        /// <summary>
        /// Writes through SAP and then calls Execute. No transaction check is made here.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            bankpages.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        /// <summary>
        /// Releases the COM object before nulling the reference. The cached Browser and UserFields
        /// wrappers are left to the inherited disposables handling.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the raw field, which is null after DisposeImp.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return bankpages;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast to dynamic defers the conversion to run time. An object that cannot convert
            // to the field's type makes this assignment throw.
            bankpages = (dynamic)newObject;
        }
    }
}
