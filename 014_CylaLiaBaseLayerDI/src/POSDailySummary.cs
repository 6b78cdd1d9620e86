/*
 * Declares a daily point-of-sale summary record with counters and totals, a child
 * POSTotalizerCollection, and XML export and import through a file or a string.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
   public interface POSDailySummary : IDisposable, IBaseSap
    {
        /// <summary>
        /// AbsEntry has only a getter, so callers can read the record's key here but not assign it.
        /// </summary>
        int AbsEntry { get; }
        System.DateTime Date { get; set; }
        string EquipmentNo { get; set; }
        int CounterPosition { get; set; }
        int ResetCounterPosition { get; set; }
        int OperationCounter { get; set; }
        double Total { get; set; }
        double GrossSales { get; set; }
        double PISTotal { get; set; }
        double COFINSTotal { get; set; }
        POSTotalizerCollection POSTotalizerCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
