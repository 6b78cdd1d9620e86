/*
 * Wraps a SAPbobsCOM.BusinessPlaces COM object behind the BusinessPlaces interface, forwarding
 * plain properties straight to it on every read or write. The Browser and UserFields sub-objects
 * are wrapped on first access through Wrapper.GetWrapper and then cached. Each one is also
 * recorded in the inherited disposables list, together with a delegate that re-reads the raw value
 * from the COM object. Every member reads through the field set by the constructor.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPlaces))]
    partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
    {
        private SAPbobsCOM.BusinessPlaces businessplaces;
        private string tokenValue;
        private DataBrowser browser;
        private UserFields userfields;
        private BusinessPlaceIENumbers ienumbers;
        private BusinessPlaceTributaryInfos tributaryinfos;

        [LogException]
        public BusinessPlacesSap(SAPbobsCOM.BusinessPlaces __businessplaces)
            : base()
        {
            this.businessplaces = __businessplaces;
        }

        #region IBaseSap

        /// <summary>
        /// Kept only on this wrapper; it is never passed to the COM object.
        /// </summary>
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

        public DataBrowser Browser
        {
            get
            {
                // Builds and caches the wrapper once, so repeated reads return the same instance
                // and add only one disposables entry.
                if (this.browser == null)
                {
                    this.browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(this.businessplaces.Browser, this);
                    // The descriptor pairs the cached wrapper with a lambda that fetches the
                    // current COM Browser, named by NameProperty.
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.browser, GetOriginSAPValueMethod = () => { return this.businessplaces.Browser; }, NameProperty = "Browser" });
                }
                return this.browser;
            }
        }
        public UserFields UserFields
        {
            get
            {
                if (this.userfields == null)
                {
                    this.userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.businessplaces.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.userfields, GetOriginSAPValueMethod = () => { return this.businessplaces.UserFields; }, NameProperty = "UserFields" });
                }
                return this.userfields;
            }
        }

        /// <summary>
        /// Exposes the raw COM object that every property forwards to.
        /// </summary>
        public SAPbobsCOM.BusinessPlaces OriginalSapObject
        {
            [LogException]
            get
            {
                return this.businessplaces;
            }
            [LogException]
            private set
            {
                this.businessplaces = value;
            }
        }

        #endregion

        /// <summary>
        /// Read-only and not cached: each get queries the COM object again.
        /// </summary>
        public int BPLID
        {
            get
            {
                return this.businessplaces.BPLID;
            }
        }

        public string BPLName
        {
            [LogException]
            get
            {
                return this.businessplaces.BPLName;
            }
            [LogException]
            set
            {
                // Writes directly to the COM object; nothing is buffered in this wrapper.
                this.businessplaces.BPLName = value;
            }
        }

        public string BPLNameForeign
        {
            [LogException]
            get
            {
                return this.businessplaces.BPLNameForeign;
            }
            [LogException]
            set
            {
                this.businessplaces.BPLNameForeign = value;
            }
        }
    }
}
