/*
 * Exposes a single set of line properties alongside Count, SetCurrentLine, Add and Delete, rather
 * than an indexed collection, so lines are reached by line number. DocEntry, VisOrder, Status,
 * Count and both amounts are read-only.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GeneratedAssets : System.IDisposable, IBaseSap
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        int VisOrder { get; }
        string AssetCode { get; set; }
        GeneratedAssetStatusEnum Status { get; }
        string Remarks { get; set; }
        string SerialNumber { get; set; }
        int Count { get; }
        double amount { get; }
        double amountSC { get; }

        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }
}
