/*
 * Exposes the database, add-on, license-server, version and distributed-transaction settings of
 * the wrapped SAPbobsCOM company as properties of the BaseLayer Company interface. Each accessor
 * reads or writes the shared company field directly, so nothing is cached here. The server type is
 * the only value that is converted, through Wrapper.ConvertEnum.
 */
using System;

namespace CylaLia.SAP
{
    partial class CompanySap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Company, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Members

        public string DbPassword
        {
            get
            {
                return this.company.DbPassword;
            }
            set
            {
                // Forwarded unchanged with no check, so empty or null values reach the COM object
                // as given.
                this.company.DbPassword = value;
                
            }
        }

        public CylaLia.BaseLayer.DI.BoDataServerTypes DbServerType
        {
            get
            {
                // The getter converts to the BaseLayer enum and the setter converts back, so a
                // value that is read and then written passes through ConvertEnum twice.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDataServerTypes>(this.company.DbServerType);
            }
            set
            {
                this.company.DbServerType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataServerTypes>(value);
            }
        }

        public string AddonIdentifier
        {
            get
            {
                return this.company.AddonIdentifier;
            }
            set
            {
                this.company.AddonIdentifier = value;
            }
        }

        public string LicenseServer
        {
            get
            {
                return this.company.LicenseServer;
            }
            set
            {
                this.company.LicenseServer = value;
            }
        }

        public int Version
        {
            get
            {
                // Read-only here.
                return this.company.Version;
            }
        }

        public int MinimalSupportedVersion
        {
            get
            {
                return this.company.MinimalSupportedVersion;
            }
        }

        public object DTCTransactionObject
        {
            get
            {
                return this.company.DTCTransactionObject;
            }
            set
            {
                this.company.DTCTransactionObject = value;
            }
        }

        public object Application
        {
            // Write-only, so callers cannot read the value back through this class.
            set
            {
                this.company.Application = value;
            }
        }

        #endregion
    }
}
