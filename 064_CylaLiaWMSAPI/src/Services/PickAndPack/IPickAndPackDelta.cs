/*
 * A change to a pick-and-pack line, treated as a WMS activity. It holds the quantity delta in
 * document and base units, the warehouse and bin, the batch or serial identity, the catch-weight
 * delta, and the storage unit actions involved. RelQtty and UseSalesUoMFromBaseDocument are the
 * only members that can be set.
 */
using CylaLia.WMS.API.Services.SUAction;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IPickAndPackDelta : IWMSActivity
    {
        int PickAndPackLineNum { get; }
        int PickAndPackEntry { get; }
        int Pkl2LinNum { get; }
        int BaseDocumentType { get; }
        double DeltaQuantity { get; }
        double DeltaQuantityBaseUnit { get; }
        double RelQtty { get; set; }
        string WhsCode { get;}
        string UoMCode { get; }
        int BinAbs { get; }
        string BatchNumber { get; }
        string SerialNumber { get; }
        int AbsEntry { get; }
        /// <summary>
        /// SysNumber is a long, while AbsEntry and BinAbs are ints.
        /// </summary>
        long SysNumber { get; }
        string MngMethod { get; }
        bool IsCatchWeight { get; }
        bool PreAllocated { get; }
        bool IsChangeDistNumber { get;}
        double DeltaCatchWeightQuantity { get; }
        double NumPerMsr { get; }
        bool UseSalesUoMFromBaseDocument { get; set; }
        IEnumerable<StorageUnitAction> StorageUnitActions { get; }
    }
}
