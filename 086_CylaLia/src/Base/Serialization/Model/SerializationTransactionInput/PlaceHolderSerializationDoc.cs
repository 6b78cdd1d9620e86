/*
 * Plain container that ties a transaction, given by type string and integer doc entry, to one
 * serial-number model and a list of storage-unit hierarchy models.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Serialization.Model.SerializationTransactionInput
{
  public class PlaceHolderSerializationDoc
  {
    public String TransactionType { get; set; }
    public Int32 TransactionDocEntry { get; set; }
    public TransactionSerialNumber SerialNumberModel { get; set; }
    /// <summary>
    /// Written out in full because no using directive imports this type's namespace; the list stays
    /// null until a caller assigns it.
    /// </summary>
    public List<AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy> ListSUHierarchyModel { get; set; }

  }
}
