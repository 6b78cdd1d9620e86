using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// The service configuration and the installed table versions (CT_LP_CONFIGURATION).
    /// </summary>
    public class ConfigurationTR : BaseTR, ICloneable
    {
        public ConfigurationTR()
        {
            TableName = "CT_LP_CONFIGURATION";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        /// <summary>
        /// The column names here are used exactly as written, including their mixed case.
        /// </summary>
        [DbColumn("WebArrd")]
        public string WebArrd { get; set; }
        [DbColumn("ServerName")]
        public string ServerName { get; set; }
        [DbColumn("LicServer")]
        public string LicServer { get; set; }
        [DbColumn("CTLicServer")]
        public string CTLicServer { get; set; }
        /// <summary>
        /// The string Version is the key, so each version value identifies one configuration row.
        /// </summary>
        [IsDbKey(true)]
        [DbColumn("Version")]
        public string Version { get; set; }
        /// <summary>
        /// RefreshRate and NrOfAgents are ints, so they hold 0 on a new instance, not null.
        /// </summary>
        [DbColumn("RefreshRate")]
        public int RefreshRate { get; set; }
        /// <summary>
        /// There is one version string per CT_LP table, for example CT_LP_RequestsVersion for
        /// CT_LP_REQUESTS. This table's own version is one of them.
        /// </summary>
        [DbColumn("CT_LP_CompaniesVersion")]
        public string CT_LP_CompaniesVersion { get; set; }
        [DbColumn("CT_LP_ConfigurationVersion")]
        public string CT_LP_ConfigurationVersion { get; set; }
        [DbColumn("CT_LP_ErrorLogsVersion")]
        public string CT_LP_ErrorLogsVersion { get; set; }
        [DbColumn("CT_LP_PrinterParametersVersion")]
        public string CT_LP_PrinterParametersVersion { get; set; }
        [DbColumn("CT_LP_PrintersVersion")]
        public string CT_LP_PrintersVersion { get; set; }
        [DbColumn("CT_LP_PrinterTypesVersion")]
        public string CT_LP_PrinterTypesVersion { get; set; }
        [DbColumn("CT_LP_PrintingTemplatesVersion")]
        public string CT_LP_PrintingTemplatesVersion { get; set; }
        [DbColumn("CT_LP_ReportRepresentationVersion")]
        public string CT_LP_ReportRepresentationVersion { get; set; }
        [DbColumn("CT_LP_RequestsVersion")]
        public string CT_LP_RequestsVersion { get; set; }
        [DbColumn("CT_LP_RunParametersVersion")]
        public string CT_LP_RunParametersVersion { get; set; }
        [DbColumn("CT_LP_RequestDetailsVersion")]
        public string CT_LP_RequestDetailsVersion { get; set; }
        [DbColumn("CT_LP_EmailsVersion")]
        public string CT_LP_EmailsVersion { get; set; }
        [DbColumn("WebExtArrd")]
        public string WebExtArrd { get; set; }
        [DbColumn("NrOfAgents")]
        public int NrOfAgents { get; set; }
        [DbColumn("APIGateway")]
        public string APIGateway { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only ints and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
