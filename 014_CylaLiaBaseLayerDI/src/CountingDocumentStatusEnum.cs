/*
 * Counting document status; cdsOpen is zero and so the default.
 */
namespace CylaLia.BaseLayer.DI
{
   public enum CountingDocumentStatusEnum
    {
        cdsOpen = 0,

        cdsClosed = 1,
    }
}
