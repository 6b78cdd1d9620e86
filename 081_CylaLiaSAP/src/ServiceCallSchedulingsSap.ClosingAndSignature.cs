/*
 * Exposes the closing, remark, address-type, signature and sales-order fields of the wrapped
 * SAPbobsCOM service call scheduling object. Each getter reads straight from that object and each
 * setter writes straight to it, so nothing is cached here. Wrapper.ConvertEnum translates enums
 * between this library's types and the SAPbobsCOM ones. Setters carry PostSharp's detailed
 * logging.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ServiceCallSchedulingsSap : BaseCOMBridge, ServiceCallSchedulings
    {
        public BoYesNoEnum IsClosed
        {
            get
            {
                // Turns the COM enum into the library's BoYesNoEnum on every read; the setter does
                // the reverse, so both conversions must stay in step if either enum changes.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.servicecallschedulings.IsClosed);
            }

            [Log("detailed")]
            set
            {
                this.servicecallschedulings.IsClosed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string Remark
        {
            get
            {
                return this.servicecallschedulings.Remark;
            }

            [Log("detailed")]
            set
            {
                // Strings pass through unchanged, so null or empty values reach the COM object as
                // given.
                this.servicecallschedulings.Remark = value;
            }
        }

        public BoAddressType AddressTypeBS
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoAddressType>(this.servicecallschedulings.AddressTypeBS);
            }

            [Log("detailed")]
            set
            {
                this.servicecallschedulings.AddressTypeBS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAddressType>(value);
            }
        }

        public string SignatureName
        {
            get
            {
                return this.servicecallschedulings.SignatureName;
            }

            [Log("detailed")]
            set
            {
                this.servicecallschedulings.SignatureName = value;
            }
        }

        public string SalesOrders
        {
            get
            {
                return this.servicecallschedulings.SalesOrders;
            }

            [Log("detailed")]
            set
            {
                this.servicecallschedulings.SalesOrders = value;
            }
        }
    }
}
