/*
 * Exposes quality-control test generation and scheduled maintenance-order generation on the
 * company object by forwarding each call to a static generator. Every method passes the instance's
 * Token first, then the caller's arguments, and returns the generator's Result unchanged.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API
{
    sealed partial class ProcessForceCompany : IProcessForceCompany
    {
        /// <summary>
        /// The Log attribute sits above the region directive but still applies to
        /// GenerateQCTestDocuments, since a region does not split a declaration.
        /// </summary>
        [Log]
        #region QC

        public Result GenerateQCTestDocuments(string DocumentType, int DocEntry)
        {
            var result = CylaLia.ProcessForce.API.Generators.QCTestDocumentsGenerator.GenerateQCTestDocuments(Token, DocumentType, DocEntry);
            return result;
        }

        [Log]
        public Result GenerateAutoQCTestDocuments(string DocumentType, int DocEntry)
        {
            // Takes the same arguments as the manual variant but calls the generator's automatic
            // entry point.
            var result = CylaLia.ProcessForce.API.Generators.QCTestDocumentsGenerator.GenerateAutoQCTestDocuments(Token, DocumentType, DocEntry);
            return result;
        }

        #endregion QC

        /// <summary>
        /// As above, this attribute applies to CreateScheduledMaintenanceOrderTemplates despite the
        /// region directive between them.
        /// </summary>
        [Log]
        #region Maintenance

        public Result CreateScheduledMaintenanceOrderTemplates(bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode, out List<IMaintenanceOrder> createdTemplates)
        {
            // The out list is whatever the generator assigns.
            return CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderGenerator.CreateScheduledMaintenanceOrderTemplates(Token, timeBased, meterBased, companyDateTime, pmScheduleCode,out createdTemplates);
        }
        [Log]
        public Result GenerateScheduledMaintainanceOrders(bool timeBased, bool meterBased, DateTime companyDateTime)
        {
            // The last two arguments are fixed to an empty string and false, so callers of this
            // overload cannot set them.
            return CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderGenerator.GenerateScheduledMaintainanceOrders(Token, timeBased, meterBased, companyDateTime, string.Empty, false);
        }
        #endregion

        [Log]
        public Result RefillListOfMissingBatchesAndSerialNumbers(int DocEntry)
        {
            // Unlike the QC methods, this one takes no document type, only the entry.
            return CylaLia.ProcessForce.API.Generators.QCTestDocumentsGenerator.RefillListOfMissingBatchesAndSerialNumbers(Token, DocEntry);
        }
    }
}
