/*
 * Adapts an SAPbobsCOM.ServiceContracts COM object to the BaseLayer.DI.ServiceContracts interface.
 * The constructor stores the COM object, and the contract ID and customer properties read and
 * write that object directly, keeping no local copy. UserFields is wrapped lazily on first access
 * and its descriptor is added to disposables, while Token is held only in this wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using DataBrowser = CylaLia.BaseLayer.DI.DataBrowser;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceContracts))]
    partial class ServiceContractsSap : BaseCOMBridge, BaseLayer.DI.ServiceContracts
    {
        /// <summary>
        /// Returns the same COM instance that every pass-through property below reads and writes.
        /// </summary>
        [Log(Level = LogLevel.Debug)]
        public SAPbobsCOM.ServiceContracts OriginalSapObject
        {
            get
            {
                return servicecontracts;
            }
            private set
            {
                servicecontracts = value;
            }
        }

        private SAPbobsCOM.ServiceContracts servicecontracts;

        /// <summary>
        /// The argument must be non-null, because each pass-through property dereferences it on
        /// every access.
        /// </summary>
        [Log(Level = LogLevel.Debug)]
        public ServiceContractsSap(SAPbobsCOM.ServiceContracts __servicecontracts)
        {
            servicecontracts = __servicecontracts;

        }
        private string token;
        /// <summary>
        /// The token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        [Log(Level = LogLevel.Debug)]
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
        private CylaLia.BaseLayer.DI.UserFields userfields;

        [Log(Level = LogLevel.Debug)]
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is cached after the first call, so each instance creates one wrapper
                // and one disposables entry.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(servicecontracts.UserFields, this);
                    // The descriptor pairs the wrapper with the property name and with a delegate
                    // that reads the COM UserFields property again.
                    DisposeDecriptor disp = new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => servicecontracts.UserFields,
                        NameProperty = "UserFields",
                    };
                    disposables.Add(disp);
                }
                return userfields;
            }
        }
        private CylaLia.BaseLayer.DI.Attachments attachments;
        private CylaLia.BaseLayer.DI.DataBrowser browser;

        [Log(Level = LogLevel.Debug)]
        public int ContractID
        {
            get
            {
                return servicecontracts.ContractID;
            }
        }
        [Log(Level = LogLevel.Debug)]
        public string CustomerCode
        {
            get
            {
                return servicecontracts.CustomerCode;
            }
            // The setter writes straight to the COM object, so a later get returns whatever the
            // COM object then reports.
            set
            {
                servicecontracts.CustomerCode = value;
            }
        }

        [Log(Level = LogLevel.Debug)]
        public string CustomerName
        {
            get
            {
                return servicecontracts.CustomerName;
            }
            set
            {
                servicecontracts.CustomerName = value;
            }
        }
        private CylaLia.BaseLayer.DI.ServiceContract_Lines lines;
    }
}
