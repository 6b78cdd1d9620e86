/*
 * Exposes a service call's ship-to, bill-to and telephone fields, plus its read-only update date
 * and supplementary code, by passing each get and set straight to the wrapped servicecalls COM
 * object. The address-components property works differently: it builds a wrapper on first access,
 * caches it in bpaddresscomponents and records it in disposables, so later reads reuse the same
 * wrapper.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ServiceCallsSap : BaseCOMBridge, BaseLayer.DI.ServiceCalls
    {
        /// <summary>
        /// Setters write through at once; this class keeps no copy of the value.
        /// </summary>
        public string BPShipToCode
        {
            get
            {
                return servicecalls.BPShipToCode;
            }

            set
            {
                servicecalls.BPShipToCode = value;
            }
        }

        public string BPShipToAddress
        {
            get
            {
                return servicecalls.BPShipToAddress;
            }

            set
            {
                servicecalls.BPShipToAddress = value;
            }
        }

        public string BPBillToCode
        {
            get
            {
                return servicecalls.BPBillToCode;
            }

            set
            {
                servicecalls.BPBillToCode = value;
            }
        }

        public string BPBillToAddress
        {
            get
            {
                return servicecalls.BPBillToAddress;
            }

            set
            {
                servicecalls.BPBillToAddress = value;
            }
        }

        public BaseLayer.DI.ServiceCallBPAddressComponents BPAddressComponents
        {
            get
            {
                // Only the first read creates and registers the wrapper, so disposables gets a
                // single entry however often the property is read.
                if (bpaddresscomponents == null)
                {
                    bpaddresscomponents = Wrapper.Wrapper.GetWrapper<ServiceCallBPAddressComponents>(servicecalls.BPAddressComponents, this);
                    // The descriptor holds a lambda that rereads servicecalls.BPAddressComponents
                    // when called, together with the property's name.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = bpaddresscomponents,
                        GetOriginSAPValueMethod = () => servicecalls.BPAddressComponents,
                        NameProperty = nameof(this.BPAddressComponents)
                    });
                }
                return bpaddresscomponents;
            }
        }

        public string Telephone
        {
            get
            {
                return servicecalls.Telephone;
            }

            set
            {
                servicecalls.Telephone = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return servicecalls.UpdateDate;
            }
        }

        public string SupplementaryCode
        {
            get
            {
                return servicecalls.SupplementaryCode;
            }
        }
    }
}
