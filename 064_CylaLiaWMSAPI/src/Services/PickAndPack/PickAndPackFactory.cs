/*
 * Hands out one PickPackDocumentService per server, database and pick-and-pack entry. Instances
 * are kept in the RootWorkItem item container and created on first request.
 */
using CylaLia.Connection;
using CylaLia.Tools.Translations;
using OpenNETCF.IoC;
using System.Security.Policy;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public static class PickAndPackFactory
    {
        public static IPickPackDocumentService GetPickAndPackDocumentService(WMSConnection connection, int pickANdPackId, Translator translator)
        {
            var serviceId = GetServiceId(pickANdPackId.ToString(), connection);
            // When an instance already exists under this key, it is returned with the translator
            // from its first creation, and the translator passed now is not used.
            var pickPackDocumentService = RootWorkItem.Items.Get<PickPackDocumentService>(serviceId);
            if (pickPackDocumentService == null)
            {
                pickPackDocumentService = new PickPackDocumentService(translator);
                RootWorkItem.Items.Add(pickPackDocumentService, serviceId);
            }
            return pickPackDocumentService;
        }


        private static string GetServiceId(string wmsPickAndPackId, WMSConnection conn)
        {
            // For example, server "S", database "D" and id 5 give "PickAndPackSerivice_S_D_5".
            return $"PickAndPackSerivice_{conn.ServerName}_{conn.DatabaseName}_{wmsPickAndPackId}";
        }

    }
}
