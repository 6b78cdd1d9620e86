/*
 * Exposes a business partner by passing most properties straight through to the wrapped
 * businesspartners object. Browser and Addresses instead wrap a child object lazily, cache the
 * wrapper in a field, and record it in disposables on first access. Later reads return that same
 * cached wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners, IDisposable, IBaseSap
    {
        /// <summary>
        /// Scalar properties such as this one read and write businesspartners directly, with no
        /// caching or validation in between.
        /// </summary>
        public string FrozenRemarks
        {
            get
            {
                return businesspartners.FrozenRemarks;
            }
            set
            {
                businesspartners.FrozenRemarks = value;
            }
        }

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The wrapper is built only on the first read, while the field is still null,
                    // and this instance is passed along with the child object.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(businesspartners.Browser, this);
                    // Because of the null check, this descriptor is added once per instance. Its
                    // delegate rereads businesspartners.Browser live instead of returning the
                    // cached wrapper, and NameProperty records which property it came from.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return businesspartners.Browser; },
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }

        public CylaLia.BaseLayer.DI.BPAddresses Addresses
        {
            get
            {
                if (addresses == null)
                {
                    // This follows the same lazy pattern as Browser, so every read of Addresses
                    // returns one wrapper and edits made through it stay on one object.
                    addresses = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPAddresses>(businesspartners.Addresses, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = addresses,
                        GetOriginSAPValueMethod = () => { return businesspartners.Addresses; },
                        NameProperty = "Addresses"
                    });
                }
                return addresses;
            }
        }

        public string Block
        {
            get
            {
                return businesspartners.Block;
            }
            set
            {
                businesspartners.Block = value;
            }
        }

        public string BillToState
        {
            get
            {
                return businesspartners.BillToState;
            }
            set
            {
                businesspartners.BillToState = value;
            }
        }

        public string ExemptNum
        {
            get
            {
                return businesspartners.ExemptNum;
            }
            set
            {
                businesspartners.ExemptNum = value;
            }
        }

        public int Priority
        {
            get
            {
                return businesspartners.Priority;
            }
            set
            {
                // The value is passed on without a range check here, so any limit comes from the
                // underlying object.
                businesspartners.Priority = value;
            }
        }
    }
}
