using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// An error of a request (CT_LP_ERRORLOGS).
    /// </summary>
    public class ErrorLogTR : BaseTR, ICloneable
    {
        public ErrorLogTR()
        {
            TableName = "CT_LP_ERRORLOGS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [IsDbKey(true)]
        [DbColumn("ErrorKey")]
        public long ErrorKey { get; set; }
        [DbColumn("Instance")]
        public int Instance { get; set; }
        [DbColumn("Localization")]
        public string Localization { get; set; }
        /// <summary>
        /// DateTime is a struct, so a new instance holds DateTime.MinValue rather than null.
        /// </summary>
        [DbColumn("DateTime")]
        public DateTime DateTime { get; set; }
        [DbColumn("Message")]
        public string Message { get; set; }
        [DbColumn("RequestId")]
        public long RequestId { get; set; }
        [DbColumn("Type")]
        public string Type { get; set; }


        /// <summary>
        /// This must return the key's DbColumn name exactly.
        /// </summary>
        public override string GetAutoIncrementColumn()
        {
            return "ErrorKey";
        }

        /// <summary>
        /// Convert.ToInt64 takes an int, a long, a decimal or numeric text. Null gives 0,
        /// non-numeric text throws FormatException, and out-of-range values throw
        /// OverflowException.
        /// </summary>
        public override void SaveObjectID(object id)
        {
            ErrorKey = Convert.ToInt64(id);
        }

        /// <summary>
        /// A shallow copy is enough because there are only value types and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
