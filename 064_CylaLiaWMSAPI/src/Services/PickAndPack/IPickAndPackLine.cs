/*
 * Describes one pick-and-pack line as read-only values: item, quantities in document and base
 * units, the source document line, warehouse and bin, batch or serial, storage-unit codes and a
 * last-used time.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IPickAndPackLine
    {
        int PickAndPackLineNum { get; }
        int PickAndPackEntry { get; }

        int Pkl2LinNum { get; }

        string Type { get; }
        string ItemCode { get; }
        string ItemName { get; }
        double Quantity { get; }
        double PickQuantity { get; }
        double RelQuantity { get; }
        double PickQuantityBaseUnit { get; }
        double RelQuantityBaseUnit { get; }
        int BaseDocEntry { get; }
        int BaseDocLineNum { get; }
        string WhsCode { get; }
        string UoMCode { get; }
        string UoMName { get; }
        int BinAbs { get; }
        string BinCode { get; }
        string BatchNumber { get; }
        string SerialNumber { get; }
        /// <summary>
        /// Ordered is the only member with a setter, so any holder of the interface can change it
        /// after the line is built.
        /// </summary>
        double Ordered { get; set; }
        int BaseDocumentType { get; }
        bool UseBaseUn { get; }
        double NumPerMsr { get; }
        string MngMethod { get; }

        bool IsCatchWeight { get; }

        double CatchWeightQuantity { get; }

        string SUCode { get; }
        string SSCC { get; }
        string FirstLocation { get; }

        bool InDB { get; }

        DateTime LastUsedTime { get; }
    }
}
