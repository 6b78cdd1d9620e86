/*
 * Groups one transaction's serialization data: its type and document entry, its serial number
 * model and the storage unit hierarchy models linked to it.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using System.Collections.Generic;

namespace CylaLia.AppEngine.SerializationPlugin.Custom.Model
{
    public class PlaceHolderSerializationDoc
    {
        public string TransactionType { get; set; }
        public int TransactionDocEntry { get; set; }
        public TransactionSerialNumber SerialNumberModel { get; set; }
        public List<TransactionStorageUnitHierarchy> ListSUHierarchyModel { get; set; }
    }
}
