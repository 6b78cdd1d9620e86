namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Status of a document: open, closed or cancelled.
    /// </summary>
    public enum BADocumentStatus
    {
        bads_Open = 0,
        bads_Closed = 1,
        bads_Cancelled = 2,
    }
}
