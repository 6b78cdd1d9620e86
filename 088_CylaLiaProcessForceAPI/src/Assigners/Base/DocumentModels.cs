/*
 * Declares the row shapes an assigner works with: a document line, plus serial and batch rows that
 * by their names point back to it through baseDocEntry and baseLineNum. Each shape carries an
 * Assigned flag. Only lines and batches carry a quantity.
 */
using CylaLia.Core.DI.Database;
using SAPbobsCOM;


namespace CylaLia.ProcessForce.API.Assigners.Base
{
    internal interface IDocumentLine
    {
        string ItemCode { get; set; }
        string WhsCode { get; set; }
        double Qty { get; set; }
        int LineNum { get; set; }
        int DocEntry { get; set; }
        string MngType { get; set; }
        bool Assigned { get; set; }
    }

    internal interface IDocumentSerial
    {
        int baseDocEntry { get; set; }
        int baseLineNum { get; set; }
        int LineNum { get; set; }
        int SysNumber { get; set; }
        string DistNumber { get; set; }
        string MnfSerial { get; set; }
        string LotNumber { get; set; }
        bool Assigned { get; set; }
    }

    internal interface IDocumentBatch
    {
        int baseDocEntry { get; set; }
        int baseLineNum { get; set; }
        int LineNum { get; set; }
        int SysNumber { get; set; }
        string DistNumber { get; set; }
        string MnfSerial { get; set; }
        string LotNumber { get; set; }
        double Qty { get; set; }
        bool Assigned { get; set; }
    }
}
