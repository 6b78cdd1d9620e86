using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// An automatic (surveillance query) trigger (@CT_LP_ATRG).
    /// </summary>
    public class AutoTriggersTR : BaseTR, ICloneable
    {
        public AutoTriggersTR()
        {
            // This holds the name without the '@' shown in the summary. TargetDbType.SAP sets
            // these classes apart from the Models classes, which use TargetDbType.SQL.
            TableName = "CT_LP_ATRG";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        /// <summary>
        /// Every column here is a string, so on a new instance each one is null until it is set.
        /// </summary>
        [DbColumn("U_TransactionType")]
        public string U_TransactionType { get; set; }
        [DbColumn("U_Requester")]
        public string U_Requester { get; set; }
        [DbColumn("U_PrinterCode")]
        public string U_PrinterCode { get; set; }
        [DbColumn("U_RequestQueryCode")]
        public string U_RequestQueryCode { get; set; }
        [DbColumn("U_SurveillanceQuery")]
        public string U_SurveillanceQuery { get; set; }
        [DbColumn("U_PostWorkoutQuery")]
        public string U_PostWorkoutQuery { get; set; }


        /// <summary>
        /// A shallow copy is enough because every property is an int or an immutable string, so the
        /// clone shares nothing that can change.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
