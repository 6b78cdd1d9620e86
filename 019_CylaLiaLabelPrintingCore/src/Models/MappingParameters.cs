/*
 * XML-serializable container for the parameter mappings: a MappingParameters root whose Parameters
 * element holds one Parameter element per ParametersModel.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.LabelPrinting.Core.Models
{
    [Serializable]
    [XmlRoot("MappingParameters")]
    public class MappingParameters
    {
        private List<ParametersModel> parameterMappingsList;

        [XmlArray("Parameters")]
        [XmlArrayItem("Parameter")]
        public List<ParametersModel> ParameterMappingsList { get => parameterMappingsList; private set => parameterMappingsList = value; }

        public MappingParameters()
        {
            // The list is created here so callers such as CoreFactory can Add entries to a new
            // instance straight away.
            ParameterMappingsList = new List<ParametersModel>();
        }
    }
}
