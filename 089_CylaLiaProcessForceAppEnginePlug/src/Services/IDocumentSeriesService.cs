namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    /// <summary>
    /// This gives access to the numbering series set up for document types.
    /// </summary>
    public interface IDocumentSeriesService
    {
        /// <summary>
        /// Gets the default serial number from document series
        /// </summary>
        /// <param name="documentType"> Document Type </param>
        /// <returns>Default serial number.</returns>
        int getDefaultSeries(string documentType);
    }
}
