/*
 * Holds one routing operation built from a dynamic field set, with display strings combining its
 * code, name and sequence.
 */
using System;

namespace CylaLia.PDC.Data.Model
{
    public class OperationRecord
    {
        public int RtgOprCode { get; set; }
        public string OprCode { get; set; }
        public string OprName { get; set; }
        public string Remarks { get; set; }
        public int Sequence { get; set; }
        /// <summary>
        /// For example, code "10", name "Cut" and sequence 2 give "10-Cut(2)".
        /// </summary>
        public string Text => $"{OprCode}-{OprName}({Sequence})";
        public string Description => $"{OprCode}-{OprName}";
        public OperationRecord() { }
        public OperationRecord(dynamic fields)
        {
            // The code and sequence values are parsed as integers, so non-numeric text makes
            // construction throw.
            RtgOprCode = int.Parse(fields.U_RtgOprCode.Value);
            OprCode = fields.U_OprCode.Value;
            Sequence = Int32.Parse(fields.U_OprSequence.Value);
            OprName = fields.U_OprName.Value;
            Remarks = fields.U_Remarks.Value;
        }
    }
}
