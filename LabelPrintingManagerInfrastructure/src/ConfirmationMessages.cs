namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// Texts of the confirmations the edit views raise.
    /// </summary>
    public static class ConfirmationMessages
    {
        public const string UnsavedData = "There are unsaved changes. Leave without saving them?";
    }
}
