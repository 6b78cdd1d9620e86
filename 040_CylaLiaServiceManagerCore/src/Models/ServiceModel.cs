using System;

namespace CylaLia.ServiceManager.Core.Models
{
    /// <summary>
    /// One Service entry of the settings file: the Windows service name and the settings program
    /// that belongs to it.
    /// </summary>
    [Serializable]
    public class ServiceModel
    {
        public string WindowsServicename { get; set; }
        public string Path { get; set; }
        public string Settingsexecution { get; set; }
    }
}
