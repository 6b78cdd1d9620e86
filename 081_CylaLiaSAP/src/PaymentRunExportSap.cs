#pragma warning disable 1591
using System;

namespace CylaLia.SAP
{
using global::CylaLia.BaseLayer;
using global::CylaLia.SAP.BaseCom;
using global::CylaLia.SAP.Common;
using global::CylaLia.SAP.Wrapper;
using global::System.Collections.Generic;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Linq;
using global::System.Text;
using global::System.Linq.Expressions;
using global::PostSharp.Patterns.Diagnostics;
using global::CylaLia.BaseLayer.Connection.Transactions;

using global::CylaLia.BaseLayer.DI;

using wrpPaymentRunExport = global::SAPbobsCOM.PaymentRunExport;
using brPaymentRunExport = global::CylaLia.BaseLayer.DI.PaymentRunExport;
    
    /// <summary>
    /// Records the SAPbobsCOM.PaymentRunExport type as the COM type this class bridges, matching
    /// the wrpPaymentRunExport alias that the field, the constructor and the overrides below all
    /// use.
    /// </summary>
    [Wraps(WrapperType = typeof(wrpPaymentRunExport))]
    internal class PaymentRunExportSap :
        BaseCOMBridge, brPaymentRunExport
    {
        /// <summary>
        /// The single wrapped COM instance that every property and method reads through. It is set
        /// by the constructor, replaced by SetOriginalSapObject and set to null by DisposeImp,
        /// after which any member that dereferences it throws NullReferenceException.
        /// </summary>
        private wrpPaymentRunExport paymentrunexport;
        /// <summary>
        /// Transaction key passed to TransactionManager by GetByKey; it stays null until a caller
        /// assigns Token, because the constructor does not set it.
        /// </summary>
        private string token;
        
            /// <summary>
            /// Exposes the same field as GetOriginalSapObject; the private setter is used only by
            /// DisposeImp to clear the reference after release.
            /// </summary>
            public wrpPaymentRunExport OriginalSapObject
        {
            get
            {
                return paymentrunexport;
            }
            private set
            {
                paymentrunexport = value;
            }
        }
        
        /// <summary>
        /// Stores the COM object exactly as given, with no null check, so a null argument surfaces
        /// only when a property or method is first used.
        /// </summary>
        public PaymentRunExportSap(wrpPaymentRunExport __paymentrunexport)
        {
            paymentrunexport = __paymentrunexport;
        }
        
        /// <summary>
        /// Must be assigned before GetByKey when the lookup is meant to join an open transaction,
        /// since the InTransaction check is made with this value.
        /// </summary>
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
        
        
        /// <summary>
        /// Cache for the wrapped Lines child; it is filled on first access and is not reset by
        /// DisposeImp or SetOriginalSapObject.
        /// </summary>
        private PaymentRunExport_Lines lines;
        public PaymentRunExport_Lines Lines
        {
            get
            {
                    // Lazy creation: the first call wraps and registers the child, and later calls
                    // return the same wrapper instead of wrapping the COM child again.
                    if (lines == null)
                    {
                        // GetWrapper is given this object as the second argument, and its result
                        // is cast to PaymentRunExport_Lines, so an unexpected wrapper type fails
                        // here with InvalidCastException.
                        lines = (PaymentRunExport_Lines) CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PaymentRunExport_Lines>(paymentrunexport.Lines, this);
                        // The delegate reads the paymentrunexport field when it is invoked, not
                        // when it is created, so after SetOriginalSapObject it yields the new
                        // object's Lines rather than the one wrapped here. Registration happens
                        // only once because of the null check above.
                        disposables.Add(new DisposeDecriptor { BaseObject = lines, GetOriginSAPValueMethod = () => paymentrunexport.Lines, NameProperty = "Lines" });
                    }
                    return lines;
            }
        }

        /// <summary>
        /// Cache for the wrapped DataBrowser child, filled and registered the same way as lines.
        /// </summary>
        private DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                    if (browser == null)
                    {
                        // Wraps the COM Browser with this object as the second GetWrapper
                        // argument; the cast to DataBrowser fails if the returned wrapper has
                        // another type.
                        browser = (DataBrowser) CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(paymentrunexport.Browser, this);
                        // Named "Browser" and paired with a delegate that re-reads
                        // paymentrunexport.Browser, mirroring the Lines registration.
                        disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => paymentrunexport.Browser, NameProperty = "Browser" });
                    }
                    return browser;
            }
        }


        


        /// <summary>
        /// Like every plain property below, this getter has no cache and no setter: each read is a
        /// fresh call into the COM object, so reading it in a loop costs one COM call per
        /// iteration.
        /// </summary>
        public DateTime RunDate
        {
            get 
            {
                var returnValue = paymentrunexport.RunDate;
                return returnValue;
            }
        }
        
        public string VendorNum
        {
            get 
            {
                var returnValue = paymentrunexport.VendorNum;
                return returnValue;
            }
        }
        
        public string CustomerNum
        {
            get 
            {
                var returnValue = paymentrunexport.CustomerNum;
                return returnValue;
            }
        }
        
        public string PaymentMethod
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentMethod;
                return returnValue;
            }
        }
        
        public int DocNum
        {
            get 
            {
                var returnValue = paymentrunexport.DocNum;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Typed as DateTime, not as a year number, because the COM property is passed through
        /// unchanged.
        /// </summary>
        public DateTime FiscalYear
        {
            get 
            {
                var returnValue = paymentrunexport.FiscalYear;
                return returnValue;
            }
        }
        
        /// <summary>
        /// The property name is the same as the COM member it reads, so it has to stay as it is for
        /// the interface and the COM call to keep matching.
        /// </summary>
        public string Countery
        {
            get 
            {
                var returnValue = paymentrunexport.Countery;
                return returnValue;
            }
        }
        
        public string CompanyTaxNum
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyTaxNum;
                return returnValue;
            }
        }
        
        public string PayeeName
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeName;
                return returnValue;
            }
        }
        
        public string PayeePostalCode
        {
            get 
            {
                var returnValue = paymentrunexport.PayeePostalCode;
                return returnValue;
            }
        }
        
        public string PayeeCity
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeCity;
                return returnValue;
            }
        }
        
        public string PayeeStreet
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeStreet;
                return returnValue;
            }
        }
        
        public string PayeeCountry
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeCountry;
                return returnValue;
            }
        }
        
        public string PayeeState
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeState;
                return returnValue;
            }
        }
        
        public string PayeeBankName
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankName;
                return returnValue;
            }
        }
        
        public string PayeeBankZip
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankZip;
                return returnValue;
            }
        }
        
        public string PayeeBankCity
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankCity;
                return returnValue;
            }
        }
        
        public string PayeeBankStreet
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankStreet;
                return returnValue;
            }
        }
        
        public string PayeeBankCountry
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankCountry;
                return returnValue;
            }
        }
        
        public string PayeeBankAccount
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankAccount;
                return returnValue;
            }
        }
        
        public string PayeeBankCode
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankCode;
                return returnValue;
            }
        }
        
        public string PayeeBankCtrlKey
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankCtrlKey;
                return returnValue;
            }
        }
        
        public string PayeeBankSwiftNum
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankSwiftNum;
                return returnValue;
            }
        }
        
        public string PayeeBankIBAN
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankIBAN;
                return returnValue;
            }
        }
        
        public DateTime PostingDate
        {
            get 
            {
                var returnValue = paymentrunexport.PostingDate;
                return returnValue;
            }
        }
        
        public string BankAccount
        {
            get 
            {
                var returnValue = paymentrunexport.BankAccount;
                return returnValue;
            }
        }
        
        public string BankCountry
        {
            get 
            {
                var returnValue = paymentrunexport.BankCountry;
                return returnValue;
            }
        }
        
        public string BankCode
        {
            get 
            {
                var returnValue = paymentrunexport.BankCode;
                return returnValue;
            }
        }
        
        public string BankIBAN
        {
            get 
            {
                var returnValue = paymentrunexport.BankIBAN;
                return returnValue;
            }
        }
        
        public string GLAccount
        {
            get 
            {
                var returnValue = paymentrunexport.GLAccount;
                return returnValue;
            }
        }
        
        public string Currency
        {
            get 
            {
                var returnValue = paymentrunexport.Currency;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Amounts such as this are doubles taken straight from the COM object, with no rounding or
        /// currency conversion applied here.
        /// </summary>
        public double DocAmountLocal
        {
            get 
            {
                var returnValue = paymentrunexport.DocAmountLocal;
                return returnValue;
            }
        }
        
        public string DocCurrnecy
        {
            get 
            {
                var returnValue = paymentrunexport.DocCurrnecy;
                return returnValue;
            }
        }
        
        public double DocAmountForign
        {
            get 
            {
                var returnValue = paymentrunexport.DocAmountForign;
                return returnValue;
            }
        }
        
        public double DocCashDiscount
        {
            get 
            {
                var returnValue = paymentrunexport.DocCashDiscount;
                return returnValue;
            }
        }
        
        public double DocCashDiscountForign
        {
            get 
            {
                var returnValue = paymentrunexport.DocCashDiscountForign;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Passes the COM integer through unchanged; the name is kept exactly as the COM member it
        /// reads.
        /// </summary>
        public int DocNumOffieldPaid
        {
            get 
            {
                var returnValue = paymentrunexport.DocNumOffieldPaid;
                return returnValue;
            }
        }
        
        public double DocRate
        {
            get 
            {
                var returnValue = paymentrunexport.DocRate;
                return returnValue;
            }
        }
        
        public int WizCode
        {
            get 
            {
                var returnValue = paymentrunexport.WizCode;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Enum properties are read in two steps: the SAP value goes into a local of the SAPbobsCOM
        /// enum type, then ConvertEnum turns it into the BoYesNoEnum used by this layer. That keeps
        /// the SAP enum type from leaking to callers.
        /// </summary>
        public BoYesNoEnum CollectionAuthorization
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.CollectionAuthorization;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public BoYesNoEnum PayeeBankPostOffice
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.PayeeBankPostOffice;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public int PayeeBankNextCheckNumber
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankNextCheckNumber;
                return returnValue;
            }
        }
        
        public BoYesNoEnum PayeeBankHouseBank
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.PayeeBankHouseBank;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public string PayeeBankBlock
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankBlock;
                return returnValue;
            }
        }
        
        public string PayeeBankCounty
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankCounty;
                return returnValue;
            }
        }
        
        public string PayeeBankState
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankState;
                return returnValue;
            }
        }
        
        public BoYesNoEnum PayeeBankBISR
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.PayeeBankBISR;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public string PayeeBankUserNum1
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankUserNum1;
                return returnValue;
            }
        }
        
        public string PayeeBankUserNum2
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankUserNum2;
                return returnValue;
            }
        }
        
        public string PayeeBankUserNum3
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankUserNum3;
                return returnValue;
            }
        }
        
        public string PayeeBankUserNum4
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankUserNum4;
                return returnValue;
            }
        }
        
        public string InstructionKey
        {
            get 
            {
                var returnValue = paymentrunexport.InstructionKey;
                return returnValue;
            }
        }
        
        public string PaymentFormat
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentFormat;
                return returnValue;
            }
        }
        
        public string CompanyName
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyName;
                return returnValue;
            }
        }
        
        public string CompanyAddress
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyAddress;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Same two-step conversion as the yes/no flags, but the target is this layer's
        /// BoOpexStatus.
        /// </summary>
        public BoOpexStatus Status
        {
            get 
            {
                // The local is declared with the fully qualified SAPbobsCOM type because the
                // unqualified BoOpexStatus in this file refers to this layer's enum.
                SAPbobsCOM.BoOpexStatus returnValue_ = paymentrunexport.Status;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoOpexStatus>(returnValue_);
                return returnValue;
            }
        }
        
        public string CompIsrBillerID
        {
            get 
            {
                var returnValue = paymentrunexport.CompIsrBillerID;
                return returnValue;
            }
        }
        
        public string VendorIsrBillerID
        {
            get 
            {
                var returnValue = paymentrunexport.VendorIsrBillerID;
                return returnValue;
            }
        }
        
        public string AdditionalIdNumber
        {
            get 
            {
                var returnValue = paymentrunexport.AdditionalIdNumber;
                return returnValue;
            }
        }
        
        public string OrganizationNumber
        {
            get 
            {
                var returnValue = paymentrunexport.OrganizationNumber;
                return returnValue;
            }
        }
        
        public string PayeeBankBranch
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeBankBranch;
                return returnValue;
            }
        }
        
        public string PaymentBankBranch
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankBranch;
                return returnValue;
            }
        }
        
        public string UserName
        {
            get 
            {
                var returnValue = paymentrunexport.UserName;
                return returnValue;
            }
        }
        
        public string UserEMail
        {
            get 
            {
                var returnValue = paymentrunexport.UserEMail;
                return returnValue;
            }
        }
        
        public string UserMobilePhoneNumber
        {
            get 
            {
                var returnValue = paymentrunexport.UserMobilePhoneNumber;
                return returnValue;
            }
        }
        
        public string UserFaxNumber
        {
            get 
            {
                var returnValue = paymentrunexport.UserFaxNumber;
                return returnValue;
            }
        }
        
        public int UserDepartment
        {
            get 
            {
                var returnValue = paymentrunexport.UserDepartment;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Another yes/no flag converted through ConvertEnum rather than exposed as the SAP enum.
        /// </summary>
        public BoYesNoEnum DebitMemo
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.DebitMemo;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public BoYesNoEnum EUInternalTransfer
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.EUInternalTransfer;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        /// <summary>
        /// Returns the path string held by the COM object; nothing here checks whether the file
        /// exists.
        /// </summary>
        public string FilePath
        {
            get 
            {
                var returnValue = paymentrunexport.FilePath;
                return returnValue;
            }
        }
        
        public string OrderingParty
        {
            get 
            {
                var returnValue = paymentrunexport.OrderingParty;
                return returnValue;
            }
        }
        
        public string PaymentBankControlKey
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankControlKey;
                return returnValue;
            }
        }
        
        public string PayeeTaxNumber
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeTaxNumber;
                return returnValue;
            }
        }
        
        public string PaymentKeyCode
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentKeyCode;
                return returnValue;
            }
        }
        
        public string PayeeReferenceDetails
        {
            get 
            {
                var returnValue = paymentrunexport.PayeeReferenceDetails;
                return returnValue;
            }
        }
        
        public string FormatName
        {
            get 
            {
                var returnValue = paymentrunexport.FormatName;
                return returnValue;
            }
        }
        
        public BoYesNoEnum PaymentDonewithCheck
        {
            get 
            {
                SAPbobsCOM.BoYesNoEnum returnValue_ = paymentrunexport.PaymentDonewithCheck;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public string CompanyBlock
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyBlock;
                return returnValue;
            }
        }
        
        public string CompanyCity
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyCity;
                return returnValue;
            }
        }
        
        public string CompanyCounty
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyCounty;
                return returnValue;
            }
        }
        
        public string CompanyState
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyState;
                return returnValue;
            }
        }
        
        public string CompanyStreet
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyStreet;
                return returnValue;
            }
        }
        
        public string CompanyZipCode
        {
            get 
            {
                var returnValue = paymentrunexport.CompanyZipCode;
                return returnValue;
            }
        }
        
        public string PaymentBankCharges
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankCharges;
                return returnValue;
            }
        }
        
        public string PaymentBankUserNo1
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankUserNo1;
                return returnValue;
            }
        }
        
        public string PaymentBankUserNo2
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankUserNo2;
                return returnValue;
            }
        }
        
        public string PaymentBankUserNo3
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankUserNo3;
                return returnValue;
            }
        }
        
        public string PaymentBankUserNo4
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankUserNo4;
                return returnValue;
            }
        }
        
        public string PaymentBankChargesAllocationCode
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentBankChargesAllocationCode;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Integer read straight from the COM object, as with DocNum and WizCode above.
        /// </summary>
        public int PaymentOrderNum
        {
            get 
            {
                var returnValue = paymentrunexport.PaymentOrderNum;
                return returnValue;
            }
        }
        
        public string FreeText1
        {
            get 
            {
                var returnValue = paymentrunexport.FreeText1;
                return returnValue;
            }
        }
        
        public string FreeText2
        {
            get 
            {
                var returnValue = paymentrunexport.FreeText2;
                return returnValue;
            }
        }
        
        public string FreeText3
        {
            get 
            {
                var returnValue = paymentrunexport.FreeText3;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Converted to this layer's PaymentRunExportRowTypeEnum in the same way as the status and
        /// yes/no properties.
        /// </summary>
        public PaymentRunExportRowTypeEnum RowType
        {
            get 
            {
                SAPbobsCOM.PaymentRunExportRowTypeEnum returnValue_ = paymentrunexport.RowType;
                var returnValue =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<PaymentRunExportRowTypeEnum>(returnValue_);
                return returnValue;
            }
        }
        
        public string UIPCode
        {
            get 
            {
                var returnValue = paymentrunexport.UIPCode;
                return returnValue;
            }
        }
        
        /// <summary>
        /// Loads the export record with the given key into the wrapped COM object and returns the
        /// COM call's bool result. If Token names an open transaction, the call runs directly.
        /// Otherwise it runs inside TransactionManager.SingleExecutionWithoutTransaction with the
        /// same Token.
        /// </summary>
        public bool GetByKey(int PaymentRunExportCode)
        {
            // The default false is overwritten in both branches and is never returned as is.
            bool __returnValue = default(bool);
            // The choice depends only on Token; a null Token is passed to InTransaction as it
            // stands.
            if (TransactionManager.InTransaction(Token))
            {
                // Within a transaction the lookup runs first, and Execute then receives the COM
                // object and the method name; if Execute throws, the lookup result is never
                // returned.
                var returnValue_ = paymentrunexport.GetByKey(PaymentRunExportCode);
                Execute(this.OriginalSapObject, "GetByKey");
                __returnValue = returnValue_;
            }
            else
            {
                // The lambda captures PaymentRunExportCode and this, so it calls the current
                // paymentrunexport field when TransactionManager invokes it. Its return value
                // becomes the method's result.
                __returnValue = TransactionManager.SingleExecutionWithoutTransaction(() => 
                {
                    var _returnValue = paymentrunexport.GetByKey(PaymentRunExportCode);
                    // The same order as the transaction branch: COM lookup, then Execute, then
                    // return.
                    Execute(this.OriginalSapObject, "GetByKey");
                    return _returnValue;
                }, Token);
            }
            
            return __returnValue;
        }
        
        /// <summary>
        /// FileName is passed by reference to the COM call, so the caller's variable holds whatever
        /// value the COM method leaves in it. Unlike GetByKey, this call is not routed through
        /// TransactionManager.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            paymentrunexport.SaveXML(ref FileName);
            // Execute runs only after SaveXML returns normally; an exception from the COM call
            // skips it.
            Execute(this.OriginalSapObject, "SaveXML");
        }
        
        /// <summary>
        /// Returns the COM object's XML string directly, and unlike SaveXML and SaveToFile it makes
        /// no Execute call afterwards.
        /// </summary>
        public string GetAsXML()
        {
            var returnValue_ = paymentrunexport.GetAsXML();
            return returnValue_;
        }
        
        /// <summary>
        /// The file name is passed by value, so the caller's string is never changed, unlike
        /// SaveXML.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            paymentrunexport.SaveToFile(FileName);
            // As in SaveXML, Execute follows the COM call and is reached only if that call returns
            // normally.
            Execute(this.OriginalSapObject, "SaveToFile");
        }
        
        /// <summary>
        /// Releases the wrapped COM object and then clears the field, so every property and method
        /// that reads it afterwards throws NullReferenceException. The cached lines and browser
        /// wrappers are not cleared here.
        /// </summary>
        public override void DisposeImp()
        {
            // The release has to happen before the reference is cleared, because OriginalSapObject
            // is the only handle passed to Memory.ReleaseCOMObject.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        /// <summary>
        /// Returns the field itself, which is null once DisposeImp has run.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return this.paymentrunexport;
        }
        
        /// <summary>
        /// Replaces the wrapped object with a cast that throws InvalidCastException for any other
        /// type but accepts null. Cached lines and browser wrappers are not rebuilt and still wrap
        /// the previous object's children, while the disposables delegates read from the new
        /// object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.paymentrunexport = (wrpPaymentRunExport) newObject;
        }

    }
}
