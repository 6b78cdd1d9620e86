using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation
{
    /// <summary>
    /// A report document rule (@CT_LP_RDOR).
    /// </summary>
    public class ReportDocumentRulesTR : BaseTR, ICloneable
    {
        public ReportDocumentRulesTR()
        {
            // This holds the name without the '@' shown in the summary, and the table lives on the
            // SAP side.
            TableName = "CT_LP_RDOR";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SAP;
        }

        [IsDbKey(true)]
        [DbColumn("DocEntry")]
        public int DocEntry { get; set; }
        [DbColumn("U_RuleName")]
        public string U_RuleName { get; set; }
        [DbColumn("U_TransactionType")]
        public string U_TransactionType { get; set; }
        [DbColumn("U_Requester")]
        public string U_Requester { get; set; }
        /// <summary>
        /// U_EmpID, U_UserSign and U_EmailAccount are ints, so an unset value is 0, never null. The
        /// string columns start as null on a new instance.
        /// </summary>
        [DbColumn("U_EmpID")]
        public int U_EmpID { get; set; }
        [DbColumn("U_UserSign")]
        public int U_UserSign { get; set; }
        [DbColumn("U_DocumentType")]
        public string U_DocumentType { get; set; }
        [DbColumn("U_CardCode")]
        public string U_CardCode { get; set; }
        [DbColumn("U_CardGroup")]
        public string U_CardGroup { get; set; }
        [DbColumn("U_PrinterCode")]
        public string U_PrinterCode { get; set; }
        [DbColumn("U_PrinterQuery")]
        public string U_PrinterQuery { get; set; }
        [DbColumn("U_Report")]
        public string U_Report { get; set; }
        /// <summary>
        /// U_SendEmail, U_AttachPDFToReqDoc and U_Enabled are strings, not bools, so they have to
        /// be compared as text.
        /// </summary>
        [DbColumn("U_SendEmail")]
        public string U_SendEmail { get; set; }
        [DbColumn("U_AttachPDFToReqDoc")]
        public string U_AttachPDFToReqDoc { get; set; }
        [DbColumn("U_Enabled")]
        public string U_Enabled { get; set; }
        [DbColumn("U_EmailAccount")]
        public int U_EmailAccount { get; set; }
        /// <summary>
        /// Each mail field pairs a fixed value with a ...Query column. U_MBody has no query
        /// counterpart.
        /// </summary>
        [DbColumn("U_MTo")]
        public string U_MTo { get; set; }
        [DbColumn("U_MToQuery")]
        public string U_MToQuery { get; set; }
        [DbColumn("U_MCC")]
        public string U_MCC { get; set; }
        [DbColumn("U_MCCQuery")]
        public string U_MCCQuery { get; set; }
        [DbColumn("U_MSubject")]
        public string U_MSubject { get; set; }
        [DbColumn("U_MSubjectQuery")]
        public string U_MSubjectQuery { get; set; }
        [DbColumn("U_MBody")]
        public string U_MBody { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only ints and immutable strings, so nothing
        /// mutable is shared.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
