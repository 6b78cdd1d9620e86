using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A dynamic key/value parameter of a request (CT_LP_REQUESTDETAILS).
    /// </summary>
    public class RequestDetailsTR : BaseTR, ICloneable
    {
        public RequestDetailsTR()
        {
            TableName = "CT_LP_REQUESTDETAILS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [IsDbKey(true)]
        [DbColumn("DetailKey")]
        public long DetailKey { get; set; }
        /// <summary>
        /// This has the same name and type (long) as RequestTR.RequestId.
        /// </summary>
        [DbColumn("RequestId")]
        public long RequestId { get; set; }
        /// <summary>
        /// PKey, PValue and PType are all strings, so the value is stored as text whatever PType
        /// holds.
        /// </summary>
        [DbColumn("PKey")]
        public string PKey { get; set; }
        [DbColumn("PValue")]
        public string PValue { get; set; }
        [DbColumn("PType")]
        public string PType { get; set; }


        /// <summary>
        /// This must return the key's DbColumn name exactly.
        /// </summary>
        public override string GetAutoIncrementColumn()
        {
            return "DetailKey";
        }

        /// <summary>
        /// Convert.ToInt64 turns null into 0, throws FormatException on non-numeric text, and
        /// throws OverflowException on values beyond the long range.
        /// </summary>
        public override void SaveObjectID(object id)
        {
            DetailKey = Convert.ToInt64(id);
        }

        /// <summary>
        /// A shallow copy is enough because there are only longs and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
