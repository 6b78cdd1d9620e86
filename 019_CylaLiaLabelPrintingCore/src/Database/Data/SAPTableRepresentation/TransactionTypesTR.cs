using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A transaction type and the form it prints from (@CT_LP_TSTS).
    /// </summary>
    public class TransactionTypesTR : BaseTR, ICloneable
    {
        public TransactionTypesTR()
        {
            TableName = "CT_LP_TSTS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_Name")]
        public string U_Name { get; set; }
        [DbColumn("U_Description")]
        public string U_Description { get; set; }
        [DbColumn("U_FormType")]
        public string U_FormType { get; set; }
        /// <summary>
        /// Marks a row of the settings screen's list (023) that is not stored yet (-1); no field of @CT_LP_TSTS.
        /// </summary>
        public int Code { get; set; }


        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
