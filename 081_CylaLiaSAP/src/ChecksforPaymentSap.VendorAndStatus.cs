/*
 * Exposes vendor, status and account fields of a check for payment by forwarding each property
 * straight to the wrapped checksforpayment object, with no value held in this class. Enum-typed
 * properties pass through Wrapper.ConvertEnum, which turns the base layer's enum types into
 * SAPbobsCOM enum types when setting and back when getting. String and int properties pass values
 * through unchanged.
 */
namespace CylaLia.SAP
{
    internal partial class ChecksforPaymentSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ChecksforPayment, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum Transferable {
            get {
                // The getter converts the SAPbobsCOM value to the base layer type; the setter
                // below converts the other way before storing.
                return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(checksforpayment.Transferable);
            }
            set {
                checksforpayment.Transferable = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string VendorCode {
            get {
                return checksforpayment.VendorCode;
            }
            set {
                checksforpayment.VendorCode = value;
            }
        }
        /// <summary>
        /// There is no setter, so callers can read the currency but cannot change it through this
        /// class.
        /// </summary>
        public string CheckCurrency {
            get {
                return checksforpayment.CheckCurrency;
            }
        }
        /// <summary>
        /// Canceled and Printed are read-only status flags, converted on every read.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Canceled {
            get {
                return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(checksforpayment.Canceled);
            }
        }
        public CylaLia.BaseLayer.DI.BoCpCardAcct CardOrAccount {
            get {
                return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoCpCardAcct>(checksforpayment.CardOrAccount);
            }
            set {
                // The base layer value is converted to SAPbobsCOM.BoCpCardAcct before it is stored
                // on the wrapped object.
                checksforpayment.CardOrAccount = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCpCardAcct>(value);
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum Printed {
            get {
                return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(checksforpayment.Printed);
            }
        }
        public string VendorName {
            get {
                return checksforpayment.VendorName;
            }
        }
        public string Signature {
            get {
                return checksforpayment.Signature;
            }
            set {
                checksforpayment.Signature = value;
            }
        }
        public string CustomerAccountCode {
            get {
                return checksforpayment.CustomerAccountCode;
            }
            set {
                checksforpayment.CustomerAccountCode = value;
            }
        }
        /// <summary>
        /// Read-only, and returned as stored on the wrapped object.
        /// </summary>
        public int TransactionNumber {
            get {
                return checksforpayment.TransactionNumber;
            }
        }
    }
}
