/*
 * Hands out one StorageUnitActionTypeService per server and database pair, keeping it in the
 * RootWorkItem item collection so later calls with the same pair get the same instance. On a miss
 * it wires five action objects into a PickAndPacknewSUStrategy, pairs that with a new repository,
 * and registers the service before returning it.
 */
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Strategies;
using CylaLia.WMS.API.Services.SUAction.Strategies.Actions;
using CylaLia.Connection;
using OpenNETCF.IoC;

namespace CylaLia.WMS.API.Services.SUAction
{
    public static class StorageUnitActionServiceFactory
    {
        public static IStorageUnitActionTypeService GetStorageUnitActionTypeService(WMSConnection connection)
        {
            var serviceID = GetServiceId(connection);

            var service = RootWorkItem.Items.Get<IStorageUnitActionTypeService>(serviceID);

            if (service == null)
            {
                var addNewSU = new NewSUAction();
                var addItemToSU = new AddItemToSUAction();
                var updateItemInSU = new UpdateItemInSUAction();
                var changeSUStatus = new Actions.ChangeSUStatusAction();
                var pickFromExistingSU = new PickFromExistingSUAction();

                var processActionType = new PickAndPacknewSUStrategy(addNewSU, addItemToSU, changeSUStatus, updateItemInSU, pickFromExistingSU);
                var repository = new StorageUnitActionTypeRepository();
                service = new StorageUnitActionTypeService(processActionType, repository);
                RootWorkItem.Items.Add(service, serviceID);
            }

            return service;

        }

        /// <summary>
        /// Builds the cache key from server and database name, so SRV1 and WMS give
        /// StorageUnitActionTypeService_SRV1_WMS; connections that differ only in other fields
        /// share one service.
        /// </summary>
        private static string GetServiceId(WMSConnection conn)
        {
            return $"StorageUnitActionTypeService_{conn.ServerName}_{conn.DatabaseName}";
        }
    }
}
