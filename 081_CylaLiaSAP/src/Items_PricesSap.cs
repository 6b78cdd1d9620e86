/*
 * Adapts an SAP Business One Items_Prices COM object to the library's Items_Prices interface,
 * passing each scalar property straight through to the wrapped object. The child collections
 * UserFields and UoMPrices are wrapped on first access, cached, and registered in the inherited
 * disposables list along with a delegate that reads the child again from the current COM object.
 * SetCurrentLine moves the COM cursor before calling the base Execute hook. DisposeImp releases
 * the COM object, and the base class reaches that object through GetOriginalSapObject and
 * SetOriginalSapObject.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Items_Prices))]
    class Items_PricesSap : BaseCOMBridge, Items_Prices, IBaseSap
    {
        /// <summary>
        /// Every property reads or writes this object directly, so no scalar values are cached
        /// here; only the two child wrappers are kept.
        /// </summary>
        private SAPbobsCOM.Items_Prices items_prices;
        public SAPbobsCOM.Items_Prices OriginalSapObject
        {
            get { return items_prices; }
            private set { items_prices = value; }
        }
        public Items_PricesSap(SAPbobsCOM.Items_Prices __items_prices)
        {
            items_prices = __items_prices;
        }
        /// <summary>
        /// Token is only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }

        public int Count
        {
            get { return items_prices.Count; }
        }

        /// <summary>
        /// Read-only here, unlike Price and Currency, so this wrapper cannot change which price
        /// list the current line belongs to.
        /// </summary>
        public int PriceList
        {
            get { return items_prices.PriceList; }
        }

        public string PriceListName
        {
            get { return items_prices.PriceListName; }
        }

        public double Price
        {
            get
            {
                return items_prices.Price;
            }
            set
            {
                items_prices.Price = value;
            }
        }

        public string Currency
        {
            get
            {
                return items_prices.Currency;
            }
            set
            {
                items_prices.Currency = value;
            }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is created only on the first read, with this as its parent, and
                // later reads return the cached instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(items_prices.UserFields, this);
                    // The registration keeps a delegate rather than the value, so the child can be
                    // fetched again from whichever COM object items_prices holds at that moment,
                    // for example after SetOriginalSapObject has replaced it.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return items_prices.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public double AdditionalPrice1
        {
            get
            {
                return items_prices.AdditionalPrice1;
            }
            set
            {
                items_prices.AdditionalPrice1 = value;
            }
        }

        public string AdditionalCurrency1
        {
            get
            {
                return items_prices.AdditionalCurrency1;
            }
            set
            {
                items_prices.AdditionalCurrency1 = value;
            }
        }

        public double AdditionalPrice2
        {
            get
            {
                return items_prices.AdditionalPrice2;
            }
            set
            {
                items_prices.AdditionalPrice2 = value;
            }
        }

        public string AdditionalCurrency2
        {
            get
            {
                return items_prices.AdditionalCurrency2;
            }
            set
            {
                items_prices.AdditionalCurrency2 = value;
            }
        }
        CylaLia.BaseLayer.DI.UoMPrices uomprices;
        public UoMPrices UoMPrices
        {
            get
            {
                // Same lazy pattern as UserFields, registered under the name UoMPrices.
                if (uomprices == null)
                {
                    uomprices = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UoMPrices>(items_prices.UoMPrices, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = uomprices, GetOriginSAPValueMethod = () => { return items_prices.UoMPrices; }, NameProperty = "UoMPrices" });
                }
                return uomprices;
            }
        }

        public int BasePriceList
        {
            get
            {
                return items_prices.BasePriceList;
            }
            set
            {
                items_prices.BasePriceList = value;
            }
        }

        public double Factor
        {
            get
            {
                return items_prices.Factor;
            }
            set
            {
                items_prices.Factor = value;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            // The cursor moves first, so the Execute hook sees the object already positioned on
            // LineNum, and Price, Currency and the other values then refer to that line.
            items_prices.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            // The field is cleared after release, so any later property access on this wrapper
            // throws a NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return items_prices;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // Items_Prices throws on assignment.
            items_prices = (dynamic)newObject;
        }
    }
}
