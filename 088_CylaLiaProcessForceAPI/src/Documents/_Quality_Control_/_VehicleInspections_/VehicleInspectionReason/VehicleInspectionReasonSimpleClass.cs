/*
 * Holds an inspection reason as mutable properties: three strings and seven boolean flags, with no
 * validation or behaviour.
 */
namespace CylaLia.ProcessForce.API.Documents._Quality_Control_._VehicleInspections_.VehicleInspectionReason
{
    public class VehicleInspectionReasonSimpleClass
    {
        /// <summary>
        /// All three strings stay null until a caller assigns them.
        /// </summary>
        public string Code { get; set; }
        public string RsnCode { get; set; }
        public string RsnName { get; set; }
        /// <summary>
        /// Each flag starts false and is set independently; nothing enforces any combination.
        /// </summary>
        public bool ChemicalCheck { get; set; }
        public bool RubbishCheck { get; set; }
        public bool SpoledCheck { get; set; }
        public bool OdorCheck { get; set; }
        public bool PestCheck { get; set; }
        public bool PcgCheck { get; set; }
        public bool TempCheck { get; set; }
    }
}
