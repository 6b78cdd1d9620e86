using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A print or report request (CT_LP_REQUESTS); Status and ReportStatus are C/P/F/E/R.
    /// </summary>
    public class RequestTR : BaseTR, ICloneable
    {
        public RequestTR()
        {
            TableName = "CT_LP_REQUESTS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [IsDbKey(true)]
        [DbColumn("RequestId")]
        public long RequestId { get; set; }
        [DbColumn("CompanyDatabase")]
        public string CompanyDatabase { get; set; }
        [DbColumn("Printer")]
        public string Printer { get; set; }
        [DbColumn("Status")]
        public string Status { get; set; }
        [DbColumn("TransactionType")]
        public string TransactionType { get; set; }
        [DbColumn("Requester")]
        public string Requester { get; set; }
        /// <summary>
        /// EmpID, UserSign, DocumentKey and DocumentSubKey are ints, so an unset value is 0, never
        /// null.
        /// </summary>
        [DbColumn("EmpID")]
        public int EmpID { get; set; }
        [DbColumn("UserSign")]
        public int UserSign { get; set; }
        [DbColumn("DocumentType")]
        public string DocumentType { get; set; }
        /// <summary>
        /// This is an int here, while TemplateRulesTR keeps U_DocumentKey as a string, so matching
        /// the two needs a conversion.
        /// </summary>
        [DbColumn("DocumentKey")]
        public int DocumentKey { get; set; }
        [DbColumn("DocumentSubKey")]
        public int DocumentSubKey { get; set; }
        [DbColumn("ItemCode")]
        public string ItemCode { get; set; }
        /// <summary>
        /// Weight and Quantity are decimal, so they keep their exact decimal digits, and they hold
        /// 0 on a new instance.
        /// </summary>
        [DbColumn("Weight")]
        public decimal Weight { get; set; }
        [DbColumn("DistNumber")]
        public string DistNumber { get; set; }
        [DbColumn("CardCode")]
        public string CardCode { get; set; }
        /// <summary>
        /// DateTime is a struct, so a new instance holds DateTime.MinValue rather than null.
        /// </summary>
        [DbColumn("DateTime")]
        public DateTime DateTime { get; set; }
        [DbColumn("Remarks")]
        public string Remarks { get; set; }
        [DbColumn("Quantity")]
        public decimal Quantity { get; set; }
        [DbColumn("UoM")]
        public string UoM { get; set; }
        [DbColumn("Header")]
        public string Header { get; set; }
        [DbColumn("WhsCode")]
        public string WhsCode { get; set; }
        [DbColumn("Branch")]
        public string Branch { get; set; }
        /// <summary>
        /// ReportStatus is a separate column from Status and takes the same codes, so the two can
        /// differ on one request.
        /// </summary>
        [DbColumn("ReportStatus")]
        public string ReportStatus { get; set; }


        /// <summary>
        /// This must return the key's DbColumn name exactly.
        /// </summary>
        public override string GetAutoIncrementColumn()
        {
            return "RequestId";
        }

        /// <summary>
        /// Convert.ToInt64 turns null into 0, throws FormatException on non-numeric text, and
        /// throws OverflowException on values beyond the long range.
        /// </summary>
        public override void SaveObjectID(object id)
        {
            RequestId = Convert.ToInt64(id);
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
