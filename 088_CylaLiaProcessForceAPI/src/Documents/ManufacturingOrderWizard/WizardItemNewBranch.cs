namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    /// <summary>
    /// Informations neded to add document to the MO
    /// </summary>
    internal class WizardItemNewBranch : WizardItem
    {
        /// <summary>
        /// The line numbers and level are nullable and stay null until a value is assigned.
        /// </summary>
        public int? ParentOrderLineNum { get; set; }

        public int? MORLineNum { get; set; }
        public int? Level { get; set; }
    }
}
