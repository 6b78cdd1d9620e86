/*
 * Exposes payment header fields (handwritten and printed flags, document date, business partner
 * code, name and address, cash account) by reading and writing the wrapped `payments` COM object.
 * Enum values are converted between the COM enum and the wrapper's own enum type.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class PaymentsSap : BaseCOMBridge, Payments
    {
        public BoYesNoEnum HandWritten
        {
            // The getter converts the COM value to the wrapper's BoYesNoEnum, and the setter
            // converts back to the SAPbobsCOM type, so callers only handle wrapper types.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(payments.HandWritten);
            set => payments.HandWritten = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum Printed
        {
            // Getter only, so Printed is read-only through this class.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(payments.Printed);
        }
        public DateTime DocDate
        {
            // Dates and strings pass straight through without conversion.
            get => payments.DocDate;
            set => payments.DocDate = value;
        }

        public string CardCode
        {
            get => payments.CardCode;
            set => payments.CardCode = value;
        }

        public string CardName
        {
            get => payments.CardName;
            set => payments.CardName = value;
        }
        public string Address
        {
            get => payments.Address;
            set => payments.Address = value;
        }
        public string CashAccount
        {
            get => payments.CashAccount;
            set => payments.CashAccount = value;
        }

    }
}
