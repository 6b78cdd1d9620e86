/*
 * Maps one storage unit hierarchy record into a BaseClusterizationTreeStorageUnit node, copying
 * its SSCC, parent SSCC, layer, direction, packing and flag fields unchanged. The node's own
 * serial number and child unit lists are created empty, so each node comes back unlinked and the
 * caller must build the tree shape from the parent SSCC values.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System.Collections.Generic;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers
{
    public class BaseClusterizationTreeStorageUnitSerializer
    {
        public BaseClusterizationTreeStorageUnit ToModel(ITransactionStorageUnitHierarchy udo)
        {
            return new BaseClusterizationTreeStorageUnit()
            {
                Code = udo.Code,
                U_SSCC = udo.U_SSCC,
                U_ParentSSCC = udo.U_ParentSSCC,
                U_BaseEntry = udo.U_BaseEntry,
                U_Direction = udo.U_Direction,
                U_LayerId = udo.U_LayerId,
                U_LayerStatus = udo.U_LayerStatus,
                U_Confirm = udo.U_Confirm,
                U_MaxPackSize = udo.U_MaxPackSize,
                Reuse = udo.Reuse,
                IsParentSU = udo.IsParentSU,
                DoUpdate = udo.DoUpdate,
                Description = udo.Description,
                SerialNumbers = new List<Models.TransactionSerialNumber.TransactionSerialNumber>(),
                StorageUnits = new List<BaseClusterizationTreeStorageUnit>(),

            };
        }
    }
}
