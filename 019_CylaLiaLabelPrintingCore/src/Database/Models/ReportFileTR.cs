using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A template's layout file for a printer (CT_LP_REPORTREPRESENTATION).
    /// </summary>
    public class ReportFileTR : BaseTR, ICloneable
    {
        public ReportFileTR()
        {
            TableName = "CT_LP_REPORTREPRESENTATION";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        /// <summary>
        /// PrinterCode and TemplateCode together form the key, which allows one file per printer
        /// and template.
        /// </summary>
        [IsDbKey(true)]
        [DbColumn("PrinterCode")]
        public string PrinterCode { get; set; }
        [IsDbKey(true)]
        [DbColumn("TemplateCode")]
        public string TemplateCode { get; set; }
        [DbColumn("Blobdata")]
        public byte[] Blobdata { get; set; }
        [DbColumn("FileName")]
        public string FileName { get; set; }


        /// <summary>
        /// The shallow copy shares the Blobdata array. Editing its bytes through the clone changes
        /// the original, but assigning a new array does not.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
