/*
 * Wraps a single SAPbobsCOM.PaymentRunExport_Lines COM object behind the CylaLia
 * PaymentRunExport_Lines interface. The wrapper exposes the payment run export line data
 * read-only: every property getter reads straight from the held COM object on each call, and no
 * values are cached. SetCurrentLine moves that object to another line, so the row properties
 * return whatever line it currently points to. DisposeImp releases the COM object and clears the
 * reference, and SetOriginalSapObject can swap in a different COM object.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;

    /// <summary>
    /// The attribute links this class to the SAPbobsCOM.PaymentRunExport_Lines type it wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.PaymentRunExport_Lines))]
    class PaymentRunExport_LinesSap : BaseCOMBridge, PaymentRunExport_Lines, System.IDisposable, IBaseSap
    {
        /// <summary>
        /// This field is the one reference to the COM object; every getter, SetCurrentLine,
        /// DisposeImp and the two original-object methods go through it.
        /// </summary>
        private SAPbobsCOM.PaymentRunExport_Lines paymentrunexport_lines;
        /// <summary>
        /// This property shares its storage with the field above, so a change made through either
        /// one is seen by the other; only this class can assign it.
        /// </summary>
        public SAPbobsCOM.PaymentRunExport_Lines OriginalSapObject { get => this.paymentrunexport_lines; private set => this.paymentrunexport_lines = value; }

        /// <summary>
        /// The constructor stores the given COM object as is, with no null check, so a null
        /// argument only fails later, at the first property read or call.
        /// </summary>
        public PaymentRunExport_LinesSap(SAPbobsCOM.PaymentRunExport_Lines __paymentrunexport_lines)
        {
            this.paymentrunexport_lines = __paymentrunexport_lines;
        }
        private string token;

        /// <summary>
        /// Token is a plain string slot that callers can read and set freely; this class never
        /// assigns it.
        /// </summary>
        public string Token { get => this.token; set => this.token = value; }

        /// <summary>
        /// Count is read live from the COM object, so it reflects the collection at the moment of
        /// the call.
        /// </summary>
        public int Count
        {
            get
            {
                return this.paymentrunexport_lines.Count;
            }
        }

        /// <summary>
        /// RowNumber and the properties after it come from the line the COM object is on now, so
        /// their values change after SetCurrentLine.
        /// </summary>
        public int RowNumber
        {
            get
            {
                return this.paymentrunexport_lines.RowNumber;
            }
        }

        public DateTime DateOfPaymentRun
        {
            get
            {
                return this.paymentrunexport_lines.DateOfPaymentRun;
            }
        }

        public string PaymentWizardCode
        {
            get
            {
                return this.paymentrunexport_lines.PaymentWizardCode;
            }
        }

        public string VendorNumber
        {
            get
            {
                return this.paymentrunexport_lines.VendorNumber;
            }
        }

        public string CustomerNumber
        {
            get
            {
                return this.paymentrunexport_lines.CustomerNumber;
            }
        }

        public string PaymentMeans
        {
            get
            {
                return this.paymentrunexport_lines.PaymentMeans;
            }
        }

        public int PaymentDocNum
        {
            get
            {
                return this.paymentrunexport_lines.PaymentDocNum;
            }
        }

        public DateTime FiscalYear
        {
            get
            {
                return this.paymentrunexport_lines.FiscalYear;
            }
        }

        public string VendorRefNum
        {
            get
            {
                return this.paymentrunexport_lines.VendorRefNum;
            }
        }

        public int DocumentObjectType
        {
            get
            {
                return this.paymentrunexport_lines.DocumentObjectType;
            }
        }

        public DateTime DocumentPostingDate
        {
            get
            {
                return this.paymentrunexport_lines.DocumentPostingDate;
            }
        }

        public DateTime DocumentTaxDate
        {
            get
            {
                return this.paymentrunexport_lines.DocumentTaxDate;
            }
        }

        public string BPDebitPayableAccount
        {
            get
            {
                return this.paymentrunexport_lines.BPDebitPayableAccount;
            }
        }

        public string DocumentCurrency
        {
            get
            {
                return this.paymentrunexport_lines.DocumentCurrency;
            }
        }

        public double DocumentRate
        {
            get
            {
                return this.paymentrunexport_lines.DocumentRate;
            }
        }

        public double DocumentTotal
        {
            get
            {
                return this.paymentrunexport_lines.DocumentTotal;
            }
        }

        public double DocumentTotalFC
        {
            get
            {
                return this.paymentrunexport_lines.DocumentTotalFC;
            }
        }

        public double DocumentTaxAmount
        {
            get
            {
                return this.paymentrunexport_lines.DocumentTaxAmount;
            }
        }

        public double DocumentTaxAmountFC
        {
            get
            {
                return this.paymentrunexport_lines.DocumentTaxAmountFC;
            }
        }

        public string DocumentRemarks
        {
            get
            {
                return this.paymentrunexport_lines.DocumentRemarks;
            }
        }

        public int DocumentPaymentTerms
        {
            get
            {
                return this.paymentrunexport_lines.DocumentPaymentTerms;
            }
        }

        public string PaymentDocReference
        {
            get
            {
                return this.paymentrunexport_lines.PaymentDocReference;
            }
        }

        public string DocumentLocalCurrency
        {
            get
            {
                return this.paymentrunexport_lines.DocumentLocalCurrency;
            }
        }

        public int PaymentTermsPeriod
        {
            get
            {
                return this.paymentrunexport_lines.PaymentTermsPeriod;
            }
        }

        public string DocumentObjectTypeEx
        {
            get
            {
                return this.paymentrunexport_lines.DocumentObjectTypeEx;
            }
        }

        public int DocumentNumber
        {
            get
            {
                return this.paymentrunexport_lines.DocumentNumber;
            }
        }

        public int PaymentNumber
        {
            get
            {
                return this.paymentrunexport_lines.PaymentNumber;
            }
        }

        public int PaymentOrderNum
        {
            get
            {
                return this.paymentrunexport_lines.PaymentOrderNum;
            }
        }

        public string FreeText1
        {
            get
            {
                return this.paymentrunexport_lines.FreeText1;
            }
        }

        public string FreeText2
        {
            get
            {
                return this.paymentrunexport_lines.FreeText2;
            }
        }

        public string FreeText3
        {
            get
            {
                return this.paymentrunexport_lines.FreeText3;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            try
            {
                // The line is moved on the COM object first; Execute only runs if this call
                // returns without throwing.
                this.paymentrunexport_lines.SetCurrentLine(LineNum);
                // Execute receives the same object through OriginalSapObject, along with the name
                // of the operation just performed.
                Execute(OriginalSapObject, "SetCurrentLine");
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the caught exception with its original stack trace, so
                // callers see the COM error unchanged.
                throw;
            }
        }


        /// <summary>
        /// Dispose logic for the base bridge: it releases the wrapped COM object and then drops the
        /// reference.
        /// </summary>
        public override void DisposeImp()
        {
            try
            {
                Memory.ReleaseCOMObject(this.OriginalSapObject);
                // The reference is cleared only after the release call returns; from then on every
                // property getter throws a NullReferenceException, and GetOriginalSapObject
                // returns null.
                this.OriginalSapObject = null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the raw COM object as object so that base-class code can reach it without
        /// knowing the wrapped type.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            try
            {
                // This returns the current field value, so after DisposeImp it returns null.
                return this.paymentrunexport_lines;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Replaces the wrapped COM object. Later property reads and SetCurrentLine then act on the
        /// new object, and the old one is not released here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // Because of the dynamic cast, the conversion to SAPbobsCOM.PaymentRunExport_Lines
                // is checked at run time. A null argument simply clears the field, and an
                // incompatible object fails at this assignment.
                this.paymentrunexport_lines = newObject as dynamic;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
