namespace CylaLia.License.Data
{
    /// <summary>
    /// Defines a type of products' license.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Test (no protection) license.
        /// </summary>
        Test,
        /// <summary>
        /// Commercial license for production.
        /// </summary>
        Prod
    }
    /// <summary>
    /// Deployment mode of the licensed installation.
    /// </summary>
    public enum ModeOfAcquisition
    {
        OnPremise,
        Cloud
    }
}
