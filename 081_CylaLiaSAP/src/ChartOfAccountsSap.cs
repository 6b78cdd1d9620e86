/*
 * Adapts a SAPbobsCOM ChartOfAccounts COM object to the base layer's ChartOfAccounts interface.
 * Code, Name and Balance read from or write to the wrapped object directly, with no caching.
 * Browser wraps the COM DataBrowser on first read, keeps that wrapper, and records it in the
 * inherited disposables list together with a delegate that fetches the COM value again.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using SapWrapperBaseLayer = CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ChartOfAccounts))]
    partial class ChartOfAccountsSap : BaseCOMBridge, SapWrapperBaseLayer.ChartOfAccounts, IBaseSap
    {
        /// <summary>
        /// Every forwarding property dereferences this field, so it must hold a live COM object
        /// before any member is used.
        /// </summary>
        private SAPbobsCOM.ChartOfAccounts chartofaccounts;
        public SAPbobsCOM.ChartOfAccounts OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get
            {
                return this.chartofaccounts;
            }
            private set
            {
                this.chartofaccounts = value;
            }
        }

        /// <summary>
        /// Stores the given COM object as the target of all forwarding properties.
        /// </summary>
        public ChartOfAccountsSap(SAPbobsCOM.ChartOfAccounts __chartofaccounts)
        {
            this.chartofaccounts = __chartofaccounts;
        }

#region IGENERALDATACOLLECIOTN
        private string token;
        /// <summary>
        /// Held only in this wrapper; the value is never passed to the COM object.
        /// </summary>
        public string Token
        {
            [Log(AttributeExclude = true)]
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        #endregion
        #region General Collection
        #region Wrapped override
        private SapWrapperBaseLayer.DataBrowser browser;
        public SapWrapperBaseLayer.DataBrowser Browser
        {
            [Log(AttributeExclude = true)]
            get
            {
                // The wrapper is built once, so later reads return the same instance and the
                // descriptor below is registered only once.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(chartofaccounts.Browser, this);
                    // The delegate reads chartofaccounts.Browser each time it is invoked rather
                    // than reusing the value wrapped above.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () =>
                        {
                            return chartofaccounts.Browser;
                        },
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }

        }
        #endregion

        #region SAP Class Variables
        #region Method get/set Code
        public string Code
        {
            [Log(AttributeExclude = true)]
            get
            {
                return chartofaccounts.Code;
            }
            set
            {
               chartofaccounts.Code = value;
            }
        }

        #endregion


        #region Method get/set Name
        public string Name
        {
            [Log(AttributeExclude = true)]
            get
            {
               
                return chartofaccounts.Name;
            }
            set
            {
               chartofaccounts.Name = value;
            }
        }

        #endregion


        #region Method get/set Balance
        /// <summary>
        /// Read-only here because there is no setter; every read goes to the COM object.
        /// </summary>
        public double Balance
        {
            [Log(AttributeExclude = true)]
            get
            {
               
                return chartofaccounts.Balance;
            }
        }

        #endregion



        #region Method get/set UserFields
        private SapWrapperBaseLayer.UserFields userfields;

        #endregion

        #endregion
        #endregion
    }
}
