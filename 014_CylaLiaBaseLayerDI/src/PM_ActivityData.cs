/*
 * One activity line linking a stage and an activity by ID, with user fields and XML import and
 * export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_ActivityData : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// LineId is read-only; only StageID and ActivityID can be assigned.
        /// </summary>
        int LineId { get; }
        int StageID { get; set; }
        int ActivityID { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
