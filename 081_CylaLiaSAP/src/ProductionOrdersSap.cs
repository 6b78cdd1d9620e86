/*
 * Wraps a SAP Business One production-order COM object behind the ProductionOrders interface and
 * forwards scalar properties straight to it. The constructor stores the COM object, and every
 * later member reads through that field. Child objects such as Browser and UserFields are wrapped
 * lazily on first access and registered in the inherited disposables list, so they are built once
 * and tracked for cleanup.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using NLog;
using PostSharp.Patterns.Diagnostics;

#pragma warning disable 1591
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProductionOrders))]
    [Log]
    partial class ProductionOrdersSap : BaseCOMBridge, ProductionOrders
    {
        /// <summary>
        /// Every pass-through property dereferences this field, so it must be non-null before any
        /// member is used.
        /// </summary>
        private SAPbobsCOM.ProductionOrders productionorders;
        public SAPbobsCOM.ProductionOrders OriginalSapObject
        {
            get { return productionorders; }
            private set { productionorders = value; }
        }

        /// <summary>
        /// Stores the object without checks, so a null here only fails later, as a
        /// NullReferenceException on the first property access.
        /// </summary>
        public ProductionOrdersSap(SAPbobsCOM.ProductionOrders __productionorders)
        {
            productionorders = __productionorders;
        }

        private string tokenValue;
        public string Token
        {
            get
            {
                return tokenValue;
            }
            set
            {
                tokenValue = value;
            }
        }

        ProductionOrders_Lines lines;
        ProductionOrders_SalesOrderLines salesorderlines;
        ProductionOrders_Stages stages;

        DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                // The first access builds the wrapper and records a single descriptor holding a
                // delegate to re-read productionorders.Browser. Later accesses return the cached
                // instance and add no duplicate entry.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(productionorders.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => productionorders.Browser,
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }
        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // This uses the same build-once pattern as Browser, keyed by the name
                // "UserFields".
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(productionorders.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => productionorders.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// These have no setter, and each read queries the COM object afresh.
        /// </summary>
        public int AbsoluteEntry { get { return productionorders.AbsoluteEntry; } }

        public int DocumentNumber { get { return productionorders.DocumentNumber; } }

        /// <summary>
        /// Setters write to the COM object immediately, and nothing is cached in this class.
        /// </summary>
        public int Series { get => productionorders.Series; set => productionorders.Series = value; }
        public string ItemNo { get => productionorders.ItemNo; set => productionorders.ItemNo = value; }
    }
}
