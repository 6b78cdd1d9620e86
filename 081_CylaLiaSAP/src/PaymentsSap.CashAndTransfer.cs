/*
 * Exposes a payment's currency, cash amount, check account and bank-transfer account, amount and
 * date as read-write properties. Each get and set passes straight through to the payments object
 * held by this class, with no conversion, validation or caching in between.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class PaymentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Payments
    {
        public string DocCurrency
        {
            get { return payments.DocCurrency; }
            set { payments.DocCurrency = value; }
        }

        public double CashSum
        {
            get { return payments.CashSum; }
            set { payments.CashSum = value; }
        }

        public string CheckAccount
        {
            get { return payments.CheckAccount; }
            set { payments.CheckAccount = value; }
        }

        public string TransferAccount
        {
            get { return payments.TransferAccount; }
            set { payments.TransferAccount = value; }
        }

        /// <summary>
        /// The sum is a double in both directions, and no rounding happens here.
        /// </summary>
        public double TransferSum
        {
            get { return payments.TransferSum; }
            set { payments.TransferSum = value; }
        }

        /// <summary>
        /// The DateTime is handed over unchanged, including any time-of-day part.
        /// </summary>
        public DateTime TransferDate
        {
            get { return payments.TransferDate; }
            set { payments.TransferDate = value; }
        }
    }
}
