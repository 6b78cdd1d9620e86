namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

    /// <summary>
    /// A row of the automatic triggers grid: the trigger (@CT_LP_ATRG) with the transaction type and request query
    /// its combos show. The table's columns are read from the declaring type only (BaseTR.GetColumns), so the row
    /// is saved as the plain AutoTriggersTR of GetRealTRModel.
    /// </summary>
    public class AutoTriggersAltTR : AutoTriggersTR
    {
        /// <summary>-1 marks a row that is not stored yet.</summary>
        public int Code { get; set; }

        public TransactionTypesTR ObjectType { get; set; }

        public RequestsQ RequestCode { get; set; }

        public void FillTemplatesRulesAltTR(AutoTriggersTR tr, TransactionTypesTR objectType, RequestsQ requestCode)
        {
            DocEntry = tr.DocEntry;
            U_TransactionType = tr.U_TransactionType;
            U_Requester = tr.U_Requester;
            U_PrinterCode = tr.U_PrinterCode;
            U_RequestQueryCode = tr.U_RequestQueryCode;
            U_SurveillanceQuery = tr.U_SurveillanceQuery;
            U_PostWorkoutQuery = tr.U_PostWorkoutQuery;
            DatabaseName = tr.DatabaseName;
            ObjectState = tr.ObjectState;
            ObjectType = objectType;
            RequestCode = requestCode;
        }

        /// <summary>
        /// The trigger as the table holds it; the combos' choices, where made, give its transaction type and request
        /// query code.
        /// </summary>
        public AutoTriggersTR GetRealTRModel() => new AutoTriggersTR
        {
            DocEntry = DocEntry,
            U_TransactionType = ObjectType != null ? ObjectType.U_Name : U_TransactionType,
            U_Requester = U_Requester,
            U_PrinterCode = U_PrinterCode,
            U_RequestQueryCode = RequestCode != null ? RequestCode.U_Description : U_RequestQueryCode,
            U_SurveillanceQuery = U_SurveillanceQuery,
            U_PostWorkoutQuery = U_PostWorkoutQuery,
            DatabaseName = DatabaseName,
            ObjectState = ObjectState
        };
    }
}
