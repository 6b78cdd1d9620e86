using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    /// <summary>
    /// Constains set of queries for "Quality Control" feature module, combining new fields in tables with serves base queries.
    /// </summary>
	public partial class QualityControlBaseQueries
    {
        /// <summary>
        /// Query that provides information about work orders and operations for which a protocol should be generated based on the document type.
        /// </summary>
        /// <returns>SQL query</returns>
        [Log("Extreeme")]
		public string QCTestDocumentsGeneratorGetProtocolsForDocumentTypeQuery()
        {
            // The resource key is the method name without the "Query" suffix; the same pattern
            // holds for each lookup below, so renaming a method does not change its key.
            return QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetProtocolsForDocumentType");
		}

		/// <summary>
		/// Query that adds a date condition for Quality Control Tests Creation Wizard.
		/// Tests must not be created for orders/operations/document lines with a reference date earlier than the date limit
		/// </summary>
		[Log("Extreeme")]
		public string QualityControlTestsCreationWizardDateConditionSubQuery(string DateString)
		{
			// The resource text is used as a format string: {0} receives DateString as given, with
			// no quoting or conversion, so the caller must pass it in the form the SQL expects.
			// Any literal brace in the stored text must be doubled, or string.Format throws
			// FormatException.
			return string.Format(QueryResourceManager.GetResurce("QualityControlTestsCreationWizardDateConditionSubQuery"), DateString);
		}

		/// <summary>
		/// Query that provides information about work orders for which a Quality Control test has not been created yet.
		/// </summary>
		/// <returns>SQL query</returns>
		[Log("Extreeme")]
		public string QualityControlTestsCreationWizardDocumentsWithoutQTManufacturingOrderQuery()
        {
            // Returns the stored text unchanged; whatever filtering applies is defined by the
            // resource, not here.
            return QueryResourceManager.GetResurce("QualityControlTestsCreationWizardDocumentsWithoutQTManufacturingOrder");
		}
		
		/// <summary>
		/// Query that provides information about work orders and operations for which a Quality Control test has not been created yet.
		/// </summary>
		/// <returns>SQL query</returns>
		[Log("Extreeme")]
		public string QualityControlTestsCreationWizardDocumentsWithoutQTManufacturingOrderOperationQuery()
        {
            return QueryResourceManager.GetResurce("QualityControlTestsCreationWizardDocumentsWithoutQTManufacturingOrderOperation");
		}
		
		/// <summary>
		/// Query that provides information about documents for which a Quality Control test has not been created yet.
		/// </summary>
		/// <returns>SQL query</returns>
		[Log("Extreeme")]
		public string QualityControlTestsCreationWizardDocumentsWithoutQTQuery()
        {
            return QueryResourceManager.GetResurce("QualityControlTestsCreationWizardDocumentsWithoutQT");
		}

		/// <summary>
		/// Query that provides information about pick receipts for which a Quality Control test has not been created yet.
		/// </summary>
		/// <returns>SQL query</returns>
		[Log("Extreeme")]
		public string QualityControlTestsCreationWizardDocumentsWithoutQTPickReceiptQuery()
        {
            // Every method carries the same "Extreeme" log attribute, so each lookup is traced on
            // entry and exit.
            return QueryResourceManager.GetResurce("QualityControlTestsCreationWizardDocumentsWithoutQTPickReceipt");
		}
    }
}
