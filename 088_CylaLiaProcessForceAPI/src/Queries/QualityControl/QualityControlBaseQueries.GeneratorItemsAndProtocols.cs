/*
 * Returns query text for generating QC test documents: each method looks up one fixed resource key
 * through QueryResourceManager.GetResurce and passes back the result unchanged. Three methods
 * fetch item queries (manufacturing order operation, pick receipt, document type) and three fetch
 * protocol queries. None take arguments or share state, so they can be called in any order, and
 * PostSharp's Log aspect records each call.
 */
using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        [Log]
        public string QCTestDocumentsGeneratorGetItemsFromManufacturingOrderOperationQuery()
        {
            // Renaming a resource entry means changing its matching key literal here.
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetItemsFromManufacturingOrderOperation");
        }

        [Log]
        public string QCTestDocumentsGeneratorGetItemsFromPickReceiptQuery()
        {
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetItemsFromPickReceipt");
        }

        [Log]
        public string QCTestDocumentsGeneratorGetItemsFromDocumentTypeQuery()
        {
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetItemsFromDocumentType");
        }

        [Log]
        public string QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderQuery()
        {
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetProtocolsForManufacturingOrder");
        }

        [Log]
        public string QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderOperationQuery()
        {
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderOperation");
        }

        [Log]
        public string QCTestDocumentsGeneratorGetProtocolsForPickReceiptQuery()
        {
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetProtocolsForPickReceipt");
        }
    }
}
