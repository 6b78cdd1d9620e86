namespace CylaLia.PDC.Data.Model
{
    // Written by helper pdc-c for the pick-and-pack label prints (IssuePickManager) and the printer dialog.
    public partial class BaseModel
    {
        internal static Printing.LabelPrintingManager LabelPrinting { get; } = new Printing.LabelPrintingManager();
    }
}
