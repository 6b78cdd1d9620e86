/*
 * Exposes a payment's bill-of-exchange fields by passing each get and set straight through to the
 * wrapped payments object. Status values are converted between the two enum types, and the nested
 * bill-of-exchange object is wrapped lazily, cached, and registered in the disposables list.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using System;

    internal partial class PaymentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Payments, IDisposable, IBaseSap
    {
        public double DeductionSum { get => payments.DeductionSum; set => payments.DeductionSum = value; }

        public double CashSumFC { get => payments.CashSumFC; }

        public double CashSumSys { get => payments.CashSumSys; }

        public string BoeAccount { get => payments.BoeAccount; set => payments.BoeAccount = value; }

        public double BillOfExchangeAmount
        {
            get
            {
                return payments.BillOfExchangeAmount;
            }

            set
            {
                payments.BillOfExchangeAmount = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoBoeStatus BillofExchangeStatus
        {
            get
            {
                // Each read and write converts between this library's BoBoeStatus and the
                // SAPbobsCOM one, so callers never handle the SAP enum directly.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBoeStatus>(payments.BillofExchangeStatus);
            }

            set
            {
                payments.BillofExchangeStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBoeStatus>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BillOfExchange BillOfExchange
        {
            get
            {
                // The wrapper is built only on the first access; later reads return the cached
                // instance.
                if (billofexchange == null)
                {
                    billofexchange = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BillOfExchange>(payments.BillOfExchange, this);
                    // The descriptor records the wrapper, a getter back to the SAP-side object and
                    // the property name, so the nested object is tracked with the payment's other
                    // disposables.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = billofexchange,
                        GetOriginSAPValueMethod = () => payments.BillOfExchange,
                        NameProperty = "BillOfExchange"
                    });
                }
                return billofexchange;
            }
        }

        /// <summary>
        /// The foreign and system currency amounts are read-only here; only the base amount can be
        /// set.
        /// </summary>
        public double BillOfExchangeAmountFC { get => payments.BillOfExchangeAmountFC; }

        public double BillOfExchangeAmountSC { get => payments.BillOfExchangeAmountSC; }

        public string BillOfExchangeAgent { get => payments.BillOfExchangeAgent; set => payments.BillOfExchangeAgent = value; }
    }
}
