namespace CylaLia.ProcessForce.API.Configuration
{
    using System;

    /// <summary>
    /// The configuration service (CT_PF_Config) is not in the company: ProcessForce is not installed there.
    /// </summary>
    public class NoCT_PF_ConfigException : ApplicationException
    {
        public NoCT_PF_ConfigException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
