using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// The add and update queries of a transaction type (@CT_LP_RQRY).
    /// </summary>
    public class RequestQueriesTR : BaseTR, ICloneable
    {
        public RequestQueriesTR()
        {
            TableName = "CT_LP_RQRY";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_AddQuery")]
        public string U_AddQuery { get; set; }
        [DbColumn("U_UpdateQuery")]
        public string U_UpdateQuery { get; set; }
        [DbColumn("U_IsUpdatable")]
        public string U_IsUpdatable { get; set; }
        [DbColumn("U_TransactionType")]
        public string U_TransactionType { get; set; }
        [DbColumn("U_UsedInSAP")]
        public string U_UsedInSAP { get; set; }
        [DbColumn("U_UsedInWMS")]
        public string U_UsedInWMS { get; set; }
        [DbColumn("U_UsedInPDC")]
        public string U_UsedInPDC { get; set; }
        [DbColumn("U_UsedInPF")]
        public string U_UsedInPF { get; set; }
        /// <summary>
        /// The query's kind ("Designer" or "Browser") and code, which the companies screen's fix-settings command
        /// pairs; they are no fields of @CT_LP_RQRY (no DbColumn), so rows read from the table carry none.
        /// </summary>
        public string U_Type { get; set; }
        public string U_QCode { get; set; }


        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
