/*
 * Single set of Intrastat values for one card: it has no Count, SetCurrentLine, Add or Delete.
 * Every code except DomesticOrForeignID is an int, and IntrastatRelevant is a BoYesNoEnum flag.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPIntrastatExtension : System.IDisposable, IBaseSap
    {
        string CardCode { get; }
        int TransportMode { get; set; }
        int Incoterms { get; set; }
        int NatureOfTransactions { get; set; }
        int StatisticalProcedure { get; set; }
        int CustomsProcedure { get; set; }
        int PortOfEntryOrExit { get; set; }
        string DomesticOrForeignID { get; set; }
        BoYesNoEnum IntrastatRelevant { get; set; }
    }
}
