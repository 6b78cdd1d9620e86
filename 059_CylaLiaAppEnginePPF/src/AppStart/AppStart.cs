/*
 * Sets up the plugin at startup and its dependency injection. The initializer supplies one
 * translation stream, read from a resource embedded in this assembly, and an OData hook that adds
 * nothing. The registry maps the two service interfaces to their concrete classes.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.PPF.Api.Services;
using StructureMap;
using System.Reflection;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.AppEngine.PPF.AppStart
{
	public class Initializer : PluginInitializer
	{
		public override TranslationStreamDelegate[] TranslationStreamDelegate
		{
			get
			{
				return new TranslationStreamDelegate[]
				{
					() =>Assembly.GetAssembly(GetType()).GetManifestResourceStream(@"CylaLia.AppEngine.PPF.Translations.messages.xml")
				};
			}
		}

		public override ODataBuilderDelegate ODataBuilderDelegate
		{
			get
			{
				// The empty body leaves the builder unchanged, so this plugin adds no OData entity
				// sets.
				return (ODataConventionModelBuilder builder) => { };
			}
		}

		public override void BeforeInitialize()
		{
			base.BeforeInitialize();
		}
	}


	public class DIRegistry : Registry
	{
		public DIRegistry()
		{
			For<IProductionProcessFlowService>().Use<ProductionProcessFlowService>();

			For<IRelationshipMapSerivce>().Use<RelationshipMapService>();
		}
	}
}
