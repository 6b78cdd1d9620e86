/*
 * Tree types built on the CA records: a header owning a list of storage unit nodes, where each
 * node extends the CA storage unit hierarchy record with its own children and serial numbers.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models
{
    /// <summary>
    /// Inherits every column of the hierarchy record and adds only the two child lists, so one node
    /// can be read or written as a flat record.
    /// </summary>
    public class ClusterizationTreeStorageUnit : CATransactionStorageUnitHierarchy
    {
        public List<ClusterizationTreeStorageUnit> StorageUnits { get; set; }
        public List<CATransactionSerialNumber> SerialNumbers { get; set; }
    }

    public class ClusterizationTree : AppEngineUdo
    {
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        public string U_Status { get; set; }
        public string U_TransType { get; set; }
        public int? U_TransEntry { get; set; }
        /// <summary>
        /// Both CA base fields are nullable and are not set by anything in this class.
        /// </summary>
        public int? U_CABaseDocEntry { get; set; }
        public string U_CABaseCode { get; set; }
        public List<ClusterizationTreeStorageUnit> StorageUnits { get; set; }
        public List<CATransactionSerialNumber> SerialNumbers { get; set; }
    }
}
