using System;

namespace CylaLia.PDC.Data.Model.Weighting
{
    /// <summary>
    /// A weight document on the weighing management board: the document, its manufacturing order and resource
    /// line, the base item, operation and resource, the terminal and employee that made it, its status as the board
    /// shows it ("In Progress"/"Finished") and when it was made and last changed.
    /// </summary>
    public class WeightingDocument
    {
        public int DocEntry { get; set; }

        public int DocNum { get; set; }

        public int MorEntry { get; set; }

        public int MorNum { get; set; }

        public string BaseItemCode { get; set; }

        public int BaseRscLine { get; set; }

        public string TerminalID { get; set; }

        public string RscCode { get; set; }

        public string OprCode { get; set; }

        public string EmpName { get; set; }

        public string U_Status { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }
    }
}
