/*
 * Adapts an SAPbobsCOM ProjectManagementConfigurationService to the base-layer
 * ProjectManagementConfigurationService interface by holding the COM object passed in and
 * forwarding calls to it. Each data-interface result is handed, with this instance, to
 * Wrapper.GetWrapper, and callers receive whatever that returns rather than the raw COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProjectManagementConfigurationService))]

    partial class ProjectManagementConfigurationServiceSap: BaseCOMBridge, CylaLia.BaseLayer.DI.ProjectManagementConfigurationService, IBaseSap
    {
        /// <summary>
        /// Set by the constructor; the OriginalSapObject setter is private, so it cannot be
        /// replaced from outside.
        /// </summary>
        private SAPbobsCOM.ProjectManagementConfigurationService projectmanagementconfigurationservice;
        /// <summary>
        /// Stored and returned unchanged by Token; nothing in this class reads it.
        /// </summary>
        private string tokenValue;

        public SAPbobsCOM.ProjectManagementConfigurationService OriginalSapObject
        {
            get { return this.projectmanagementconfigurationservice; }
            private set { this.projectmanagementconfigurationservice = value; }
        }

        
        public ProjectManagementConfigurationServiceSap(SAPbobsCOM.ProjectManagementConfigurationService __projectmanagementconfigurationservice)
        {
            this.projectmanagementconfigurationservice = __projectmanagementconfigurationservice;
        }
        public string Token
        {
            get { return this.tokenValue; }
            set { this.tokenValue = value; }
        }

        [Log]
        public object GetDataInterface(CylaLia.BaseLayer.DI.ProjectManagementConfigurationServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to the SAP enum type through ConvertEnum before the
            // COM call.
            return Wrapper.Wrapper.GetWrapper(this.projectmanagementconfigurationservice
                                            .GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProjectManagementConfigurationServiceDataInterfaces>(enumMSDI)),
                                            this);
        }

        [Log]
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            // The file name is passed to the COM object unchanged, with no null check here.
            return Wrapper.Wrapper.GetWrapper(this.projectmanagementconfigurationservice
                                            .GetDataInterfaceFromXMLFile(bstrFileName),
                                            this);
        }

    }

}
