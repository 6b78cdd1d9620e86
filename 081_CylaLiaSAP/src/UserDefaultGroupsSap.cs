/*
 * Wraps an SAPbobsCOM.UserDefaultGroups COM object behind the UserDefaultGroups interface. Code
 * and Name read and write straight through to that object. Browser and UserFields are wrapped
 * lazily on first read, and each wrapper is registered in disposables.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserDefaultGroups))]
    internal partial class UserDefaultGroupsSap : BaseCOMBridge, UserDefaultGroups
    {
        /// <summary>
        /// The wrapped COM object, set once by the constructor; every SAP-backed property goes
        /// through it.
        /// </summary>
        private SAPbobsCOM.UserDefaultGroups userdefaultgroups;

        public SAPbobsCOM.UserDefaultGroups OriginalSapObject
        {
            get
            {
                return userdefaultgroups;
            }
            private set { userdefaultgroups = value; }
        }

        public UserDefaultGroupsSap(SAPbobsCOM.UserDefaultGroups __userdefaultgroups)
        { userdefaultgroups = __userdefaultgroups; }

        /// <summary>
        /// Token lives only on this wrapper and is never passed to the COM object.
        /// </summary>
        string tokenValue;

        public string Token { get { return tokenValue; } set { tokenValue = value; } }

        DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                // The first read builds the wrapper and registers it; later reads return the
                // cached instance, so only one descriptor is ever added for Browser.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(userdefaultgroups.Browser, this);
                    // The lambda reads userdefaultgroups.Browser again each time it runs, so it
                    // sees the COM object's current value rather than one captured here.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => userdefaultgroups.Browser, NameProperty = nameof(Browser) });
                }
                return browser;
            }
        }

        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(userdefaultgroups.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => userdefaultgroups.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }
        /// <summary>
        /// Code is not cached: each get or set goes to the COM object.
        /// </summary>
        public string Code
        {
            get
            {
                return userdefaultgroups.Code;
            }

            set
            {
                userdefaultgroups.Code = value;
            }
        }

        public string Name
        {
            get
            {
                return userdefaultgroups.Name;
            }

            set
            {
                userdefaultgroups.Name = value;
            }
        }

        DefaultCreditCards defaultcreditcards;
        DefaultDocuments defaultdocuments;
        DefaultPTICodes defaultpticodes;
    }
}
