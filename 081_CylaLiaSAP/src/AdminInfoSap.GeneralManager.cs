/*
 * Exposes administration settings by passing each property read and write straight through to the
 * wrapped admininfo object, so no value is stored here. ExtendedAdminInfo is the one exception: it
 * is wrapped on first access and then reused, and that wrapper is added to the base class's
 * disposables list.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using PostSharp.Patterns.Diagnostics;
    using System;

    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo, IDisposable, IBaseSap
    {
        public int PeriodStatusChangeDelay
        {
            get
            {
                return this.admininfo.PeriodStatusChangeDelay;
            }
            set
            {
                this.admininfo.PeriodStatusChangeDelay = value;
            }
        }

        /// <summary>
        /// PostSharp's Log aspect is turned off for this property, so its lazy wrapping is not
        /// traced.
        /// </summary>
        [Log(AttributeExclude=true)]
        public ExtendedAdminInfo ExtendedAdminInfo
        {
            get
            {
                // Only the first read creates the wrapper; later reads return the same instance.
                if (this.extendedadmininfo == null)
                {
                    this.extendedadmininfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedAdminInfo>(this.admininfo.ExtendedAdminInfo, this);
                    // The entry holds the wrapper, a delegate that reads the underlying
                    // ExtendedAdminInfo again, and the property name, for the base class to use.
                    base.disposables.Add(new DisposeDecriptor { BaseObject = this.extendedadmininfo, GetOriginSAPValueMethod = () => this.admininfo.ExtendedAdminInfo, NameProperty = "ExtendedAdminInfo" });
                }
                return this.extendedadmininfo;
            }
        }

        public string XMLFileFolderPath
        {
            get
            {
                return this.admininfo.XMLFileFolderPath;
            }
            set
            {
                this.admininfo.XMLFileFolderPath = value;
            }
        }

        public int QueryAccuracy
        {
            get
            {
                return this.admininfo.QueryAccuracy;
            }
            set
            {
                this.admininfo.QueryAccuracy = value;
            }
        }

        public string GeneralManager
        {
            get
            {
                return this.admininfo.GeneralManager;
            }
            set
            {
                this.admininfo.GeneralManager = value;
            }
        }

        public string GeneralManagerForeignLanguage
        {
            get
            {
                return this.admininfo.GeneralManagerForeignLanguage;
            }
            set
            {
                this.admininfo.GeneralManagerForeignLanguage = value;
            }
        }
    }
}
