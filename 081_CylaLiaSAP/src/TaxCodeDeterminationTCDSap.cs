/*
 * Wraps an SAP Business One COM tax code determination object behind the TaxCodeDeterminationTCD
 * interface, forwarding scalar properties and XML methods to the held COM object. Each child
 * collection is wrapped lazily on first access and registered in the inherited disposables list,
 * together with a delegate that reads the child again from the current COM object. Loading or
 * saving XML forwards the call and then passes the COM object to the inherited Execute. DisposeImp
 * releases the COM object and clears the reference, so the wrapper must not be used after
 * disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCD))]
    class TaxCodeDeterminationTCDSap : BaseCom.BaseCOMBridge, TaxCodeDeterminationTCD
    {
        /// <summary>
        /// The argument is not checked, so a null object gives a wrapper whose forwarding members
        /// throw when used.
        /// </summary>
        public TaxCodeDeterminationTCDSap(SAPbobsCOM.TaxCodeDeterminationTCD __taxcodedeterminationtcd)
        {
            OriginalSapObject = __taxcodedeterminationtcd;
        }
        public SAPbobsCOM.TaxCodeDeterminationTCD OriginalSapObject
        {
            get
            {
                return taxcodedeterminationtcd;
            }
            private set
            {
                taxcodedeterminationtcd = value;
            }
        }
        /// <summary>
        /// Every forwarding member reads this field, and SetOriginalSapObject can replace it after
        /// construction.
        /// </summary>
        private SAPbobsCOM.TaxCodeDeterminationTCD taxcodedeterminationtcd;
        /// <summary>
        /// The token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        public int AbsId
        {
            get
            {
                return taxcodedeterminationtcd.AbsId;
            }
        }
        public TaxCodeDeterminationTCDTypeEnum Type
        {
            get
            {
                // Read-only: the COM enum value is converted to the wrapper's own enum on each
                // read.
                return Wrapper.Wrapper.ConvertEnum<TaxCodeDeterminationTCDTypeEnum>(taxcodedeterminationtcd.Type);
            }
        }
        public string DefaultSales
        {
            get
            {
                return taxcodedeterminationtcd.DefaultSales;
            }
            set
            {
                taxcodedeterminationtcd.DefaultSales = value;
            }
        }
        public string DefaultPurchase
        {
            get
            {
                return taxcodedeterminationtcd.DefaultPurchase;
            }
            set
            {
                taxcodedeterminationtcd.DefaultPurchase = value;
            }
        }
        private TaxCodeDeterminationTCDKeyFields keyfields;

        public TaxCodeDeterminationTCDKeyFields KeyFields
        {
            get
            {
                // The child wrapper is built once and then cached, so it keeps wrapping the first
                // COM child even if SetOriginalSapObject later swaps the parent object.
                if (keyfields == null)
                {
                    keyfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDKeyFields>(taxcodedeterminationtcd.KeyFields, this);
                    // The delegate reads the field when it is invoked, not when it is created, so
                    // it returns the child of whichever COM object is current at that time.
                    disposables.Add(new BaseCom.DisposeDecriptor() { NameProperty = "KeyFields", BaseObject = keyfields, GetOriginSAPValueMethod = () => { return taxcodedeterminationtcd.KeyFields; } });
                }
                return keyfields;
            }
        }
        private TaxCodeDeterminationTCDByUsages defaultsalesandpurchasebyusages;

        public TaxCodeDeterminationTCDByUsages DefaultSalesAndPurchaseByUsages
        {
            get
            {
                if (defaultsalesandpurchasebyusages == null)
                {
                    defaultsalesandpurchasebyusages = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDByUsages>(taxcodedeterminationtcd.DefaultSalesAndPurchaseByUsages, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { NameProperty = "DefaultSalesAndPurchaseByUsages", BaseObject = defaultsalesandpurchasebyusages, GetOriginSAPValueMethod = () => { return taxcodedeterminationtcd.DefaultSalesAndPurchaseByUsages; } });
                }
                return defaultsalesandpurchasebyusages;
            }
        }
        private TaxCodeDeterminationTCDDefaultWTs defaultsalesandpurchasewts;

        public TaxCodeDeterminationTCDDefaultWTs DefaultSalesAndPurchaseWTs
        {
            get
            {
                if (defaultsalesandpurchasewts == null)
                {
                    defaultsalesandpurchasewts = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDDefaultWTs>(taxcodedeterminationtcd.DefaultSalesAndPurchaseWTs, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { NameProperty = "DefaultSalesAndPurchaseWTs", BaseObject = defaultsalesandpurchasewts, GetOriginSAPValueMethod = () => { return taxcodedeterminationtcd.DefaultSalesAndPurchaseWTs; } });
                }
                return defaultsalesandpurchasewts;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcd.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception thrown by the COM call
            // skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and load methods, this read-only export does not call Execute.
            return taxcodedeterminationtcd.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return taxcodedeterminationtcd.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcd.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            taxcodedeterminationtcd.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released first and the reference is cleared afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxcodedeterminationtcd;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // throws here. Cached child wrappers are not reset.
            taxcodedeterminationtcd = (dynamic)newObject;
        }
    }
}
