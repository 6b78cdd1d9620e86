/*
 * Declares one public string constant, Inheritences, holding CT_PF_MRD1.
 */
using CylaLia.ProcessForce.API.Extensions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    class MeterReadingChild
    {
        public const string Inheritences = "CT_PF_MRD1";
    }
}
