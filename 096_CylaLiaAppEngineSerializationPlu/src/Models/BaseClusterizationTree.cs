/*
 * Plain data model for one tree header: a string key, a read-only document entry, status and
 * transaction fields, and lists of the storage units and serial numbers directly under it.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models
{
    public class BaseClusterizationTree : AppEngineUdo
    {
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        public string U_Status { get; set; }
        public string U_TransType { get; set; }
        public int? U_TransEntry { get; set; }
        public List<BaseClusterizationTreeStorageUnit> StorageUnits { get; set; }
        /// <summary>
        /// Qualified by namespace because here the bare name TransactionSerialNumber resolves to
        /// the namespace, not the class.
        /// </summary>
        public List<TransactionSerialNumber.TransactionSerialNumber> SerialNumbers { get; set; }
    }
}
