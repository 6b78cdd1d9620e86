/*
 * Passes item fields straight through to the wrapped items object, and wraps its data browser once
 * on first use, adding that wrapper to disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        public string FrozenRemarks
        {
            get => items.FrozenRemarks;
            set => items.FrozenRemarks = value;
        }

        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built only on first read and cached in browser, so later reads
                // return the same instance.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(items.Browser, this);
                    // The descriptor pairs the wrapper with a delegate that re-reads items.Browser
                    // and the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = delegate () { return items.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        /// <summary>
        /// These values are read and written directly on items, with no conversion or checks.
        /// </summary>
        public string SalesPackagingUnit { get => items.SalesPackagingUnit; set => items.SalesPackagingUnit = value; }
        public double SalesQtyPerPackUnit { get => items.SalesQtyPerPackUnit; set => items.SalesQtyPerPackUnit = value; }
        public double SalesUnitLength { get => items.SalesUnitLength; set => items.SalesUnitLength = value; }
        public double SalesUnitWidth { get => items.SalesUnitWidth; set => items.SalesUnitWidth = value; }
    }
}
