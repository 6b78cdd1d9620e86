namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

    /// <summary>
    /// A row of the printing rules grid: the template rule (@CT_LP_TPLR), which the grid reorders by U_RuleIndex.
    /// Saved as the plain TemplateRulesTR of GetRealTRModel (the table's columns are read from the declaring type
    /// only).
    /// </summary>
    public class TemplatesRulesAltTR : TemplateRulesTR
    {
        public void FillTemplatesRulesAltTR(TemplateRulesTR tr)
        {
            foreach (var column in tr.GetColumns())
                column.Property.SetValue(this, column.Property.GetValue(tr));
            DatabaseName = tr.DatabaseName;
            ObjectState = tr.ObjectState;
        }

        public TemplateRulesTR GetRealTRModel()
        {
            var tr = new TemplateRulesTR { DatabaseName = DatabaseName, ObjectState = ObjectState };
            foreach (var column in tr.GetColumns())
                column.Property.SetValue(tr, column.Property.GetValue(this));
            return tr;
        }
    }
}
