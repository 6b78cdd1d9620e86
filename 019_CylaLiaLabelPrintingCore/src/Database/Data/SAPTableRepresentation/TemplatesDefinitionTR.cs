using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A template definition of the company (@CT_LP_TPLD).
    /// </summary>
    public class TemplatesDefinitionTR : BaseTR, ICloneable
    {
        public TemplatesDefinitionTR()
        {
            // This holds the name without the '@' shown in the summary, and the table lives on the
            // SAP side.
            TableName = "CT_LP_TPLD";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_Name")]
        public string U_Name { get; set; }
        [DbColumn("U_Desc")]
        public string U_Desc { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only an int and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
