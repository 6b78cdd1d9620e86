using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A printer the service prints to (CT_LP_PRINTERS).
    /// </summary>
    public class InstalledPrinterTR : BaseTR, ICloneable
    {
        public InstalledPrinterTR()
        {
            TableName = "CT_LP_PRINTERS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [DbColumn("Localization")]
        public string Localization { get; set; }
        /// <summary>
        /// This is a bool here, while the SAP-side classes keep flags as strings or ints.
        /// </summary>
        [DbColumn("IsEnabled")]
        public bool IsEnabled { get; set; }
        /// <summary>
        /// PrinterCode alone is the key, and PrinterParametersTR and ReportFileTR use the same
        /// column name.
        /// </summary>
        [IsDbKey(true)]
        [DbColumn("PrinterCode")]
        public string PrinterCode { get; set; }
        [DbColumn("PrinterName")]
        public string PrinterName { get; set; }
        [DbColumn("PrinterType")]
        public string PrinterType { get; set; }
        [DbColumn("Type")]
        public string Type { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only a bool and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
