namespace CylaLia.LabelPrinting.Manager.Infrastructure.Helpers
{
    /// <summary>
    /// The label service's web address as the configuration holds it (CT_LP_CONFIGURATION.WebArrd, often
    /// without a scheme) made into the base address the Web API client takes.
    /// </summary>
    public static class ServiceAddress
    {
        public static string Normalise(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return null;
            address = address.Trim();
            if (!address.Contains("://"))
                address = "http://" + address;
            return address.TrimEnd('/') + "/";
        }
    }
}
