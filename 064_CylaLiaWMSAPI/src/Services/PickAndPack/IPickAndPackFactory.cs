/*
 * Returns the pick-and-pack document service for a connection and a document id.
 */
using CylaLia.Connection;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IPickAndPackFactory
    {
        IPickPackDocumentService GetPickAndPackDocumentService(WMSConnection connection, int pickANdPackId);
    }
}
