using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A report parameter mapping (@CT_LP_RPMP).
    /// </summary>
    public class ReportParameterMapperTR : BaseTR, ICloneable
    {
        public ReportParameterMapperTR()
        {
            // This holds the name without the '@' shown in the summary. TargetDbType.SAP differs
            // from the TargetDbType.SQL models.
            TableName = "CT_LP_RPMP";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        /// <summary>
        /// This has the same name as the RDOC DocCode column that the GetCrystalReports commands
        /// list.
        /// </summary>
        [DbColumn("U_DocCode")]
        public string U_DocCode { get; set; }
        [DbColumn("U_ParameterName")]
        public string U_ParameterName { get; set; }
        [DbColumn("U_Type")]
        public string U_Type { get; set; }
        [DbColumn("U_Value")]
        public string U_Value { get; set; }


        /// <summary>
        /// A shallow copy is enough because every property is an int or an immutable string.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
