/*
 * Wires the plugin into its host: a StructureMap registry maps six service interfaces to concrete
 * classes, and the initializer supplies an OData model delegate that declares bound actions and
 * functions on the Scenario, ManufacturingOrderWizard and BPLeadTime entity types. The
 * initializer's constructor also loads message translations from an XML resource embedded in this
 * assembly, while its translation stream list is left empty. Each registration is a plain
 * interface-to-class mapping with no lifecycle set here, so StructureMap's default lifecycle
 * applies.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin
{
    using System.Reflection;
    using CylaLia.AppEngine.Base.Infrastructure.Plugins;
    using CylaLia.AppEngine.Base.Infrastructure.Translations;
    using CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
    using CylaLia.ProcessForce.AppEngine.Plugin.Services;
    using CylaLia.ProcessForce.AppEngine.Plugin.Services.Implementation;
    using CylaLia.ProcessForce.API.Tools.MRP.Data;
    using CylaLia.ProcessForce.API.Tools.MRP.View;
    using StructureMap;
    using System.Web.Http;
    using Microsoft.AspNet.OData.Builder;

	/// <summary>
	/// Each For/Use pair tells StructureMap which concrete class to build when the interface is
	/// requested; adding a service to the plugin means adding a pair in this constructor.
	/// </summary>
	public class ProcessForcePluginIRegistry : Registry
    {
        public ProcessForcePluginIRegistry()
        {
            this.For<IMultiStatePerformanceIndicator>().Use<MultiStatePerformanceIndicator>();
            this.For<IBPLeadTimeService>().Use<BPLeadTimeService>();
            this.For<IManufacturingOrderWizardService>().Use<ManufacturingOrderWizardService>();
            this.For<IDocumentSeriesService>().Use<DocumentSeriesService>();
            this.For<IPlantMaintenanceReadingService>().Use<PlantMaintenanceReadingService>();
            this.For<IManufacturingOrderStatusUpdateService>().Use<ManufacturingOrderStatusUpdateService>();
        }
    }

	public class ProcessForcePluginInitializer : PluginInitializer
	{
		/// <summary>
		/// The delegate returns nothing and mutates the builder it is given, so every declaration
		/// below is a side effect on that builder.
		/// </summary>
		public override ODataBuilderDelegate ODataBuilderDelegate => (ODataConventionModelBuilder builder) =>
																	 {
																		 // Sets the namespace that qualifies the bound
																		 // operations, so clients call them as
																		 // PF.RunScenario, PF.GetResults and so on.
																		 builder.Namespace = "PF";
																		 // In OData, actions are invoked with POST and take
																		 // their parameters from the request body, while
																		 // functions are invoked with GET and declare a
																		 // return type. RunScenario is kept in a variable
																		 // because it takes two parameters, a string buffer
																		 // and a bool debug flag.
																		 var scenario = builder.EntityType<Scenario>();
																		 scenario.Action("SaveRecomendation").Parameter<string>("buffer");
																		 var runScenario = scenario.Action("RunScenario");
																		 runScenario.Parameter<string>("buffer");
                                                                         runScenario.Parameter<bool>("debug");
																		 scenario.Function("GetResults").Returns<ViewResults>();
                                                                         scenario.Function("GetDebugResultFile").Returns<IHttpActionResult>();
                                                                         scenario.Function("GetConsumedForecasts").ReturnsCollection<ForecastDoc>();
                                                                         scenario.Function("GetRecommendations").ReturnsCollection<Recomendations>();

                                                                         // Most wizard actions take a single string buffer;
                                                                         // SetAllAsCreate takes a bool, RemoveSources takes a
                                                                         // collection of ints and RemoveAllSources takes no
                                                                         // parameters.
                                                                         var manufacturingOrderWizardConfigurator = builder.EntityType<ManufacturingOrderWizard>();
                                                                         manufacturingOrderWizardConfigurator.Action("GenerateManufacturingOrders").Parameter<string>("buffer");
                                                                         manufacturingOrderWizardConfigurator.Action("CreateManufacturingOrders").Parameter<string>("buffer");
                                                                         manufacturingOrderWizardConfigurator.Action("RescheduleManufacturingOrders").Parameter<string>("buffer");
                                                                         manufacturingOrderWizardConfigurator.Function("CheckIfReschedulingRequired").Returns<IHttpActionResult>();
                                                                         manufacturingOrderWizardConfigurator.Function("GetProgressValue").Returns<string>();
                                                                         manufacturingOrderWizardConfigurator.Action("SetAllAsCreate").Parameter<bool>("AsCreate");
                                                                         manufacturingOrderWizardConfigurator.Action("RemoveSources").CollectionParameter<int>("sources");
                                                                         manufacturingOrderWizardConfigurator.Action("RemoveAllSources");

                                                                         // The return type is a class nested inside
                                                                         // BPLeadTimeService, so the model depends on that
                                                                         // service's nested type.
                                                                         builder.EntityType<BPLeadTime>().Function("CheckIfSavedRuleIsStillValid").Returns<BPLeadTimeService.BPLeadTimeRuleValidationResponse>();
																	 };
		public ProcessForcePluginInitializer()
        {
	        // The resource stream is supplied through a lambda, so it is opened when
	        // TranslationManager invokes the lambda rather than at this line; the resource name
	        // must match the embedded resource exactly.
	        TranslationManager.LoadMessageTranslations(() => Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("CylaLia.ProcessForce.AppEngine.Plugin.Translations.objects.xml"), "types");
        }
		/// <summary>
		/// Returns an empty array on every read, so this plugin supplies no translation stream
		/// delegates here; its translations are loaded by the constructor instead.
		/// </summary>
		public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[0];


	}
}
