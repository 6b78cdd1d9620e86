/*
 * Service singleton that prepares the SQL lookups used for parameter mapping and wraps the license
 * service client. The constructor loads the mapping parameters file, creating it on first run, and
 * then fills PredefinedQueries: first the built-in ItemName and BarCode queries, in a syntax
 * chosen from CurrentProfile's DbType, then one entry for each mapping parameter that has SQL. The
 * license client is separate state: InitializeLicenseServiceClient must run before
 * IsLicenseValidOrTrial or GetPrinterCodesFromLicenseServer, both of which dereference it.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.License.Client;

using NLog;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Services
{
    public class CoreFactory : SingletonBaseClass<CoreFactory>
    {
        private LicenseServiceNorraZoClient client;
        private List<string> PrinterCodes { get; set; }
        private MappingParameters parametersModel = new MappingParameters();
        private DbCommandsFactory dbCommandsFactory;
        public MappingParameters ParametersModel { get => parametersModel; private set => parametersModel = value; }

        public DbCommandsFactory DbCommandsFactory { get => dbCommandsFactory; private set => dbCommandsFactory = value; }

        public Dictionary<string, string> PredefinedQueries { get => predefinedQueries; private set => predefinedQueries = value; }

        private Dictionary<string, string> predefinedQueries;
        public bool Show_sql = false;
        protected Logger logger = LogManager.GetCurrentClassLogger();

        public CoreFactory()
        {
            DbCommandsFactory = new DbCommandsFactory();


            PredefinedQueries = new Dictionary<string, string>();

            // Order matters: the built-in queries go in first, and InitializePredefinedQueries
            // reads the ParametersModel loaded by InitializeParametersMappings, so the mappings
            // must be loaded before it runs.
            InitializeParametersList();
            InitializeParametersMappings();
            InitializePredefinedQueries();
        }
        public void InitializeLicenseServiceClient(string url)
        {
            var _url = !url.StartsWith("http") ? $"http://{url}" : url;
            logger.Info($"Initialize license on {_url}");
            client = new LicenseServiceNorraZoClient(_url);
        }
        public bool IsLicenseValidOrTrial()
        {

            // Both client calls are always made, even when the first returns true; the result is
            // true if either one returns true.
            var validityResult = client.IsLicenseValid();
            var isTrial = client.IsTrial();
            return isTrial || validityResult;
        }
        public List<string> GetPrinterCodesFromLicenseServer()
        {
            return client.GetPrinterCodes();
        }

        private void InitializeParametersMappings()
        {
            // On first run, a default file is written with eight parameters, none of which carries
            // SQL.
            if (!File.Exists(FoldersAndFiles.MappingParametesFile))
            {
                MappingParameters mappingParameters = new MappingParameters();

                ParametersModel ItemCode = new ParametersModel() { PropertyName = "ItemCode", PropertyType = "string", PropertyDescription = "Item Code" };
                ParametersModel Quantity = new ParametersModel() { PropertyName = "Quantity", PropertyType = "int", PropertyDescription = "Quantity" };
                ParametersModel VendorCode = new ParametersModel() { PropertyName = "CardCode", PropertyType = "string", PropertyDescription = "Vendor/Customer Code" };
                ParametersModel StartFrom = new ParametersModel() { PropertyName = "StartFrom", PropertyType = "string", PropertyDescription = "Start From" };
                ParametersModel BarCode = new ParametersModel() { PropertyName = "BarCode", PropertyType = "string", PropertyDescription = "BarCode" };
                ParametersModel ItemName = new ParametersModel() { PropertyName = "ItemName", PropertyType = "string", PropertyDescription = "ItemName" };
                ParametersModel Branch = new ParametersModel() { PropertyName = "Branch", PropertyType = "string", PropertyDescription = "Branch" };
                ParametersModel WhsCode = new ParametersModel() { PropertyName = "WhsCode", PropertyType = "string", PropertyDescription = "WhsCode" };


                mappingParameters.ParameterMappingsList.Add(ItemCode);
                mappingParameters.ParameterMappingsList.Add(Quantity);
                mappingParameters.ParameterMappingsList.Add(VendorCode);
                mappingParameters.ParameterMappingsList.Add(StartFrom);
                mappingParameters.ParameterMappingsList.Add(BarCode);
                mappingParameters.ParameterMappingsList.Add(ItemName);
                mappingParameters.ParameterMappingsList.Add(Branch);
                mappingParameters.ParameterMappingsList.Add(WhsCode);

                new Serializer().SerializeObject(FoldersAndFiles.MappingParametesFile, mappingParameters);
            }

            // The list is always read back from disk, so entries edited in the file, including any
            // added Sql, take the place of the defaults.
            ParametersModel = new Serializer().DeSerializeObject<MappingParameters>(FoldersAndFiles.MappingParametesFile);
        }

        private void InitializeParametersList()
        {
            // DbType 9 selects HANA syntax with quoted identifiers and a schema placeholder {0};
            // any other value selects SQL Server syntax using USE [{0}]. Both BarCode queries
            // return an empty string in place of a null Codebars value.
            if (SingletonBaseClass<CurrentProfile>.Instance.DA.DbType == 9)
            {
                PredefinedQueries.Add("ItemName", "Select \"ItemName\" FROM \"{0}\".OITM WHERE \"ItemCode\"= @ItemCode");
                PredefinedQueries.Add("BarCode", "Select ifnull(\"Codebars\",'') FROM \"{0}\".OITM WHERE \"ItemCode\"=@ItemCode");
            }
            else
            {
                PredefinedQueries.Add("ItemName", "USE [{0}]; Select ItemName FROM OITM where ItemCode = @ItemCode");
                PredefinedQueries.Add("BarCode", "USE [{0}]; Select isnull(Codebars,'') FROM OITM where ItemCode=@ItemCode");
            }
        }

        private void InitializePredefinedQueries()
        {
            // Only entries with both a non-empty Sql and a non-empty PropertyName become queries.
            // Dictionary.Add throws ArgumentException on a repeated key, so a duplicate name, or
            // the name ItemName or BarCode, makes the constructor fail.
            ParametersModel.ParameterMappingsList
                .Where(a => a.Sql != null && a.Sql.Length > 0 && a.PropertyName != null && a.PropertyName.Length > 0)
                .ToList()
                .ForEach(x =>
                {
                    PredefinedQueries.Add(x.PropertyName, x.Sql);
                });
        }

    }
}
