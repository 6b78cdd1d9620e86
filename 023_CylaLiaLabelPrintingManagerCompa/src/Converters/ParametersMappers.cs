namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Converters
{
    using CylaLia.LabelPrinting.Core.Models;
    using CylaLia.LabelPrinting.Core.Tools;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The parameters a mapping can name: the mapping parameters file the service's CoreFactory writes at its first
    /// start (FoldersAndFiles.MappingParametesFile); before that there are none.
    /// </summary>
    public static class ParametersMappers
    {
        public static List<ParametersModel> GetParametersMappings()
        {
            if (!File.Exists(FoldersAndFiles.MappingParametesFile)) return new List<ParametersModel>();
            return new Serializer().DeSerializeObject<MappingParameters>(FoldersAndFiles.MappingParametesFile).ParameterMappingsList;
        }
    }
}
