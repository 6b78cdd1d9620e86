/*
 * Builds a PickAndPackDelta from a cached PickAndPackLine and a quantity change. It gives the
 * delta a fresh Guid, copies the line's identifiers, and converts the quantity to base units.
 */
using System;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackDeltaBuilder
    {
        public static PickAndPackDelta FillDeltaLine(PickAndPackLine cacheItem, double deltaQuantity, double deltaCatchWeightQuantity)
        {
            // ActionType is left unset, so GenerateStorageUnitAction on this delta returns null
            // until it is assigned.
            var pkLine = new PickAndPackDelta()
            {
                Guid = System.Guid.NewGuid(),
                PickAndPackLineNum = cacheItem.PickAndPackLineNum,
                PickAndPackEntry = cacheItem.PickAndPackEntry,
                ItemCode = cacheItem.ItemCode,
                DeltaQuantity = deltaQuantity,
                DeltaQuantityBaseUnit = deltaQuantity * (double)cacheItem.NumPerMsr,
                WhsCode = cacheItem.WhsCode,
                UoMCode = cacheItem.UoMCode,
                BinAbs = cacheItem.BinAbs,
                MngMethod = cacheItem.MngMethod,
                BatchNumber = cacheItem.MngMethod.Equals("B") ? cacheItem.BatchNumber : string.Empty,
                SerialNumber = cacheItem.MngMethod.Equals("S") ? cacheItem.SerialNumber : string.Empty,
                IsCatchWeight = cacheItem.IsCatchWeight,                
                DeltaCatchWeightQuantity = deltaCatchWeightQuantity,
                SUCode = cacheItem.SUCode,
                SSCC = cacheItem.SSCC,
                BaseDocEntry = cacheItem.BaseDocEntry,
                BaseDocLineNum = cacheItem.BaseDocLineNum,
                Pkl2LinNum = cacheItem.Pkl2LinNum,
                BaseDocumentType = cacheItem.BaseDocumentType,
                NumPerMsr = cacheItem.NumPerMsr
            };
            return pkLine;
        }
    }
}
