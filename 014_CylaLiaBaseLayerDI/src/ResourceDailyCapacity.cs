/*
 * Declares one weekday row of a resource's capacity, with four factors, a total, a single-run
 * value and remarks; Code is read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceDailyCapacity : System.IDisposable , IBaseSap
    {
        string Code { get; }
        ResourceDailyCapacityWeekdayEnum Weekday { get; set; }
        double Factor1 { get; set; }
        double Factor2 { get; set; }
        double Factor3 { get; set; }
        double Factor4 { get; set; }
        /// <summary>
        /// Settable like the factors; the interface does not compute it from them.
        /// </summary>
        double Total { get; set; }
        string Remarks { get; set; }
        double SingleRun { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
