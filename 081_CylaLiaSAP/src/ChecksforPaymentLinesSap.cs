/*
 * Wraps an SAPbobsCOM ChecksforPaymentLines COM object behind the
 * CylaLia.BaseLayer.DI.ChecksforPaymentLines interface, forwarding each property read and write
 * straight to the held COM object. SetCurrentLine and Add call the COM method first and then pass
 * the object and the method name to the inherited Execute. UserFields is wrapped lazily and
 * registered in the inherited disposables list. DisposeImp releases the COM object and clears the
 * reference, so members that touch it should not be used afterwards.
 */
using System;

using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.ChecksforPaymentLines))]
    internal class ChecksforPaymentLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChecksforPaymentLines, IDisposable, IBaseSap
    {
        /// <summary>
        /// The single backing field behind OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject; every forwarding member reads it at call time, so replacing it
        /// redirects all of them.
        /// </summary>
        private SAPbobsCOM.ChecksforPaymentLines checksforpaymentlines;
        /// <summary>
        /// Backing store for Token; only the Token accessors use it in this class.
        /// </summary>
        private string khn;

        public SAPbobsCOM.ChecksforPaymentLines OriginalSapObject
        {
            get
            {
                return checksforpaymentlines;
            }
            private set
            {
                checksforpaymentlines = value;
            }
        }

        public ChecksforPaymentLinesSap(SAPbobsCOM.ChecksforPaymentLines __checksforpaymentlines)
        {
            checksforpaymentlines = __checksforpaymentlines;
        }

        public string Token
        {
            get
            {
                return khn;
            }
            set
            {
                khn = value;
            }
        }

        private CylaLia.BaseLayer.DI.UserFields userfields = null;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The first access builds and caches the wrapper; later accesses return that
                // cached wrapper, even after SetOriginalSapObject swaps the COM object.
                if (userfields == null)
                {
                    userfields =
                        Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(checksforpaymentlines.UserFields, this);
                    // The lambda reads the field when it is invoked rather than capturing the
                    // current COM UserFields, so it sees whatever object the field holds at that
                    // time.
                    disposables.Add(new DisposeDecriptor
                                    {
                                        BaseObject = userfields,
                                        GetOriginSAPValueMethod = () => this.checksforpaymentlines.UserFields,
                                        NameProperty = nameof(UserFields)
                                    });
                }
                return userfields;
            }
        }

        public int Count
        {
            get { return checksforpaymentlines.Count; }
        }
        public int RowNumber
        {
            get { return checksforpaymentlines.RowNumber; }
        }
        public string RowDetails
        {
            get { return checksforpaymentlines.RowDetails; }
            set { checksforpaymentlines.RowDetails = value; }
        }
        public double RowTotal
        {
            get { return checksforpaymentlines.RowTotal; }
            set { checksforpaymentlines.RowTotal = value; }
        }
        public string RowCurrency
        {
            get { return checksforpaymentlines.RowCurrency; }
            set { checksforpaymentlines.RowCurrency = value; }
        }
        public string TaxDefinition
        {
            get { return checksforpaymentlines.TaxDefinition; }
            set { checksforpaymentlines.TaxDefinition = value; }
        }
        public double TaxPercent
        {
            get { return checksforpaymentlines.TaxPercent; }
        }
        public string CreditedAccount
        {
            get { return checksforpaymentlines.CreditedAccount; }
            set { checksforpaymentlines.CreditedAccount = value; }
        }
        public double LineTotal
        {
            get { return checksforpaymentlines.LineTotal; }
        }
        public void SetCurrentLine(int LineNum)
        {
            // The COM call runs before Execute, so if SetCurrentLine throws, Execute is skipped.
            checksforpaymentlines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
            // As with SetCurrentLine, an exception from the COM Add skips the Execute call.
            checksforpaymentlines.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            {
                // After this the field is null, so any forwarding member would throw
                // NullReferenceException.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
        }

        public override object GetOriginalSapObject()
        {
            {
                return checksforpaymentlines;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes the cast
            // and is stored.
            checksforpaymentlines = (SAPbobsCOM.ChecksforPaymentLines) newObject;
        }
    }
}
