/*
 * Closes plant maintenance readings and pushes meter data further. Each operation loads the
 * reading by its document entry, changes it, and returns the result of Update.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public class PlantMaintenanceReadingService : IPlantMaintenanceReadingService
    {
        /// <summary>
        /// The flag picks the document type: false closes an inspection reading and true closes a
        /// meter reading. Both follow the same close-checkpoint-then-update steps.
        /// </summary>
        public int CloseDocument(IProcessForceCompany company, bool isMeterReading, int docEntry)
        {
            if (!isMeterReading)
            {
                return closeInsepctionReading(company, docEntry);
            }

            return closeMeterReading(company, docEntry);
        }

        /// <summary>
        /// Loads a meter reading by the decimal string of docEntry, runs SaveMeterData on it, and
        /// saves it through Update.
        /// </summary>
        public int PropagateInheritences(IProcessForceCompany company, int docEntry)
        {
            IMeterReading md = company.CreatePFObject(ObjectTypes.MeterReading);
            md.GetByKey(docEntry.ToString());

            md.SaveMeterData();
            return md.Update();
        }

        private int closeMeterReading(IProcessForceCompany company, int docEntry)
        {
            IMeterReading md = company.CreatePFObject(ObjectTypes.MeterReading);
            md.GetByKey(docEntry.ToString());

            md.CloseCheckPoint();

            return md.Update();
        }

        private int closeInsepctionReading(IProcessForceCompany company, int docEntry)
        {
            IInspectionReading md = company.CreatePFObject(ObjectTypes.InspectionReading);
            md.GetByKey(docEntry.ToString());

            md.CloseCheckPoint();
            return md.Update();
        }
    }
}
