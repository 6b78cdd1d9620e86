/*
 * Adapts a SAPbobsCOM VatGroups COM object to the DI.VatGroups interface. Code and Name read and
 * write straight through to the wrapped object, while UserFields and Browser are wrapped on first
 * access and then cached. Each cached wrapper is recorded in disposables along with its property
 * name and a delegate that re-reads the matching COM property.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.VatGroups))]
    internal partial class VatGroupsSap : BaseCOMBridge, DI.VatGroups
    {
        private SAPbobsCOM.VatGroups vatgroups;
        private DI.VatGroups_Lines vatgroups_lines;

        public SAPbobsCOM.VatGroups OriginalSapObject
        {
            get
            {
                return vatgroups;
            }
            private set
            {
                vatgroups = value;
            }
        }

        /// <summary>
        /// The COM object is stored as given, and OriginalSapObject returns this same reference.
        /// </summary>
        public VatGroupsSap(SAPbobsCOM.VatGroups __vatgroups)
        {
            vatgroups = __vatgroups;
        }
        string tokenValue;
        /// <summary>
        /// The token is held only in this wrapper, and nothing here passes it to the COM object.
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
        DI.UserFields userfields = null;
        public DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built only on first access, and later calls return the cached
                // instance, so the disposables entry below is added once per property.
                if (userfields == null)
                {
                    userfields = (DI.UserFields)(CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>((SAPbobsCOM.UserFields)vatgroups.UserFields, this));
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => vatgroups.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        DI.DataBrowser browser = null;
        public DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = (DI.DataBrowser)(CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>((SAPbobsCOM.DataBrowser)vatgroups.Browser, this));
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => vatgroups.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        /// <summary>
        /// There is no local copy, so each get or set goes straight to the COM object.
        /// </summary>
        public string Code { get => vatgroups.Code; set => vatgroups.Code = value; }
        public string Name { get => vatgroups.Name; set => vatgroups.Name = value; }
    }
}
