/*
 * One open issue on a stage, covering area, priority, remarks, closed flag, solution, responsible
 * and entering user, entry date and effort. It also carries user fields and can be imported from
 * and exported to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_OpenIssueData : System.IDisposable, IBaseSap
    {
        int LineId { get; }
        int StageID { get; set; }
        int Area { get; set; }
        int Priority { get; set; }
        string Remarks { get; set; }
        /// <summary>
        /// Closed is a BoYesNoEnum rather than a bool, and every other member of this interface
        /// except LineId and UserFields is settable.
        /// </summary>
        BoYesNoEnum Closed { get; set; }
        int SolutionID { get; set; }
        int Responsible { get; set; }
        int EnteredBy { get; set; }
        System.DateTime EnteredDate { get; set; }
        double Effort { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
