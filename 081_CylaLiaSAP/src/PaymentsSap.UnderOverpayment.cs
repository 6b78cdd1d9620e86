/*
 * Exposes a payment document's properties through the CylaLia.BaseLayer.DI.Payments interface by
 * passing each get and set straight to the SAPbobsCOM payments object held by this class.
 * Enum-typed members convert between the SAPbobsCOM enums and the same-named layer enums with
 * Wrapper.ConvertEnum. Some members have no setter, so callers can only read those values.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class PaymentsSap:BaseCOMBridge, CylaLia.BaseLayer.DI.Payments
    {
        #region Payments Members

        public CylaLia.BaseLayer.DI.BoORCTPaymentTypeEnum PaymentType
        {
            // Converts the SAP enum to the layer's enum on read, and the setter converts back the
            // other way, so callers never handle SAPbobsCOM types.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoORCTPaymentTypeEnum>(payments.PaymentType); }
            set { payments.PaymentType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoORCTPaymentTypeEnum>(value); }
        }

        public double TransferRealAmount
        {
            get { return payments.TransferRealAmount; }
            set { payments.TransferRealAmount = value; }
        }

        /// <summary>
        /// Read-only, like the SC difference, so these values can only be read from the payment
        /// here and never set through this interface.
        /// </summary>
        public double UnderOverpaymentdifference
        {
            get { return payments.UnderOverpaymentdifference; }
        }

        public double UnderOverpaymentdiffSC
        {
            get { return payments.UnderOverpaymentdiffSC; }
        }

        public double WtBaseSum
        {
            get { return payments.WtBaseSum; }
            set { payments.WtBaseSum = value; }
        }

        /// <summary>
        /// Unlike WtBaseSum, the FC and SC variants have no setter.
        /// </summary>
        public double WtBaseSumFC
        {
            get { return payments.WtBaseSumFC; }
        }

        public double WtBaseSumSC
        {
            get { return payments.WtBaseSumSC; }
        }

        public DateTime DueDate
        {
            get { return payments.DueDate; }
            set { payments.DueDate = value; }
        }

        public int LocationCode
        {
            get { return payments.LocationCode; }
            set { payments.LocationCode = value; }
        }

        /// <summary>
        /// Read-only here, so a cancellation cannot be set through this property.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Cancelled
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(payments.Cancelled); }
        }

        #endregion
    }
}
