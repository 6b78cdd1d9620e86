/*
 * Declares the public and internal faces of a pick receipt builder. Callers register manufacturing
 * orders with AddManufacturingOrderDocEntry, choose a ReceiptType, and call DoAction with
 * coproduct and scrap line maps. The internal face holds OmmitHeader as a property instead of an
 * argument, and adds overloads that fill a passed-in IPickReceipt.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt
{
    public interface ICreatePickReceiptForProductionReceipt : IPFAction
    {
        PickOrderdReceiptType ReceiptType { get; set; }
        void AddManufacturingOrderDocEntry(int DocEntry);
        object DoAction(Dictionary<int, List<int>> coproducts, Dictionary<int, List<int>> Scraps, bool ommitHeader = false);
    }

    public enum PickOrderdReceiptType { FinalGood, Scraps, Coproducts, All };

    internal interface ICreatePickReceiptForProductionReceiptInternal
    {
        PickOrderdReceiptType ReceiptType { get; set; }
        bool OmmitHeader { get; set; }
        void AddManufacturingOrderDocEntry(int DocEntry);

        void DoAction(ref IPickReceipt receiptDoc);

        object DoAction(Dictionary<int, List<int>> coproducts, Dictionary<int, List<int>> Scraps);

        object DoAction(ref IPickReceipt receiptDoc, Dictionary<int, List<int>> coproducts, Dictionary<int, List<int>> Scraps);

    }
}
