/*
 * The XML root of the configuration: the services are written as Service items inside a Config
 * element, followed by a flag for allocating licences automatically.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.ServiceManager.Core.Models
{
    [XmlRoot("ConfigParameters")]
    [Serializable]
    public class ConfigModel
    {
        List<ServiceModel> serviceModelList;
        [XmlArray("Config")]
        [XmlArrayItem("Service")]
        public List<ServiceModel> ServiceModelList { get { return serviceModelList; } private set { serviceModelList = value; } }

        [XmlElement]
        public bool AutoAllocateLicenses { get; set; }


        public ConfigModel()
        {
            // The list is created here so that Add works on a new model, and on load XmlSerializer
            // fills this existing list instead of setting a new one.
            serviceModelList = new List<ServiceModel>();
        }
    }
}
