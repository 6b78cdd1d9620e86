using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A custom query rule of a report (@CT_LP_RDCR).
    /// </summary>
    public class ReportDocumentCustomRulesTR : BaseTR, ICloneable
    {
        public ReportDocumentCustomRulesTR()
        {
            // This holds the name without the '@' shown in the summary, and the table lives on the
            // SAP side.
            TableName = "CT_LP_RDCR";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_RuleName")]
        public string U_RuleName { get; set; }
        [DbColumn("U_Query")]
        public string U_Query { get; set; }
        [DbColumn("U_ReportCode")]
        public string U_ReportCode { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only an int and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
