namespace CylaLia.License.Client
{
    /// <summary>
    /// Message codes the clients report (by name) when the licence server cannot be used.
    /// </summary>
    public enum LicenseServerMessages
    {
        CT_LicenseServerNotFound,
        CT_CannotConnectLicenceService,
        CT_PF_CannotConnectLicenceService,
        CT_LicenceServerError
    }
}
