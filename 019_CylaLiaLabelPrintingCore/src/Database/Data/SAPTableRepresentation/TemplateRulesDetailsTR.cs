using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A detail condition of a template rule (@CT_LP_TPDI).
    /// </summary>
    public class TemplateRulesDetailsTR : BaseTR, ICloneable
    {
        public TemplateRulesDetailsTR()
        {
            // This holds the name without the '@' shown in the summary, and the table lives on the
            // SAP side.
            TableName = "CT_LP_TPDI";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_Key")]
        public string U_Key { get; set; }
        [DbColumn("U_Value")]
        public string U_Value { get; set; }
        [DbColumn("U_Type")]
        public string U_Type { get; set; }
        [DbColumn("U_RuleType")]
        public string U_RuleType { get; set; }
        /// <summary>
        /// U_IsChecked is a string, not a bool, so it has to be compared as text.
        /// </summary>
        [DbColumn("U_IsChecked")]
        public string U_IsChecked { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only an int and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
