namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using CylaLia.LabelPrinting.Manager.Requests.Models;

    /// <summary>
    /// A report document rule (@CT_LP_RDOR) as its screens edit it, with the look-up rows its combos show (the
    /// transaction type, employee, user, document type, card group, report and e-mail account). Saved as the plain
    /// ReportDocumentRulesTR of GetRealTRModel (the table's columns are read from the declaring type only).
    /// </summary>
    public class ReportDocumentRulesAltTR : ReportDocumentRulesTR
    {
        public TransactionTypesTR TransactionType { get; set; }
        public SAPGroupModel Employee { get; set; }
        public SAPGroupModel User { get; set; }
        public SAPGroupModel DocumentType { get; set; }
        public SAPGroupModel CardGroup { get; set; }
        public SAPGroupModel Report { get; set; }
        public SAPGroupModel EmailAccount { get; set; }

        public void FillTemplatesRulesAltTR(ReportDocumentRulesTR tr, TransactionTypesTR transactionType, SAPGroupModel employee,
            SAPGroupModel user, SAPGroupModel documentType, SAPGroupModel cardGroup, SAPGroupModel report, SAPGroupModel emailAccount)
        {
            foreach (var column in tr.GetColumns())
                column.Property.SetValue(this, column.Property.GetValue(tr));
            DatabaseName = tr.DatabaseName;
            ObjectState = tr.ObjectState;
            TransactionType = transactionType;
            Employee = employee;
            User = user;
            DocumentType = documentType;
            CardGroup = cardGroup;
            Report = report;
            EmailAccount = emailAccount;
        }

        public ReportDocumentRulesTR GetRealTRModel()
        {
            var tr = new ReportDocumentRulesTR { DatabaseName = DatabaseName, ObjectState = ObjectState };
            foreach (var column in tr.GetColumns())
                column.Property.SetValue(tr, column.Property.GetValue(this));
            // An account chosen in the combo (SAPGroupModel.Name: the account's id) is the rule's account.
            if (EmailAccount != null && int.TryParse(EmailAccount.Name, out int account))
                tr.U_EmailAccount = account;
            return tr;
        }
    }
}
