/*
 * One time sheet line covering date, activity type, labor item, start and end times, work order,
 * service call, cost center, project, location, GPS data, branch, break, non-billable time and a
 * full-day flag. The line can be imported from and exported to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_TimeSheetLineData : System.IDisposable, IBaseSap
    {
        int LineId { get; }
        System.DateTime Date { get; set; }
        int ActivityType { get; set; }
        string LaborItem { get; set; }
        System.DateTime StartTime { get; set; }
        System.DateTime EndTime { get; set; }
        int Workorder { get; set; }
        int ServiceCall { get; set; }
        string CostCenter { get; set; }
        string FinancialProject { get; set; }
        int Location { get; set; }
        string GPSData { get; set; }
        int Branch { get; set; }
        /// <summary>
        /// Break and NonBillableTime are settable DateTime values, while EffectiveTime and
        /// BillableTime, of the same type, have no setters and can only be read.
        /// </summary>
        System.DateTime Break { get; set; }
        System.DateTime NonBillableTime { get; set; }
        System.DateTime EffectiveTime { get; }
        System.DateTime BillableTime { get; }
        BoYesNoEnum FullDay { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
