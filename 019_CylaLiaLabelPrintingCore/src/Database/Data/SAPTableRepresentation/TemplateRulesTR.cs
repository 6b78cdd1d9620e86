using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A template selection rule (@CT_LP_TPLR).
    /// </summary>
    public class TemplateRulesTR : BaseTR, ICloneable
    {
        public TemplateRulesTR()
        {
            // This holds the name without the '@' shown in the summary, and the table lives on the
            // SAP side.
            TableName = "CT_LP_TPLR";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        /// <summary>
        /// This is an int, so an unset index is 0 on a new instance, not null.
        /// </summary>
        [DbColumn("U_RuleIndex")]
        public int U_RuleIndex { get; set; }
        [DbColumn("U_TransactionType")]
        public string U_TransactionType { get; set; }
        [DbColumn("U_Requester")]
        public string U_Requester { get; set; }
        /// <summary>
        /// U_EmpID and U_UserSign are ints, as in RequestTR, so they compare directly.
        /// </summary>
        [DbColumn("U_EmpID")]
        public int U_EmpID { get; set; }
        [DbColumn("U_UserSign")]
        public int U_UserSign { get; set; }
        [DbColumn("U_DocumentType")]
        public string U_DocumentType { get; set; }
        /// <summary>
        /// U_DocumentKey and U_DocumentSubKey are strings, while RequestTR keeps DocumentKey and
        /// DocumentSubKey as ints, so matching the two needs a conversion.
        /// </summary>
        [DbColumn("U_DocumentKey")]
        public string U_DocumentKey { get; set; }
        [DbColumn("U_DocumentSubKey")]
        public string U_DocumentSubKey { get; set; }
        [DbColumn("U_ItemCode")]
        public string U_ItemCode { get; set; }
        [DbColumn("U_ItemGroup")]
        public string U_ItemGroup { get; set; }
        [DbColumn("U_DistNumber")]
        public string U_DistNumber { get; set; }
        [DbColumn("U_CardCode")]
        public string U_CardCode { get; set; }
        [DbColumn("U_CardGroup")]
        public string U_CardGroup { get; set; }
        /// <summary>
        /// This is a string, not a bool, so it has to be compared as text.
        /// </summary>
        [DbColumn("U_IgnoreAllOthers")]
        public string U_IgnoreAllOthers { get; set; }
        [DbColumn("U_TemplateCode")]
        public string U_TemplateCode { get; set; }
        [DbColumn("U_UoM")]
        public string U_UoM { get; set; }
        [DbColumn("U_Header")]
        public string U_Header { get; set; }
        [DbColumn("U_WhsCode")]
        public string U_WhsCode { get; set; }
        [DbColumn("U_Branch")]
        public string U_Branch { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only ints and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
